namespace Belsator.Assistent2.Controls
{
    partial class PortDeviceToolStripStatusLabel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        }

        #endregion
    }
}
