/*
 * A modal error dialog with a white message strip, a single OK button and a read-only details box
 * that the Details button shows and hides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Logging.Views
{
    internal partial class FormErrorBox : System.Windows.Forms.Form
    {
        private bool detailsVisible = false;

        public FormErrorBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Button1 is hidden and Button2 becomes OK, the Enter key's button and the first focus.
        /// </summary>
        public FormErrorBox(string text, string title, string details)
        {
            InitializeComponent();
            this.Text = title;
            this.content.Text = text;
            // Mono's auto-sized label does not wrap at its MaximumSize, so it gets the wrapped size here.
            this.content.AutoSize = false;
            this.content.Size = TextRenderer.MeasureText(text, this.content.Font, this.content.MaximumSize, TextFormatFlags.WordBreak);
            this.rtbDetails.Text = details;

            Button1.Visible = false;
            Button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            Button2.Text = "OK";
            this.AcceptButton = Button2;
            Button2.TabIndex = 0;
            this.ActiveControl = Button2;
        }

        private void DialogMessage_Load(object sender, System.EventArgs e)
        {
            // The label autosizes up to 39 pixels high (three 13-pixel lines); when the text
            // wraps, it moves up so that it stays inside the 60-pixel white panel.
            if (this.content.Height > 13)
                this.content.Location = new Point(this.content.Location.X, 12);
        }

        private void BtnDetail_Click(object sender, EventArgs e)
        {
            if (detailsVisible)
            {
                this.rtbDetails.Visible = detailsVisible = false;
            }
            else
            {
                this.rtbDetails.Visible = detailsVisible = true;
            }
        }
    }
}
