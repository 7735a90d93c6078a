namespace Belsator.Views
{
    partial class FormEnumDialog<TEnum>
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
            this.cbEnumNames = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbEnumNames
            // 
            this.cbEnumNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnumNames.FormattingEnabled = true;
            this.cbEnumNames.Location = new System.Drawing.Point(12, 12);
            this.cbEnumNames.Name = "cbEnumNames";
            this.cbEnumNames.Size = new System.Drawing.Size(185, 21);
            this.cbEnumNames.TabIndex = 2;
            // 
            // FormEnumDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 71);
            this.Controls.Add(this.cbEnumNames);
            this.Name = "FormEnumDialog";
            this.Controls.SetChildIndex(this.cbEnumNames, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbEnumNames;
    }
}
