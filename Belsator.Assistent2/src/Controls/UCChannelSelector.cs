/*
 * Lets the user move channel names between an available list and a selected list, and reports how
 * many are selected after each change. SetTargets stores the targets and calls InvalidateChannel.
 * InvalidateChannel fills availableChannels with every target channel whose ReadType fits the
 * filter and lists their names. The two list boxes hold only names, so a channel counts as
 * selected when its name appears in the selected list. The move handlers keep each list's enabled
 * state and its empty-list placeholder label in step with its item count.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class UCChannelSelector : UserControl
    {
        public event EventHandler<int> SelectedChannelChanged;

        /// <summary>
        /// Evaluated again on every access: it keeps the entries of availableChannels, in that
        /// order, whose name is currently an item of the selected list box.
        /// </summary>
        public IEnumerable<AssistentChannel> SelectedChannel
        {
            get
            {
                return availableChannels.Where(x => lBSelectedChannels.Items.Contains(x.Name));
            }
        }

        /// <summary>
        /// Channel objects that passed the last ReadType filter; the move-all handlers rebuild both
        /// lists from it.
        /// </summary>
        private readonly List<AssistentChannel> availableChannels;

        /// <summary>
        /// Stays null until SetTargets runs, so InvalidateChannel needs SetTargets to have been
        /// called first.
        /// </summary>
        private List<IAssistentTarget> targets;

        private IContainer components;

        private Label label2;

        private Label label1;

        private Button btnDel;

        private Button btnAdd;

        private ListBox lBSelectedChannels;

        private ListBox lBAvailChannels;

        private Button btnAllSelect;

        private Button btnAllReturn;

        private Label lblNoAvailableChannel;

        private Label lblNoSelectedChannel;

        public UCChannelSelector()
        {
            InitializeComponent();

            availableChannels = new List<AssistentChannel>();
        }

        /// <summary>
        /// Both lists are emptied first, so every matching channel starts as available and the
        /// count raised at the end is always 0.
        /// </summary>
        public void InvalidateChannel(ReadType type)
        {
            availableChannels.Clear();

            ClearAvailableChannel();
            ClearSelectedChannel();

            foreach (IAssistentTarget target in targets)
            {
                foreach (AssistentChannel channel in target.ChannelList)
                {
                    // HasFlag is true when all bits of the channel's ReadType are set in type, so
                    // a filter combining several flags admits channels of each.
                    if (type.HasFlag(channel.ReadType))
                    {
                        availableChannels.Add(channel);

                        AddAvailableChannel(channel.Name);
                    }
                }
            }

            OnSelectedChannelChanged(new Belsator.Utilities.EventArgs<int>(SelectedChannel.Count()));
        }

        public void SetTargets(List<IAssistentTarget> list, ReadType type)
        {
            targets = list;

            InvalidateChannel(type);
        }

        protected virtual void OnSelectedChannelChanged(Belsator.Utilities.EventArgs<int> e)
        {
            SelectedChannelChanged?.Invoke(this, e.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// On the first item the list is enabled and its placeholder label hidden; the same applies
        /// to AddSelectedChannel.
        /// </summary>
        private void AddAvailableChannel(string name)
        {
            if (lBAvailChannels.Items.Count == 0)
            {
                lBAvailChannels.Enabled = true;
                lblNoAvailableChannel.Visible = false;
            }

            lBAvailChannels.Items.Add(name);
        }

        private void AddSelectedChannel(string name)
        {
            if (lBSelectedChannels.Items.Count == 0)
            {
                lBSelectedChannels.Enabled = true;
                lblNoSelectedChannel.Visible = false;
            }

            lBSelectedChannels.Items.Add(name);
        }

        /// <summary>
        /// Also called from the double-click handler with null event args, which this method never
        /// reads.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (lBAvailChannels.SelectedItems.Count > 0)
            {
                ListBox.SelectedIndexCollection selectedIndicies = lBAvailChannels.SelectedIndices;

                foreach (int index in selectedIndicies)
                {
                    // Names are copied first, while the selected indices still match the list's
                    // contents.
                    AddSelectedChannel(lBAvailChannels.Items[index] as string);
                }

                // Removing from the highest index down keeps the lower indices valid: with
                // [A,B,C,D] and B, D selected, index 3 and then index 1 is removed, leaving [A,C].
                for (int i = selectedIndicies.Count - 1; i >= 0; i--)
                {
                    RemoveAvailableChannel(selectedIndicies[i]);
                }

                OnSelectedChannelChanged(new Belsator.Utilities.EventArgs<int>(SelectedChannel.Count()));
            }
            else
            {
                MessageCheckBox.ShowWarning(Resources.NoChannelSelectedError, Application.ProductName);
            }
        }

        /// <summary>
        /// Rebuilding from availableChannels restores the original filter order rather than the
        /// order the user moved items in.
        /// </summary>
        private void BtnAllReturn_Click(object sender, EventArgs e)
        {
            ClearAvailableChannel();
            ClearSelectedChannel();

            foreach (AssistentChannel channel in availableChannels)
            {
                AddAvailableChannel(channel.Name);
            }

            OnSelectedChannelChanged(new Belsator.Utilities.EventArgs<int>(SelectedChannel.Count()));
        }

        /// <summary>
        /// Puts every filtered channel into the selected list, emptying the available list.
        /// </summary>
        private void BtnAllSelect_Click(object sender, EventArgs e)
        {
            ClearAvailableChannel();
            ClearSelectedChannel();

            foreach (AssistentChannel channel in availableChannels)
            {
                AddSelectedChannel(channel.Name);
            }

            OnSelectedChannelChanged(new Belsator.Utilities.EventArgs<int>(SelectedChannel.Count()));
        }

        /// <summary>
        /// Mirrors BtnAdd_Click in the other direction, and it is reached from a double-click on
        /// the selected list too.
        /// </summary>
        private void BtnDel_Click(object sender, EventArgs e)
        {
            if (lBSelectedChannels.SelectedItems.Count > 0)
            {
                ListBox.SelectedIndexCollection selectedIndicies = lBSelectedChannels.SelectedIndices;

                foreach (int index in selectedIndicies)
                {
                    AddAvailableChannel(lBSelectedChannels.Items[index] as string);
                }

                for (int i = selectedIndicies.Count - 1; i >= 0; i--)
                {
                    RemoveSelectedChannel(selectedIndicies[i]);
                }

                OnSelectedChannelChanged(new Belsator.Utilities.EventArgs<int>(SelectedChannel.Count()));
            }
            else
            {
                MessageCheckBox.ShowWarning(Resources.NoChannelSelectedError, Application.ProductName);
            }
        }

        /// <summary>
        /// Disables the list and shows its placeholder, the state AddAvailableChannel undoes when
        /// the first item arrives.
        /// </summary>
        private void ClearAvailableChannel()
        {
            lBAvailChannels.Enabled = false;
            lBAvailChannels.Items.Clear();
            lblNoAvailableChannel.Visible = true;
        }

        private void ClearSelectedChannel()
        {
            lBSelectedChannels.Enabled = false;
            lBSelectedChannels.Items.Clear();
            lblNoSelectedChannel.Visible = true;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCChannelSelector));
            label2 = new Label();
            label1 = new Label();
            btnDel = new Button();
            btnAdd = new Button();
            lBSelectedChannels = new ListBox();
            lBAvailChannels = new ListBox();
            btnAllSelect = new Button();
            btnAllReturn = new Button();
            lblNoAvailableChannel = new Label();
            lblNoSelectedChannel = new Label();
            SuspendLayout();

            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(btnDel, "btnDel");
            btnDel.BackgroundImage = Resources.left;
            btnDel.Name = "btnDel";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += BtnDel_Click;

            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.BackgroundImage = Resources.right;
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += BtnAdd_Click;

            resources.ApplyResources(lBSelectedChannels, "lBSelectedChannels");
            lBSelectedChannels.FormattingEnabled = true;
            lBSelectedChannels.Name = "lBSelectedChannels";
            lBSelectedChannels.SelectionMode = SelectionMode.MultiExtended;
            lBSelectedChannels.MouseDoubleClick += LBSelectedChannels_MouseDoubleClick;

            resources.ApplyResources(lBAvailChannels, "lBAvailChannels");
            lBAvailChannels.FormattingEnabled = true;
            lBAvailChannels.Name = "lBAvailChannels";
            lBAvailChannels.SelectionMode = SelectionMode.MultiExtended;
            lBAvailChannels.MouseDoubleClick += LBAvailChannels_MouseDoubleClick;

            resources.ApplyResources(btnAllSelect, "btnAllSelect");
            btnAllSelect.BackgroundImage = Resources.fastright;
            btnAllSelect.Name = "btnAllSelect";
            btnAllSelect.UseVisualStyleBackColor = true;
            btnAllSelect.Click += BtnAllSelect_Click;

            resources.ApplyResources(btnAllReturn, "btnAllReturn");
            btnAllReturn.BackgroundImage = Resources.fastleft;
            btnAllReturn.Name = "btnAllReturn";
            btnAllReturn.UseVisualStyleBackColor = true;
            btnAllReturn.Click += BtnAllReturn_Click;

            resources.ApplyResources(lblNoAvailableChannel, "lblNoAvailableChannel");
            lblNoAvailableChannel.BackColor = Color.White;
            lblNoAvailableChannel.ForeColor = SystemColors.ControlDarkDark;
            lblNoAvailableChannel.Name = "lblNoAvailableChannel";

            resources.ApplyResources(lblNoSelectedChannel, "lblNoSelectedChannel");
            lblNoSelectedChannel.BackColor = Color.White;
            lblNoSelectedChannel.ForeColor = SystemColors.ControlDarkDark;
            lblNoSelectedChannel.Name = "lblNoSelectedChannel";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblNoSelectedChannel);
            Controls.Add(lblNoAvailableChannel);
            Controls.Add(btnAllReturn);
            Controls.Add(btnAllSelect);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnDel);
            Controls.Add(btnAdd);
            Controls.Add(lBSelectedChannels);
            Controls.Add(lBAvailChannels);
            Name = "UCChannelSelector";
            ResumeLayout(false);
            PerformLayout();
        }

        private void LBAvailChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BtnAdd_Click(sender, null);
        }

        private void LBSelectedChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BtnDel_Click(sender, null);
        }

        /// <summary>
        /// When the last item goes, the list is disabled and its placeholder shown again.
        /// </summary>
        private void RemoveAvailableChannel(int index)
        {
            lBAvailChannels.Items.RemoveAt(index);

            if (lBAvailChannels.Items.Count == 0)
            {
                lBAvailChannels.Enabled = false;
                lblNoAvailableChannel.Visible = true;
            }
        }

        private void RemoveSelectedChannel(int index)
        {
            lBSelectedChannels.Items.RemoveAt(index);

            if (lBSelectedChannels.Items.Count == 0)
            {
                lBSelectedChannels.Enabled = false;
                lblNoSelectedChannel.Visible = true;
            }
        }
    }
}
