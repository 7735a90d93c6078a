namespace Belsator.Views
{
    partial class FormStringSelectionDialog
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

        private void InitializeComponent()
        {
            this.cbStrings = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbStrings
            // 
            this.cbStrings.FormattingEnabled = true;
            this.cbStrings.Location = new System.Drawing.Point(12, 12);
            this.cbStrings.Name = "cbStrings";
            this.cbStrings.Size = new System.Drawing.Size(185, 21);
            this.cbStrings.TabIndex = 2;
            // 
            // FormStringSelectionDialog
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 71);
            this.Controls.Add(this.cbStrings);
            this.Name = "FormStringSelectionDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStringSelectionDialog_FormClosing);
            this.Controls.SetChildIndex(this.cbStrings, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbStrings;
    }
}
