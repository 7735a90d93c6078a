/*
 * Offers strings in an editable drop-down, so the user may pick one or type their own. The dialog
 * will not close with OK while the box is empty.
 */
using Belsator.Views.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal partial class FormStringSelectionDialog : FormValueDialog
    {
        /// <summary>
        /// Nur Designer
        /// </summary>
        public FormStringSelectionDialog()
        {
            InitializeComponent();
        }

        public FormStringSelectionDialog(string title, List<string> items)
        {
            InitializeComponent();
            Text = title;
            foreach (string item in items)
            {
                // Items keep the list's order, and duplicates are added as separate entries.
                cbStrings.Items.Add(item);
            }
        }

        public string GetString()
        {
            // Text holds either the selected item or whatever the user typed.
            return cbStrings.Text;
        }

        private void FormStringSelectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            //only when "OK", do check if string to be returned is valid
            if (DialogResult == DialogResult.OK)
            {
                if (cbStrings.SelectedIndex == -1 &&
                    cbStrings.Text == string.Empty)
                {
                    SetError(Resources.ErrorSelectString);
                    // Cancelling the close keeps the dialog open and shows the error icon. Closes
                    // other than OK are never blocked.
                    e.Cancel = true;
                }
            }
        }
    }
}
