/*
 * A WinForms control for moving channels between an available list box and a selected list box,
 * both of which hold channel names only. availChannels keeps every channel added through
 * AddChannel, and SelectedChannel maps the names in the selected box back to those objects. Each
 * successful move, by button or double-click, raises SelectedChannelChanged with the number of
 * names now selected.
 */
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Belsator.Views;
using Belsator.Assistent2.Assistent;

namespace Belsator.Assistent2.Controls
{
    public class UCChannelSelector : UserControl
    {
        /// <summary>
        /// The result follows availChannels order, not the box order, and includes every channel
        /// whose name is in the selected box, so channels sharing a name come back together.
        /// </summary>
        public List<AssistentChannel> SelectedChannel
        {
            get
            {
                return availChannels.Where(x => lBSelectedChannels.Items.Contains(x.Name)).ToList();
            }
        }

        /// <summary>
        /// The argument is the count of names in the selected box after the change.
        /// </summary>
        public event EventHandler<int> SelectedChannelChanged;

        /// <summary>
        /// Grows with each AddChannel call and is never shrunk, so the "all" buttons can rebuild
        /// both boxes from it.
        /// </summary>
        private readonly List<AssistentChannel> availChannels;

        private IContainer components = null;
        private Label label2;
        private Label label1;
        private Button btnDel;
        private Button btnAdd;
        private ListBox lBSelectedChannels;
        private ListBox lBAvailChannels;
        private Button btnAllSelect;
        private Button btnAllReturn;

        public UCChannelSelector()
        {
            InitializeComponent();
            availChannels = new List<AssistentChannel>();
        }

        /// <summary>
        /// Appends each target's channels to the master list and their names to the available box
        /// without raising SelectedChannelChanged; calling it twice with the same targets lists
        /// them twice.
        /// </summary>
        public void AddChannel(List<IAssistentTarget> list)
        {
            foreach (var item in list)
            {
                foreach (var chan in item.ChannelList)
                {
                    availChannels.Add(chan);
                    lBAvailChannels.Items.Add(chan.Name);
                }
            }
        }

        protected virtual void OnSelectedChannelChanged(EventArgs<int> e)
        {
            SelectedChannelChanged?.Invoke(this, e.Value);
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (this.lBAvailChannels.SelectedItems.Count > 0)
            {
                // Names are copied to tmp first, because removing them from Items while
                // enumerating SelectedItems would change the collection being enumerated.
                var tmp = new List<string>();
                foreach (var item in this.lBAvailChannels.SelectedItems)
                {
                    this.lBSelectedChannels.Items.Add(item as string);
                    tmp.Add(item as string);
                }
                foreach (var item in tmp)
                {
                    this.lBAvailChannels.Items.Remove(item);
                }

                OnSelectedChannelChanged(new EventArgs<int>(lBSelectedChannels.Items.Count));
            }
            else
            {
                MessageCheckBox.ShowWarning(Properties.Resources.NoChannelSelectedError, Application.ProductName);
            }
        }

        /// <summary>
        /// Rebuilds both boxes from the master list, putting every name back into the available box
        /// in its original order; BtnAllSelect_Click does the reverse.
        /// </summary>
        private void BtnAllReturn_Click(object sender, EventArgs e)
        {
            lBAvailChannels.Items.Clear();
            lBSelectedChannels.Items.Clear();
            foreach (var item in availChannels)
            {
                lBAvailChannels.Items.Add(item.Name);
            }
            OnSelectedChannelChanged(new EventArgs<int>(lBSelectedChannels.Items.Count));
        }

        private void BtnAllSelect_Click(object sender, EventArgs e)
        {
            lBAvailChannels.Items.Clear();
            lBSelectedChannels.Items.Clear();
            foreach (var item in availChannels)
            {
                lBSelectedChannels.Items.Add(item.Name);
            }
            OnSelectedChannelChanged(new EventArgs<int>(lBSelectedChannels.Items.Count));
        }

        private void BtnDel_Click(object sender, EventArgs e)
        {
            if (this.lBSelectedChannels.SelectedItems.Count > 0)
            {

                var tmp = new List<string>();
                foreach (var item in this.lBSelectedChannels.SelectedItems)
                {
                    this.lBAvailChannels.Items.Add(item as string);
                    tmp.Add(item as string);
                }
                foreach (var item in tmp)
                {
                    // Remove drops the first matching name, so with duplicate names exactly one
                    // copy goes per selected entry.
                    this.lBSelectedChannels.Items.Remove(item);
                }

                OnSelectedChannelChanged(new EventArgs<int>(lBSelectedChannels.Items.Count));
            }
            else
            {
                MessageCheckBox.ShowWarning(Properties.Resources.NoChannelSelectedError, Application.ProductName);
            }
        }

        /// <summary>
        /// Reuses the button handler, which does not read its EventArgs, so null is passed.
        /// </summary>
        private void LBAvailChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BtnAdd_Click(sender, null);
        }

        private void LBSelectedChannels_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BtnDel_Click(sender, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both boxes use extended multi-selection, which lets BtnAdd_Click and BtnDel_Click move
        /// several names at once; texts and layout come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCChannelSelector));
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnDel = new Button();
            this.btnAdd = new Button();
            this.lBSelectedChannels = new ListBox();
            this.lBAvailChannels = new ListBox();
            this.btnAllSelect = new Button();
            this.btnAllReturn = new Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.BackgroundImage = Properties.Resources.left;
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.BtnDel_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = Properties.Resources.right;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.BtnAdd_Click);
            // 
            // lBSelectedChannels
            // 
            resources.ApplyResources(this.lBSelectedChannels, "lBSelectedChannels");
            this.lBSelectedChannels.FormattingEnabled = true;
            this.lBSelectedChannels.Name = "lBSelectedChannels";
            this.lBSelectedChannels.SelectionMode = SelectionMode.MultiExtended;
            this.lBSelectedChannels.MouseDoubleClick += new MouseEventHandler(this.LBSelectedChannels_MouseDoubleClick);
            // 
            // lBAvailChannels
            // 
            resources.ApplyResources(this.lBAvailChannels, "lBAvailChannels");
            this.lBAvailChannels.FormattingEnabled = true;
            this.lBAvailChannels.Name = "lBAvailChannels";
            this.lBAvailChannels.SelectionMode = SelectionMode.MultiExtended;
            this.lBAvailChannels.MouseDoubleClick += new MouseEventHandler(this.LBAvailChannels_MouseDoubleClick);
            // 
            // btnAllSelect
            // 
            resources.ApplyResources(this.btnAllSelect, "btnAllSelect");
            this.btnAllSelect.BackgroundImage = Properties.Resources.fastright;
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.UseVisualStyleBackColor = true;
            this.btnAllSelect.Click += new EventHandler(this.BtnAllSelect_Click);
            // 
            // btnAllReturn
            // 
            resources.ApplyResources(this.btnAllReturn, "btnAllReturn");
            this.btnAllReturn.BackgroundImage = Properties.Resources.fastleft;
            this.btnAllReturn.Name = "btnAllReturn";
            this.btnAllReturn.UseVisualStyleBackColor = true;
            this.btnAllReturn.Click += new EventHandler(this.BtnAllReturn_Click);
            // 
            // UCChannelSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnAllReturn);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lBSelectedChannels);
            this.Controls.Add(this.lBAvailChannels);
            this.Name = "UCChannelSelector";
            this.ResumeLayout(false);
        }
    }
}
