/*
 * Shows a caption beside a picture and swaps the picture between Image and DisabledImage as the
 * control's Enabled state changes. The constructor hooks EnabledChanged, whose handler calls
 * InvalidateImage to choose the bitmap for pbImage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Views.Controls
{
    public partial class UCPictureLabel : UserControl
    {
        public UCPictureLabel()
        {
            InitializeComponent();
            this.EnabledChanged += new EventHandler(this.UcPictureLabel_EnabledChanged);        
        }

        [Description("DisabledImage"), Category("Data")]
        public Image DisabledImage { get => disabledImage; set { disabledImage = value; this.InvalidateImage(); } }
        private Image disabledImage;
        [Description("Image"), Category("Data")]
        public Image Image { get => image; set { image = value; this.InvalidateImage(); } }
        private Image image;
        [Description("Titel"), Category("Data")]
        public string Titel
        {
            // Reads and writes the label's text directly, so the caption is not stored here.
            get => lblTitel.Text; set => lblTitel.Text = value;
        }

        private void InvalidateImage()
        {
            // A null DisabledImage leaves the picture box empty while the control is disabled.
            if (this.Enabled)
                pbImage.Image = this.Image;
            else
                pbImage.Image = this.DisabledImage;
        }

        private void UcPictureLabel_EnabledChanged(object sender, EventArgs e)
        {
            this.InvalidateImage();
        }
    }
}
