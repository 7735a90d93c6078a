/*
 * Base form that gives each dialog an OK button, also triggered by Enter, and an error icon that
 * derived dialogs show through SetError.
 */
using System.Windows.Forms;

namespace Belsator.Views
{
    /// <summary>
    /// Base class for value dialogs with an OK button and error display
    /// </summary>
    public partial class FormValueDialog : Form
    {
        public FormValueDialog()
        {
            InitializeComponent();
        }

        public void SetError(string errorMessage)
        {
            errorProvider1.SetError(panel1, errorMessage);
        }
    }
}
