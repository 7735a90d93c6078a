/*
 * Lets the user set a date and time, shown as dd.MM.yyyy HH:mm:ss. Cancel returns the caller's
 * value.
 */
using Belsator.Utilities;
using System;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal class FormDateTimeDialog : FormValueDialog
    {
        private System.Windows.Forms.DateTimePicker dtpValue;

        public FormDateTimeDialog(string title, DateTime value)
        {
            InitializeComponent();
            Text = title;

            // Der Picker wirft bei Werten außerhalb MinDate..MaxDate
            if (value < dtpValue.MinDate)
                value = dtpValue.MinDate;

            if (value > dtpValue.MaxDate)
                value = dtpValue.MaxDate;

            dtpValue.Value = value;
        }

        public DateTime GetDateTime()
        {
            return dtpValue.Value;
        }

        private void InitializeComponent()
        {
            this.dtpValue = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // dtpValue
            // 
            this.dtpValue.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dtpValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValue.Location = new System.Drawing.Point(12, 12);
            this.dtpValue.Name = "dtpValue";
            this.dtpValue.ShowUpDown = true;
            this.dtpValue.Size = new System.Drawing.Size(185, 20);
            this.dtpValue.TabIndex = 0;
            // 
            // FormDateTimeDialog
            // 
            this.ClientSize = new System.Drawing.Size(209, 71);
            this.Controls.Add(this.dtpValue);
            this.Name = "FormDateTimeDialog";
            this.ResumeLayout(false);
        }
    }

    public static class DateTimeDialog
    {
        public static DialogDateTimeResult Show(string title, DateTime value)
        {
            using FormDateTimeDialog fsd = new FormDateTimeDialog(title, value);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogDateTimeResult(DialogResult.OK, fsd.GetDateTime())
                : new DialogDateTimeResult(fsd.DialogResult, value);
        }
    }
}
