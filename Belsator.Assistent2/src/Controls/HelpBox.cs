/*
 * A small info box in the lower right corner of the main window. It tells a new user how to find
 * modules (Device search) and where the automatic search is switched on (Options). HelpBoxCarrier
 * holds the one instance; FormMain shows it while no search runs.
 */
using Belsator.Assistent2.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Shows two titled help texts in an info-colored, fixed-size box; SetTexts fills all four
    /// labels from resources at construction and again on each language change.
    /// </summary>
    public class HelpBox : UserControl
    {
        private Label lblDeviceSearchTitle;
        private Label lblDeviceSearchText;
        private Label lblAutoSearchTitle;
        private Label lblAutoSearchText;

        public HelpBox()
        {
            // Must run before SetTexts, which writes to the labels created here.
            InitializeComponent();
            SetTexts();
            Settings.Default.LanguageChanged += Settings_LanguageChanged;
        }

        private void Settings_LanguageChanged(object sender, string e)
        {
            SetTexts();
        }

        private void SetTexts()
        {
            lblDeviceSearchTitle.Text = Resources.DeviceSearchTitle;
            lblDeviceSearchText.Text = Resources.DeviceSearchText;
            lblAutoSearchTitle.Text = Resources.AutoSearchTitle;
            lblAutoSearchText.Text = Resources.AutoSearchText;
        }

        /// <summary>
        /// Stacks the labels: a title at y 8 (18 px high), text at 28 (48 px), a title at 82 and
        /// text at 102, ending at 150 in the 160 px box.
        /// </summary>
        private void InitializeComponent()
        {
            lblDeviceSearchTitle = new Label();
            lblDeviceSearchText = new Label();
            lblAutoSearchTitle = new Label();
            lblAutoSearchText = new Label();
            SuspendLayout();
            // 
            // lblDeviceSearchTitle
            // 
            lblDeviceSearchTitle.Font = new Font(Font, FontStyle.Bold);
            lblDeviceSearchTitle.Location = new Point(8, 8);
            lblDeviceSearchTitle.Name = "lblDeviceSearchTitle";
            lblDeviceSearchTitle.Size = new Size(302, 18);
            // 
            // lblDeviceSearchText
            // 
            lblDeviceSearchText.Location = new Point(8, 28);
            lblDeviceSearchText.Name = "lblDeviceSearchText";
            lblDeviceSearchText.Size = new Size(302, 48);
            // 
            // lblAutoSearchTitle
            // 
            lblAutoSearchTitle.Font = new Font(Font, FontStyle.Bold);
            lblAutoSearchTitle.Location = new Point(8, 82);
            lblAutoSearchTitle.Name = "lblAutoSearchTitle";
            lblAutoSearchTitle.Size = new Size(302, 18);
            // 
            // lblAutoSearchText
            // 
            lblAutoSearchText.Location = new Point(8, 102);
            lblAutoSearchText.Name = "lblAutoSearchText";
            lblAutoSearchText.Size = new Size(302, 48);
            // 
            // HelpBox
            // 
            BackColor = SystemColors.Info;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblDeviceSearchTitle);
            Controls.Add(lblDeviceSearchText);
            Controls.Add(lblAutoSearchTitle);
            Controls.Add(lblAutoSearchText);
            ForeColor = SystemColors.InfoText;
            Size = new Size(320, 160);
            ResumeLayout(false);
        }
    }
}
