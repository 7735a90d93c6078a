/*
 * Help ▸ Search update: asks the software address (Connection.SoftwareUrl) for the newest version
 * number and compares it with the program's version. The answer is a version text such as
 * "2.1.0"; a failed request or an unreadable answer shows the error text.
 */
using Belsator.Assistent2.Properties;
using Belsator.Logging;
using System;
using System.Drawing;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
    public class FormUpdate : Form
    {
        private Label lblState;
        private Button btnOk;

        public FormUpdate()
        {
            InitializeComponent();

            Text = Application.ProductName;
        }

        /// <summary>
        /// Returns Resources.UpdatePossible when the address names a newer version than this
        /// program's, Resources.UpToDate otherwise, Resources.UpdateError when the request fails.
        /// </summary>
        internal static async Task<string> SearchUpdateAsync(string url)
        {
            try
            {
                using (var client = new WebClient())
                {
                    Version newest = Version.Parse((await client.DownloadStringTaskAsync(url)).Trim());

                    return newest > typeof(FormUpdate).Assembly.GetName().Version ? Resources.UpdatePossible : Resources.UpToDate;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return Resources.UpdateError;
            }
        }

        private async void FormUpdate_Load(object sender, EventArgs e)
        {
            lblState.Text = await SearchUpdateAsync(Connection.SoftwareUrl);
        }

        private void InitializeComponent()
        {
            lblState = new Label();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lblState
            // 
            lblState.Location = new Point(12, 12);
            lblState.Name = "lblState";
            lblState.Size = new Size(296, 48);
            lblState.Text = "…";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(233, 68);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // FormUpdate
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(320, 103);
            Controls.Add(lblState);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormUpdate";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += FormUpdate_Load;
            ResumeLayout(false);
        }
    }
}
