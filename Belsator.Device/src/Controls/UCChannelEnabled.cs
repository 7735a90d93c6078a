/*
 * Shows eight small indicator labels in a row, one per channel. Each label shows image 0 of
 * imageList16q for an inactive channel and image 1 for an active one, and labels at or beyond the
 * channel count are disabled.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Device.Controls
{
    public partial class UCChannelEnabled : UserControl
    {
        readonly Label[] lblChEnabled;
        BitArray enabledChannels;
        int mChannelCount;

        public UCChannelEnabled()
        {
            this.InitializeComponent();

            this.lblChEnabled = new Label[8];
            this.enabledChannels = new BitArray(8);

            for(var i = 0; i < 8; i++)
            {
                this.lblChEnabled[i] = new Label
                {
                    ImageAlign = ContentAlignment.TopCenter,
                    ImageIndex = 0,
                    ImageList = this.imageList16q,
                    Size = new Size(7, 15),
                    Margin = new Padding(1),
                };
                this.flowLayoutPanel1.Controls.Add(this.lblChEnabled[i]);
            }
        }

        public void SetChannelCount(int value)
        {
            this.mChannelCount = value;

            for(var i = 7; i >= 0; i--)
            {
                // With a count of 3, labels 0 to 2 are enabled and labels 3 to 7 are disabled.
                this.lblChEnabled[i].Enabled = i <= (this.mChannelCount - 1);
            }
        }

        public void SetChannelEnabled(BitArray bitArray)
        {
            this.enabledChannels = bitArray;

            // Only the first mChannelCount bits are read. The count is 0 until SetChannelCount is
            // called, and the bit array needs at least that many bits.
            for(var i = 0; i < this.mChannelCount; i++)
            {
                this.lblChEnabled[i].ImageIndex = this.enabledChannels[i] ? 1 : 0;
            }
        }
    }
}
