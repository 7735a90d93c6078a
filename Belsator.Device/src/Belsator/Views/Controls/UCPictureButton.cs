/*
 * User control that pairs a Button with a Label, where the button's background shows one of two
 * images depending on whether the control is enabled. Both image setters and the EnabledChanged
 * handler go through InvalidateImage, so the displayed picture follows the current Enabled state.
 * Click subscriptions and the tag are forwarded straight to the inner button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Views.Controls
{

    public partial class UCPictureButton : UserControl
    {
        public UCPictureButton()
        {
            InitializeComponent();
            // Must come after InitializeComponent because it writes to Button. Both image fields
            // are still null here, so this replaces any background image applied from resources
            // with none.
            InvalidateImage();
            EnabledChanged += new EventHandler(UcPictureLabel_EnabledChanged);
        }

        private Image _disabledImage;
        private Image _image;

        [Category("Action")]
        [Description("Occurs when the button is clicked.")]
        public event EventHandler PictureButtonClick
        {
            add
            {
                Button.Click += value;
            }
            remove
            {
                Button.Click -= value;
            }
        }

        [Browsable(true)]
        [Category("Data")]
        [Description("DisabledImage")]
        public Image DisabledImage
        {
            get
            {
                return _disabledImage;
            }
            set
            {
                _disabledImage = value;
                // Refreshes only when the disabled image is the one on show; otherwise the new
                // image is picked up on the next EnabledChanged.
                if (!Enabled)
                {
                    InvalidateImage();
                }
            }
        }

        [Browsable(true)]
        [Category("Data")]
        [Description("Image")]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                // Mirrors the disabled setter: while the control is disabled, the stored image
                // waits until it is enabled again.
                if (Enabled)
                {
                    InvalidateImage();
                }
            }
        }

        [Browsable(true)]
        [Category("Data")]
        [Description("ButtonTag")]
        public string ButtonTag
        {
            get
            {
                // A tag that is unset or not a string reads back as an empty string.
                return (Button.Tag as string) ?? string.Empty;
            }
            set
            {
                Button.Tag = value;
            }
        }


        [Category("Data")]
        [Localizable(true)]
        [Description("LabelText")]
        public string LabelText
        {
            get
            {
                return Label.Text;
            }
            set
            {
                Label.Text = value;
            }
        }

        /// <summary>
        /// Chooses between the two stored images by Enabled; a null image for the current state
        /// leaves the button without a background.
        /// </summary>
        private void InvalidateImage()
        {
            if (Enabled)
            {
                Button.BackgroundImage = Image;
            }
            else
            {
                Button.BackgroundImage = DisabledImage;
            }
        }

        private void UcPictureLabel_EnabledChanged(object sender, EventArgs e)
        {
            InvalidateImage();
        }
    }
}
