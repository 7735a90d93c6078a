/*
 * Lets the user set how the device logs: the mode from the members of DeviceLogMode and, for the
 * timed mode only, the interval. Cancel returns the caller's setting.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using Belsator.Views.Utilities;
using System;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal class FormLogConfigDialog : FormValueDialog
    {
        private System.Windows.Forms.ComboBox cbLogMode;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.Label lblInterval;

        public FormLogConfigDialog(string title, ILogConfig value)
        {
            InitializeComponent();
            Text = title;
            cbLogMode.PopulateFromEnum<DeviceLogMode>();
            nudInterval.Value = Math.Max(nudInterval.Minimum, Math.Min(nudInterval.Maximum, value.Interval));
            cbLogMode.SelectedValue = value.Modus;
            SetIntervalEnabled();
        }

        public ILogConfig GetLogConfig()
        {
            return new LogConfig((ushort)(DeviceLogMode)cbLogMode.SelectedValue, (ushort)nudInterval.Value);
        }

        private void SetIntervalEnabled()
        {
            // Nur der zeitgesteuerte Modus hat ein Intervall
            lblInterval.Enabled = nudInterval.Enabled = cbLogMode.SelectedValue is DeviceLogMode mode && mode == DeviceLogMode.Timed;
        }

        private void CbLogMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetIntervalEnabled();
        }

        private void InitializeComponent()
        {
            this.cbLogMode = new System.Windows.Forms.ComboBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // cbLogMode
            // 
            this.cbLogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogMode.FormattingEnabled = true;
            this.cbLogMode.Location = new System.Drawing.Point(12, 12);
            this.cbLogMode.Name = "cbLogMode";
            this.cbLogMode.Size = new System.Drawing.Size(185, 21);
            this.cbLogMode.TabIndex = 0;
            this.cbLogMode.SelectedIndexChanged += new System.EventHandler(this.CbLogMode_SelectedIndexChanged);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(12, 43);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = "Intervall";
            // 
            // nudInterval
            // 
            this.nudInterval.Location = new System.Drawing.Point(107, 41);
            this.nudInterval.Maximum = ushort.MaxValue;
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Size = new System.Drawing.Size(90, 20);
            this.nudInterval.TabIndex = 1;
            // 
            // FormLogConfigDialog
            // 
            this.ClientSize = new System.Drawing.Size(209, 100);
            this.Controls.Add(this.cbLogMode);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.nudInterval);
            this.Name = "FormLogConfigDialog";
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public static class LogConfigDialog
    {
        public static DialogLogConfigResult Show(string title, ILogConfig value)
        {
            using FormLogConfigDialog fsd = new FormLogConfigDialog(title, value);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogLogConfigResult(DialogResult.OK, fsd.GetLogConfig())
                : new DialogLogConfigResult(fsd.DialogResult, value);
        }
    }
}
