namespace Belsator.Assistent2.Controls
{
    partial class DatePicker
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
            this.TheTimeBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TheTimeBox
            // 
            this.TheTimeBox.Location = new System.Drawing.Point(0, 0);
            this.TheTimeBox.Name = "TheTimeBox";
            this.TheTimeBox.Size = new System.Drawing.Size(125, 20);
            this.TheTimeBox.TabIndex = 0;
            this.TheTimeBox.Text = "00.00.00 00 h 00 m 00 s";
            this.TheTimeBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TheTimeBox.Click += new System.EventHandler(this.TheTimeBox_Click);
            this.TheTimeBox.TextChanged += new System.EventHandler(this.TheTimeBox_TextChanged);
            this.TheTimeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TheTimeBox_KeyDown);
            // 
            // DatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TheTimeBox);
            this.Name = "DatePicker";
            this.Size = new System.Drawing.Size(125, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TheTimeBox;
    }
}
