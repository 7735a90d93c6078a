/*
 * Help ▸ Info: the program's logo, name and version.
 */
using Belsator.Assistent2.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
    public class FormAbout : Form
    {
        private PictureBox pbLogo;
        private Label lblProduct;
        private Label lblVersion;
        private Button btnOk;

        public FormAbout()
        {
            InitializeComponent();

            // The title and the product label both read the product name from the entry assembly's
            // metadata.
            Text = Application.ProductName;
            lblProduct.Text = Application.ProductName;
            // Shows the assembly version of this program, not its file version, after the word
            // Version.
            lblVersion.Text = "Version " + typeof(FormAbout).Assembly.GetName().Version;
        }

        private void InitializeComponent()
        {
            pbLogo = new PictureBox();
            lblProduct = new Label();
            lblVersion = new Label();
            btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)pbLogo).BeginInit();
            SuspendLayout();
            // 
            // pbLogo
            // 
            pbLogo.BackgroundImage = Resources.logo;
            pbLogo.BackgroundImageLayout = ImageLayout.Zoom;
            pbLogo.Location = new Point(12, 12);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(124, 24);
            // 
            // lblProduct
            // 
            lblProduct.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            lblProduct.Location = new Point(12, 48);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(296, 24);
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(12, 78);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(296, 20);
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(233, 108);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // FormAbout
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(320, 143);
            Controls.Add(pbLogo);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)pbLogo).EndInit();
            ResumeLayout(false);
        }
    }
}
