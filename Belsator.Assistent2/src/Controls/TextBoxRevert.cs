/*
 * A text box that keeps the last accepted text and restores it when focus leaves without a pending
 * value. Return copies the text into NewText and raises Validating. Confirm accepts the text as
 * the new fallback, and Deny drops it and shows the error color. SetText loads a value as both
 * shown and fallback.
 */
using Belsator.Utilities;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Eine Textbox, die über die entsprechenden Methoden Bestätigt werden kann. Dabei wird zwischen NeuerWert und AlterWert unterschieden.
    /// </summary>
    public class TextBoxRevert : TextBox
    {
        /// <summary>
        /// The fallback text; it changes only through Confirm and SetText.
        /// </summary>
        private string oldText;

        #region Constructor

        public TextBoxRevert()
        {
            // An empty NewText means nothing is pending, which is the condition the Leave handler
            // tests.
            NewText = string.Empty;
            KeyDown += new KeyEventHandler(TextBoxRevert_KeyDown);
            Leave += new EventHandler(TextBoxRevert_Leave);
        }

        #endregion

        #region Properties

        public string NewText { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Bestätigt den Text. Übernimmt NeuerWert in AlterWert und entfernt den Inhalt in NeuerWert.
        /// </summary>
        public void Confirm()
        {
            oldText = this.Text;
            NewText = string.Empty;
            this.BackColor = BelsatorColors.TextBackColor;
        }

        /// <summary>
        /// Verweigert den Text. Entfernt den Inhalt in NeuerWert.
        /// </summary>
        public void Deny()
        {
            NewText = string.Empty;
            // The error color stays until Confirm or Revert resets it. Because NewText is now
            // empty, leaving the box reverts it.
            this.BackColor = BelsatorColors.ErrorColor;
        }

        /// <summary>
        /// Setzt die Textbox auf den übergebenen Wert.
        /// </summary>
        public void SetText(string text)
        {
            this.Text = oldText = text;
        }
        #endregion

        #region Private Methods

        private void Revert()
        {
            this.Text = oldText;
            this.BackColor = BelsatorColors.TextBackColor;
        }

        private void TextBoxRevert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                NewText = this.Text;
                // Raises Validating directly, so handlers run on each Return and not only when
                // focus moves.
                OnValidating(new CancelEventArgs());
            }
        }

        private void TextBoxRevert_Leave(object sender, EventArgs e)
        {
            // After Confirm or Deny, or when Return was never pressed, leaving restores the
            // fallback text. Text submitted with Return but neither confirmed nor denied is kept.
            if (string.IsNullOrEmpty(NewText))
                Revert();
        }

        #endregion
    }
}
