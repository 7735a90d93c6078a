/*
 * Shows the string dialog modally. It returns the picked or typed text on OK and an empty string
 * otherwise. The form's closing check means an OK result is never empty.
 */
using Belsator.Utilities;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belsator.Views
{
    public static class StringSelectionDialog
    {
        public static DialogStringResult Show(string title, List<string> items)
        {
            using FormStringSelectionDialog fsd = new FormStringSelectionDialog(title, items);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogStringResult(DialogResult.OK, fsd.GetString())
                : new DialogStringResult(fsd.DialogResult, string.Empty);
        }
    }
}
