/*
 * Keeps edits in a text box only once they are accepted. Pressing Return copies Text into NewText
 * and raises Validating. Confirm stores the current text as the revert value, and Deny clears
 * NewText and colours the box red. Leaving the box while NewText is empty restores the stored
 * text.
 */
using System;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class TextBoxRevert : TextBox
    {
        public string NewText { get; private set; }

        private string oldText;

        public TextBoxRevert()
        {
            NewText = string.Empty;
            KeyDown += TextBoxRevert_KeyDown;
            Leave += TextBoxRevert_Leave;
        }

        public void Confirm()
        {
            oldText = Text;
            NewText = string.Empty;
            BackColor = Belsator.Utilities.BelsatorColors.TextBackColor;
        }

        public void Deny()
        {
            NewText = string.Empty;
            BackColor = Belsator.Utilities.BelsatorColors.ErrorColor;
        }

        public void SetText(string text)
        {
            // Sets both so that a later revert returns to this value.
            Text = oldText = text;
        }

        private void Revert()
        {
            Text = oldText;
            BackColor = Belsator.Utilities.BelsatorColors.TextBackColor;
        }

        private void TextBoxRevert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            NewText = Text;
            OnValidating(new System.ComponentModel.CancelEventArgs());
        }

        private void TextBoxRevert_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(NewText))
                Revert();
        }
    }
}
