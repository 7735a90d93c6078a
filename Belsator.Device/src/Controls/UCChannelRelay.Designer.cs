namespace Belsator.Device.Controls
{
    partial class UCChannelRelay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCChannelRelay));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRelayConfGet = new System.Windows.Forms.Button();
            this.btnRelayConfSet = new System.Windows.Forms.Button();
            this.cbRelayInvert = new System.Windows.Forms.CheckBox();
            this.cbRelayLow = new System.Windows.Forms.CheckBox();
            this.nudRelayTempMax = new System.Windows.Forms.NumericUpDown();
            this.nudRelayTempMin = new System.Windows.Forms.NumericUpDown();
            this.lblRelayMin = new System.Windows.Forms.Label();
            this.btnRelayGet = new System.Windows.Forms.Button();
            this.btnRelaySet = new System.Windows.Forms.Button();
            this.lblRelayMax = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRelayHigh = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMin)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnRelayConfGet);
            this.groupBox1.Controls.Add(this.btnRelayConfSet);
            this.groupBox1.Controls.Add(this.cbRelayInvert);
            this.groupBox1.Controls.Add(this.cbRelayLow);
            this.groupBox1.Controls.Add(this.nudRelayTempMax);
            this.groupBox1.Controls.Add(this.nudRelayTempMin);
            this.groupBox1.Controls.Add(this.lblRelayMin);
            this.groupBox1.Controls.Add(this.btnRelayGet);
            this.groupBox1.Controls.Add(this.btnRelaySet);
            this.groupBox1.Controls.Add(this.lblRelayMax);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbRelayHigh);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnRelayConfGet
            // 
            resources.ApplyResources(this.btnRelayConfGet, "btnRelayConfGet");
            this.btnRelayConfGet.Name = "btnRelayConfGet";
            this.btnRelayConfGet.UseVisualStyleBackColor = true;
            this.btnRelayConfGet.Click += new System.EventHandler(this.BtnRelayConfGet_Click);
            // 
            // btnRelayConfSet
            // 
            resources.ApplyResources(this.btnRelayConfSet, "btnRelayConfSet");
            this.btnRelayConfSet.Name = "btnRelayConfSet";
            this.btnRelayConfSet.UseVisualStyleBackColor = true;
            this.btnRelayConfSet.Click += new System.EventHandler(this.BtnRelayConfSet_Click);
            // 
            // cbRelayInvert
            // 
            resources.ApplyResources(this.cbRelayInvert, "cbRelayInvert");
            this.cbRelayInvert.Name = "cbRelayInvert";
            this.cbRelayInvert.UseVisualStyleBackColor = true;
            // 
            // cbRelayLow
            // 
            resources.ApplyResources(this.cbRelayLow, "cbRelayLow");
            this.cbRelayLow.Name = "cbRelayLow";
            this.cbRelayLow.UseVisualStyleBackColor = true;
            // 
            // nudRelayTempMax
            // 
            resources.ApplyResources(this.nudRelayTempMax, "nudRelayTempMax");
            this.nudRelayTempMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudRelayTempMax.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRelayTempMax.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudRelayTempMax.Name = "nudRelayTempMax";
            // 
            // nudRelayTempMin
            // 
            resources.ApplyResources(this.nudRelayTempMin, "nudRelayTempMin");
            this.nudRelayTempMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudRelayTempMin.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRelayTempMin.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudRelayTempMin.Name = "nudRelayTempMin";
            // 
            // lblRelayMin
            // 
            resources.ApplyResources(this.lblRelayMin, "lblRelayMin");
            this.lblRelayMin.Name = "lblRelayMin";
            // 
            // btnRelayGet
            // 
            resources.ApplyResources(this.btnRelayGet, "btnRelayGet");
            this.btnRelayGet.Name = "btnRelayGet";
            this.btnRelayGet.UseVisualStyleBackColor = true;
            this.btnRelayGet.Click += new System.EventHandler(this.BtnRelayGet_Click);
            // 
            // btnRelaySet
            // 
            resources.ApplyResources(this.btnRelaySet, "btnRelaySet");
            this.btnRelaySet.Name = "btnRelaySet";
            this.btnRelaySet.UseVisualStyleBackColor = true;
            this.btnRelaySet.Click += new System.EventHandler(this.BtnRelaySet_Click);
            // 
            // lblRelayMax
            // 
            resources.ApplyResources(this.lblRelayMax, "lblRelayMax");
            this.lblRelayMax.Name = "lblRelayMax";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbRelayHigh
            // 
            resources.ApplyResources(this.cbRelayHigh, "cbRelayHigh");
            this.cbRelayHigh.Name = "cbRelayHigh";
            this.cbRelayHigh.UseVisualStyleBackColor = true;
            // 
            // UCChannelRelay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCChannelRelay";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRelayGet;
        private System.Windows.Forms.Button btnRelaySet;
        private System.Windows.Forms.Label lblRelayMax;
        private System.Windows.Forms.Label lblRelayMin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudRelayTempMax;
        private System.Windows.Forms.NumericUpDown nudRelayTempMin;
        private System.Windows.Forms.Button btnRelayConfGet;
        private System.Windows.Forms.Button btnRelayConfSet;
        private System.Windows.Forms.CheckBox cbRelayInvert;
        private System.Windows.Forms.CheckBox cbRelayLow;
        private System.Windows.Forms.CheckBox cbRelayHigh;
    }
}
