namespace Belsator.Views
{
    partial class FormInputDialog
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
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.lblTextPrompt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // nudValue
            // 
            this.nudValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.nudValue.ImeMode = System.Windows.Forms.ImeMode.On;
            this.nudValue.Location = new System.Drawing.Point(107, 12);
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(90, 21);
            this.nudValue.TabIndex = 0;
            // 
            // lblTextPrompt
            // 
            this.lblTextPrompt.AutoSize = true;
            this.lblTextPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblTextPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.lblTextPrompt.Location = new System.Drawing.Point(12, 14);
            this.lblTextPrompt.Name = "lblTextPrompt";
            this.lblTextPrompt.Size = new System.Drawing.Size(36, 16);
            this.lblTextPrompt.TabIndex = 3;
            this.lblTextPrompt.Text = "Wert";
            // 
            // FormInputDialog
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 71);
            this.Controls.Add(this.lblTextPrompt);
            this.Controls.Add(this.nudValue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputDialog";
            this.Controls.SetChildIndex(this.nudValue, 0);
            this.Controls.SetChildIndex(this.lblTextPrompt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown nudValue;
        private System.Windows.Forms.Label lblTextPrompt;
    }
}
