/*
 * Lets the user choose the form of the analog output from the members of AnalogOutputType. The
 * index passed in and returned is the position in that list, which follows the members' values.
 * Cancel returns the caller's index.
 */
using Belsator.Enums;
using Belsator.Utilities;
using Belsator.Views.Utilities;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal class FormAnalogDialog : FormValueDialog
    {
        private System.Windows.Forms.ComboBox cbAnalogType;

        public FormAnalogDialog(string title, int selectedIndex)
        {
            InitializeComponent();
            Text = title;
            cbAnalogType.PopulateFromEnum<AnalogOutputType>();
            cbAnalogType.SelectedIndex = selectedIndex;
        }

        public int GetSelectedIndex()
        {
            return cbAnalogType.SelectedIndex;
        }

        private void InitializeComponent()
        {
            this.cbAnalogType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbAnalogType
            // 
            this.cbAnalogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnalogType.FormattingEnabled = true;
            this.cbAnalogType.Location = new System.Drawing.Point(12, 12);
            this.cbAnalogType.Name = "cbAnalogType";
            this.cbAnalogType.Size = new System.Drawing.Size(185, 21);
            this.cbAnalogType.TabIndex = 0;
            // 
            // FormAnalogDialog
            // 
            this.ClientSize = new System.Drawing.Size(209, 71);
            this.Controls.Add(this.cbAnalogType);
            this.Name = "FormAnalogDialog";
            this.ResumeLayout(false);
        }
    }

    public static class AnalogDialog
    {
        public static DialogSelectedIndexResult Show(string title, int selectedIndex)
        {
            using FormAnalogDialog fsd = new FormAnalogDialog(title, selectedIndex);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogSelectedIndexResult(DialogResult.OK, fsd.GetSelectedIndex())
                : new DialogSelectedIndexResult(fsd.DialogResult, selectedIndex);
        }
    }
}
