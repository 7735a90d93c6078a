namespace Belsator.Device.Controls
{
    partial class UCChannelAnalog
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudAnalogTempMax = new System.Windows.Forms.NumericUpDown();
            this.nudAnalogTempMin = new System.Windows.Forms.NumericUpDown();
            this.lblAnalogMin = new System.Windows.Forms.Label();
            this.btnAnalgGet = new System.Windows.Forms.Button();
            this.btnAnalgSet = new System.Windows.Forms.Button();
            this.lblAnalogMax = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMin)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.nudAnalogTempMax);
            this.groupBox1.Controls.Add(this.nudAnalogTempMin);
            this.groupBox1.Controls.Add(this.lblAnalogMin);
            this.groupBox1.Controls.Add(this.btnAnalgGet);
            this.groupBox1.Controls.Add(this.btnAnalgSet);
            this.groupBox1.Controls.Add(this.lblAnalogMax);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(145, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analog";
            // 
            // nudAnalogTempMax
            // 
            this.nudAnalogTempMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudAnalogTempMax.Location = new System.Drawing.Point(35, 46);
            this.nudAnalogTempMax.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudAnalogTempMax.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudAnalogTempMax.Name = "nudAnalogTempMax";
            this.nudAnalogTempMax.Size = new System.Drawing.Size(50, 20);
            this.nudAnalogTempMax.TabIndex = 23;
            // 
            // nudAnalogTempMin
            // 
            this.nudAnalogTempMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudAnalogTempMin.Location = new System.Drawing.Point(35, 20);
            this.nudAnalogTempMin.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudAnalogTempMin.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudAnalogTempMin.Name = "nudAnalogTempMin";
            this.nudAnalogTempMin.Size = new System.Drawing.Size(50, 20);
            this.nudAnalogTempMin.TabIndex = 22;
            // 
            // lblAnalogMin
            // 
            this.lblAnalogMin.Location = new System.Drawing.Point(5, 20);
            this.lblAnalogMin.Name = "lblAnalogMin";
            this.lblAnalogMin.Size = new System.Drawing.Size(30, 20);
            this.lblAnalogMin.TabIndex = 16;
            this.lblAnalogMin.Text = "Min";
            this.lblAnalogMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAnalgGet
            // 
            this.btnAnalgGet.Location = new System.Drawing.Point(105, 45);
            this.btnAnalgGet.Name = "btnAnalgGet";
            this.btnAnalgGet.Size = new System.Drawing.Size(35, 20);
            this.btnAnalgGet.TabIndex = 14;
            this.btnAnalgGet.Text = "Get";
            this.btnAnalgGet.UseVisualStyleBackColor = true;
            this.btnAnalgGet.Click += new System.EventHandler(this.BtnAnalgGet_Click);
            // 
            // btnAnalgSet
            // 
            this.btnAnalgSet.Location = new System.Drawing.Point(105, 20);
            this.btnAnalgSet.Name = "btnAnalgSet";
            this.btnAnalgSet.Size = new System.Drawing.Size(35, 20);
            this.btnAnalgSet.TabIndex = 15;
            this.btnAnalgSet.Text = "Set";
            this.btnAnalgSet.UseVisualStyleBackColor = true;
            this.btnAnalgSet.Click += new System.EventHandler(this.BtnAnalgSet_Click);
            // 
            // lblAnalogMax
            // 
            this.lblAnalogMax.Location = new System.Drawing.Point(5, 45);
            this.lblAnalogMax.Name = "lblAnalogMax";
            this.lblAnalogMax.Size = new System.Drawing.Size(30, 20);
            this.lblAnalogMax.TabIndex = 17;
            this.lblAnalogMax.Text = "Max";
            this.lblAnalogMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(83, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "°C";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(83, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "°C";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UCChannelAnalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCChannelAnalog";
            this.Size = new System.Drawing.Size(145, 70);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAnalgGet;
        private System.Windows.Forms.Button btnAnalgSet;
        private System.Windows.Forms.Label lblAnalogMax;
        private System.Windows.Forms.Label lblAnalogMin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudAnalogTempMax;
        private System.Windows.Forms.NumericUpDown nudAnalogTempMin;
    }
}
