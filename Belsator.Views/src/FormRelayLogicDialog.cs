/*
 * Edits how one output relay switches in a modal dialog, returning the edited setting or the
 * caller's original one. The static Show wrapper builds the form and runs it modally. On OK it
 * asks the form to build a RelayLogic from its controls. The mode combo box drives the form: its
 * change handler enables the channel, AND/OR and invert controls only for the logic mode, and
 * fills them with fixed values for every other mode. GetRelayConfig reads those controls only for
 * the logic mode and builds fixed channel masks for the rest.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Belsator.Views
{
    using Enums;
    using Device.Controls;
    using Interfaces;
    using Utilities;
    using Belsator.Utilities;

    internal class FormRelayLogicDialog : FormValueDialog
    {
        /// <summary>
        /// One-based relay number, used as index relNr - 1 into an eight-entry BitArray, so any
        /// value outside 1 to 8 makes the color-alarm paths throw ArgumentOutOfRangeException.
        /// </summary>
        private readonly int relNr;
        /// <summary>
        /// Set only when the incoming mode is Logic. Otherwise it stays null, and choosing Logic
        /// later starts from all channels with both switches off.
        /// </summary>
        private readonly RelayLogic oldRelayConfig;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbEnumNames;
        private System.Windows.Forms.Label lblFormPrompt;
        private System.Windows.Forms.Label lblChannelPrompt;
        private System.Windows.Forms.Label lblLogicPrompt;
        private System.Windows.Forms.Label lblInvertPrompt;
        private Belsator.Device.Controls.ChannelLedRow clrRelayChannel;
        private Belsator.Controls.ToggleSwitch tsRelayLogic;
        private System.Windows.Forms.CheckBox cbRelayInverted;

        public FormRelayLogicDialog(string title, int relNr, IRelayLogic relayConfig, int maxChannel)
        {
            InitializeComponent();
            Text = $"{title} K{relNr}";
            this.relNr = relNr;

            clrRelayChannel.Length = maxChannel;

            cbEnumNames.PopulateFromEnum<LogicRelayType>();

            // If this changes the selection, the change handler runs while oldRelayConfig is still
            // null and fills Logic defaults. The assignments below then overwrite those defaults
            // with the incoming values.
            cbEnumNames.SelectedValue = relayConfig.Logic;

            if (relayConfig.Logic == LogicRelayType.Logic)
            {
                // Copies the incoming fields into a new object, so returning to Logic after trying
                // another mode restores what the caller passed in.
                oldRelayConfig = new RelayLogic(relayConfig.Logic, relayConfig.Channel, relayConfig.IsAnd,
                    relayConfig.Inverted);

                clrRelayChannel.SetChannelEnabled(relayConfig.Channel);
                tsRelayLogic.Checked = relayConfig.IsAnd;
                cbRelayInverted.Checked = relayConfig.Inverted;
            }
        }

        public RelayLogic GetRelayConfig()
        {
            // Builds the result from the mode alone. For every mode except Logic, the values left
            // in the controls are ignored.
            var logic = (LogicRelayType)cbEnumNames.SelectedValue;

            switch (logic)
            {
                case LogicRelayType.Off:
                case LogicRelayType.All:
                    return new RelayLogic(logic);

                case LogicRelayType.ColorAlarm:
                    // Marks only this relay's own channel. For relay K3, only index 2 is true.
                    var colorAlarmChannel = new BitArray(8, false);
                    colorAlarmChannel[relNr - 1] = true;
                    return new RelayLogic(logic, colorAlarmChannel, false, false);

                case LogicRelayType.Logic:
                    return new RelayLogic(logic, clrRelayChannel.EnabledChannels, tsRelayLogic.Checked, cbRelayInverted.Checked);

                case LogicRelayType.Free:
                    // Free marks all eight channels, not inverted, with the switch off.
                    return new RelayLogic(logic, new BitArray(8, true), false, false);

                default:
                    // None and any mode not listed above end here.
                    return new RelayLogic(0);
            }
        }
        /// <summary>
        /// Keeps the controls consistent with the chosen mode. Each non-logic branch disables the
        /// channel, switch and invert inputs and shows the same mask GetRelayConfig will return.
        /// </summary>
        private void CbEnumNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEnumNames.SelectedValue is LogicRelayType selected)
            {
                switch (selected)
                {
                    case LogicRelayType.None:
                    case LogicRelayType.Off:
                    case LogicRelayType.All:
                        // The chained assignment sets the label and its control together.
                        lblChannelPrompt.Enabled = clrRelayChannel.Enabled = false;
                        clrRelayChannel.SetChannelEnabled(new BitArray(8, false));
                        lblLogicPrompt.Enabled = tsRelayLogic.Enabled = tsRelayLogic.Checked = false;
                        lblInvertPrompt.Enabled = cbRelayInverted.Enabled = cbRelayInverted.Checked = false;
                        break;

                    case LogicRelayType.Free:
                        lblChannelPrompt.Enabled = clrRelayChannel.Enabled = false;
                        clrRelayChannel.SetChannelEnabled(new BitArray(8, true));
                        lblLogicPrompt.Enabled = tsRelayLogic.Enabled = tsRelayLogic.Checked = false;
                        lblInvertPrompt.Enabled = cbRelayInverted.Enabled = cbRelayInverted.Checked = false;
                        break;

                    case LogicRelayType.ColorAlarm:
                        var colorAlarmChannel = new BitArray(8, false);
                        colorAlarmChannel[relNr - 1] = true;
                        lblChannelPrompt.Enabled = clrRelayChannel.Enabled = false;
                        clrRelayChannel.SetChannelEnabled(colorAlarmChannel);
                        lblLogicPrompt.Enabled = tsRelayLogic.Enabled = tsRelayLogic.Checked = false;
                        lblInvertPrompt.Enabled = cbRelayInverted.Enabled = cbRelayInverted.Checked = false;
                        break;

                    case LogicRelayType.Logic:
                        lblChannelPrompt.Enabled = clrRelayChannel.Enabled = true;
                        lblLogicPrompt.Enabled = tsRelayLogic.Enabled = true;
                        lblInvertPrompt.Enabled = cbRelayInverted.Enabled = true;

                        // Restores the incoming Logic setting when one was given. Otherwise all
                        // channels start selected, with the switch and invert box off.
                        if (oldRelayConfig != null)
                        {
                            clrRelayChannel.SetChannelEnabled(oldRelayConfig.Channel);
                            tsRelayLogic.Checked = oldRelayConfig.IsAnd;
                            cbRelayInverted.Checked = oldRelayConfig.Inverted;
                        }
                        else
                        {
                            clrRelayChannel.SetChannelEnabled(new BitArray(8, true));
                            tsRelayLogic.Checked = false;
                            cbRelayInverted.Checked = false;
                        }

                        break;
                }
            }

        }

        private void CbRelayInverted_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox cb)
            {
                // Swaps the box image so the drawn state follows Checked.
                if (cb.Checked)
                    cb.BackgroundImage = Properties.Resources.box_checked_medium;
                else
                    cb.BackgroundImage = Properties.Resources.box_medium;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRelayLogicDialog));
            this.cbEnumNames = new System.Windows.Forms.ComboBox();
            this.lblFormPrompt = new System.Windows.Forms.Label();
            this.lblChannelPrompt = new System.Windows.Forms.Label();
            this.lblLogicPrompt = new System.Windows.Forms.Label();
            this.lblInvertPrompt = new System.Windows.Forms.Label();
            this.clrRelayChannel = new Belsator.Device.Controls.ChannelLedRow();
            this.tsRelayLogic = new Belsator.Controls.ToggleSwitch();
            this.cbRelayInverted = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbEnumNames
            // 
            resources.ApplyResources(this.cbEnumNames, "cbEnumNames");
            this.cbEnumNames.FormattingEnabled = true;
            this.cbEnumNames.Name = "cbEnumNames";
            this.cbEnumNames.SelectedIndexChanged += new System.EventHandler(this.CbEnumNames_SelectedIndexChanged);
            // 
            // lblFormPrompt
            // 
            resources.ApplyResources(this.lblFormPrompt, "lblFormPrompt");
            this.lblFormPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblFormPrompt.Name = "lblFormPrompt";
            // 
            // lblChannelPrompt
            // 
            resources.ApplyResources(this.lblChannelPrompt, "lblChannelPrompt");
            this.lblChannelPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblChannelPrompt.Name = "lblChannelPrompt";
            // 
            // lblLogicPrompt
            // 
            resources.ApplyResources(this.lblLogicPrompt, "lblLogicPrompt");
            this.lblLogicPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblLogicPrompt.Name = "lblLogicPrompt";
            // 
            // lblInvertPrompt
            // 
            resources.ApplyResources(this.lblInvertPrompt, "lblInvertPrompt");
            this.lblInvertPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblInvertPrompt.Name = "lblInvertPrompt";
            // 
            // clrRelayChannel
            // 
            resources.ApplyResources(this.clrRelayChannel, "clrRelayChannel");
            this.clrRelayChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrRelayChannel.EnableClick = true;
            this.clrRelayChannel.Length = 4;
            this.clrRelayChannel.Name = "clrRelayChannel";
            // 
            // tsRelayLogic
            // 
            resources.ApplyResources(this.tsRelayLogic, "tsRelayLogic");
            this.tsRelayLogic.LeftSideBackColor = System.Drawing.Color.FromArgb(62, 194, 180);
            this.tsRelayLogic.Name = "tsRelayLogic";
            this.tsRelayLogic.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRelayLogic.OffForeColor = System.Drawing.Color.White;
            this.tsRelayLogic.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRelayLogic.OnForeColor = System.Drawing.Color.White;
            this.tsRelayLogic.RightSideBackColor = System.Drawing.Color.FromArgb(23, 74, 93);
            // 
            // cbRelayInverted
            // 
            resources.ApplyResources(this.cbRelayInverted, "cbRelayInverted");
            this.cbRelayInverted.BackgroundImage = Properties.Resources.box_medium;
            this.cbRelayInverted.FlatAppearance.BorderSize = 0;
            this.cbRelayInverted.Name = "cbRelayInverted";
            this.cbRelayInverted.UseVisualStyleBackColor = true;
            this.cbRelayInverted.CheckedChanged += new System.EventHandler(this.CbRelayInverted_CheckedChanged);
            // 
            // FormRelayLogicDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbRelayInverted);
            this.Controls.Add(this.tsRelayLogic);
            this.Controls.Add(this.clrRelayChannel);
            this.Controls.Add(this.lblInvertPrompt);
            this.Controls.Add(this.lblLogicPrompt);
            this.Controls.Add(this.lblChannelPrompt);
            this.Controls.Add(this.lblFormPrompt);
            this.Controls.Add(this.cbEnumNames);
            this.Name = "FormRelayLogicDialog";
            this.ShowIcon = true;
            this.Controls.SetChildIndex(this.cbEnumNames, 0);
            this.Controls.SetChildIndex(this.lblFormPrompt, 0);
            this.Controls.SetChildIndex(this.lblChannelPrompt, 0);
            this.Controls.SetChildIndex(this.lblLogicPrompt, 0);
            this.Controls.SetChildIndex(this.lblInvertPrompt, 0);
            this.Controls.SetChildIndex(this.clrRelayChannel, 0);
            this.Controls.SetChildIndex(this.tsRelayLogic, 0);
            this.Controls.SetChildIndex(this.cbRelayInverted, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public static class RelayLogicDialog
    {
        public static DialogRelayLogicResult Show(string title, int relNr,
            IRelayLogic relayConfig, int maxChannel)
        {
            DialogRelayLogicResult result;

            using (var dlg = new FormRelayLogicDialog(title, relNr, relayConfig, maxChannel))
            {
                // Only OK builds a new setting. Cancel or closing returns the caller's own
                // relayConfig together with the dialog's actual result.
                if (dlg.ShowDialog() == DialogResult.OK)
                    result = new DialogRelayLogicResult(DialogResult.OK, dlg.GetRelayConfig());
                else
                    result = new DialogRelayLogicResult(dlg.DialogResult, relayConfig);
            }

            return result;
        }
    }
}
