namespace Belsator.Views.Controls
{
    partial class UCPictureButton
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPictureButton));
            this.Label = new System.Windows.Forms.Label();
            this.Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label
            // 
            resources.ApplyResources(this.Label, "Label");
            this.Label.Name = "Label";
            // 
            // Button
            // 
            resources.ApplyResources(this.Button, "Button");
            this.Button.Name = "Button";
            this.Button.UseVisualStyleBackColor = true;
            // 
            // UCPictureButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Button);
            this.Controls.Add(this.Label);
            this.Name = "UCPictureButton";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label;
        private System.Windows.Forms.Button Button;
    }
}
