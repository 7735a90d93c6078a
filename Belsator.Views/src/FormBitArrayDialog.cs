/*
 * Lets the user switch channels on and off in a row of LEDs, one per channel, and returns the row
 * as a BitArray of that many bits. With needOne the dialog will not close with OK while no
 * channel is on. Cancel returns the caller's BitArray.
 */
using Belsator.Utilities;
using Belsator.Views.Properties;
using System.Collections;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal class FormBitArrayDialog : FormValueDialog
    {
        private readonly bool needOne;
        private Belsator.Device.Controls.ChannelLedRow clrChannels;

        public FormBitArrayDialog(string title, int length, BitArray value, bool needOne)
        {
            InitializeComponent();
            Text = title;
            this.needOne = needOne;

            clrChannels.Length = length;
            clrChannels.SetChannelEnabled(value);
        }

        public BitArray GetBitArray()
        {
            return clrChannels.EnabledChannels;
        }

        private void FormBitArrayDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nur bei "OK" prüfen, ob mindestens ein Kanal gewählt ist
            if (DialogResult == DialogResult.OK && needOne)
            {
                bool any = false;
                foreach (bool bit in clrChannels.EnabledChannels)
                    any |= bit;

                if (!any)
                {
                    SetError(Resources.ErrorEmptyBitArray);
                    e.Cancel = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.clrChannels = new Belsator.Device.Controls.ChannelLedRow();
            this.SuspendLayout();
            // 
            // clrChannels
            // 
            this.clrChannels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrChannels.EnableClick = true;
            this.clrChannels.Location = new System.Drawing.Point(12, 12);
            this.clrChannels.Name = "clrChannels";
            this.clrChannels.Size = new System.Drawing.Size(185, 30);
            this.clrChannels.TabIndex = 0;
            // 
            // FormBitArrayDialog
            // 
            this.ClientSize = new System.Drawing.Size(209, 80);
            this.Controls.Add(this.clrChannels);
            this.Name = "FormBitArrayDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBitArrayDialog_FormClosing);
            this.ResumeLayout(false);
        }
    }

    public static class BitArrayDialog
    {
        public static DialogBitArrayResult Show(string title, int length, BitArray value, bool needOne)
        {
            using FormBitArrayDialog fsd = new FormBitArrayDialog(title, length, value, needOne);
            return fsd.ShowDialog() == DialogResult.OK
                ? new DialogBitArrayResult(DialogResult.OK, fsd.GetBitArray())
                : new DialogBitArrayResult(fsd.DialogResult, value);
        }
    }
}
