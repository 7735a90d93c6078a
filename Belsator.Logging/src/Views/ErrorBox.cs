/*
 * Shows FormErrorBox modally and returns its dialog result; the form is disposed once it closes.
 */
using System.Windows.Forms;

namespace Belsator.Logging.Views
{
    internal static class ErrorBox
    {
        public static DialogResult ShowError(string text, string title, string details)
        {
            using (System.Windows.Forms.Form f = new FormErrorBox(text, title, details))
            {
                return f.ShowDialog();
            }
        }
    }
}
