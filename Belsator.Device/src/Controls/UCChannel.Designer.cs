namespace Belsator.Device.Controls
{
    partial class UCChannel
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpTempAvg = new System.Windows.Forms.GroupBox();
            this.btnTempAvgCntSet = new System.Windows.Forms.Button();
            this.btnTempAvgCntGet = new System.Windows.Forms.Button();
            this.nudTempAvgCnt = new System.Windows.Forms.NumericUpDown();
            this.grpTempOffs = new System.Windows.Forms.GroupBox();
            this.btnTempOffSet = new System.Windows.Forms.Button();
            this.btnTempOffGet = new System.Windows.Forms.Button();
            this.nudTempOffs = new System.Windows.Forms.NumericUpDown();
            this.grTemp = new System.Windows.Forms.GroupBox();
            this.lblChannelNum = new System.Windows.Forms.Label();
            this.btnChannelEnable = new System.Windows.Forms.Button();
            this.tbIntTime = new System.Windows.Forms.TextBox();
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.grpTempAvg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).BeginInit();
            this.grpTempOffs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).BeginInit();
            this.grTemp.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(360, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(440, 80);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpTempAvg);
            this.panel1.Controls.Add(this.grpTempOffs);
            this.panel1.Controls.Add(this.grTemp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 80);
            this.panel1.TabIndex = 0;
            // 
            // grpTempAvg
            // 
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntSet);
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntGet);
            this.grpTempAvg.Controls.Add(this.nudTempAvgCnt);
            this.grpTempAvg.Location = new System.Drawing.Point(268, 3);
            this.grpTempAvg.Name = "grpTempAvg";
            this.grpTempAvg.Size = new System.Drawing.Size(90, 70);
            this.grpTempAvg.TabIndex = 23;
            this.grpTempAvg.TabStop = false;
            this.grpTempAvg.Text = "Average";
            // 
            // btnTempAvgCntSet
            // 
            this.btnTempAvgCntSet.Location = new System.Drawing.Point(50, 46);
            this.btnTempAvgCntSet.Name = "btnTempAvgCntSet";
            this.btnTempAvgCntSet.Size = new System.Drawing.Size(35, 20);
            this.btnTempAvgCntSet.TabIndex = 2;
            this.btnTempAvgCntSet.Text = "Set";
            this.btnTempAvgCntSet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntSet.Click += new System.EventHandler(this.BtnTempAvgCntSet_Click);
            // 
            // btnTempAvgCntGet
            // 
            this.btnTempAvgCntGet.Location = new System.Drawing.Point(5, 46);
            this.btnTempAvgCntGet.Name = "btnTempAvgCntGet";
            this.btnTempAvgCntGet.Size = new System.Drawing.Size(35, 20);
            this.btnTempAvgCntGet.TabIndex = 1;
            this.btnTempAvgCntGet.Text = "Get";
            this.btnTempAvgCntGet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntGet.Click += new System.EventHandler(this.BtnTempAvgCntGet_Click);
            // 
            // nudTempAvgCnt
            // 
            this.nudTempAvgCnt.DecimalPlaces = 0;
            this.nudTempAvgCnt.Location = new System.Drawing.Point(5, 20);
            this.nudTempAvgCnt.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudTempAvgCnt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTempAvgCnt.Name = "nudTempAvgCnt";
            this.nudTempAvgCnt.Size = new System.Drawing.Size(80, 20);
            this.nudTempAvgCnt.TabIndex = 0;
            this.nudTempAvgCnt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // grpTempOffs
            // 
            this.grpTempOffs.Controls.Add(this.btnTempOffSet);
            this.grpTempOffs.Controls.Add(this.btnTempOffGet);
            this.grpTempOffs.Controls.Add(this.nudTempOffs);
            this.grpTempOffs.Location = new System.Drawing.Point(173, 3);
            this.grpTempOffs.Margin = new System.Windows.Forms.Padding(0);
            this.grpTempOffs.Name = "grpTempOffs";
            this.grpTempOffs.Padding = new System.Windows.Forms.Padding(0);
            this.grpTempOffs.Size = new System.Drawing.Size(90, 70);
            this.grpTempOffs.TabIndex = 20;
            this.grpTempOffs.TabStop = false;
            this.grpTempOffs.Text = "Offset";
            // 
            // btnTempOffSet
            // 
            this.btnTempOffSet.Location = new System.Drawing.Point(50, 46);
            this.btnTempOffSet.Name = "btnTempOffSet";
            this.btnTempOffSet.Size = new System.Drawing.Size(35, 20);
            this.btnTempOffSet.TabIndex = 2;
            this.btnTempOffSet.Text = "Set";
            this.btnTempOffSet.UseVisualStyleBackColor = true;
            this.btnTempOffSet.Click += new System.EventHandler(this.BtnTempOffSet_Click);
            // 
            // btnTempOffGet
            // 
            this.btnTempOffGet.Location = new System.Drawing.Point(3, 46);
            this.btnTempOffGet.Name = "btnTempOffGet";
            this.btnTempOffGet.Size = new System.Drawing.Size(35, 20);
            this.btnTempOffGet.TabIndex = 1;
            this.btnTempOffGet.Text = "Get";
            this.btnTempOffGet.UseVisualStyleBackColor = true;
            this.btnTempOffGet.Click += new System.EventHandler(this.BtnTempOffGet_Click);
            // 
            // nudTempOffs
            // 
            this.nudTempOffs.DecimalPlaces = 1;
            this.nudTempOffs.Location = new System.Drawing.Point(5, 20);
            this.nudTempOffs.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudTempOffs.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudTempOffs.Name = "nudTempOffs";
            this.nudTempOffs.Size = new System.Drawing.Size(80, 20);
            this.nudTempOffs.TabIndex = 0;
            // 
            // grTemp
            // 
            this.grTemp.Controls.Add(this.lblChannelNum);
            this.grTemp.Controls.Add(this.btnChannelEnable);
            this.grTemp.Controls.Add(this.tbIntTime);
            this.grTemp.Controls.Add(this.tbTemperature);
            this.grTemp.Location = new System.Drawing.Point(3, 3);
            this.grTemp.Name = "grTemp";
            this.grTemp.Size = new System.Drawing.Size(165, 70);
            this.grTemp.TabIndex = 19;
            this.grTemp.TabStop = false;
            this.grTemp.Text = "Temperature";
            // 
            // lblChannelNum
            // 
            this.lblChannelNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChannelNum.Location = new System.Drawing.Point(5, 46);
            this.lblChannelNum.Name = "lblChannelNum";
            this.lblChannelNum.Size = new System.Drawing.Size(80, 20);
            this.lblChannelNum.TabIndex = 15;
            this.lblChannelNum.Text = "        ";
            // 
            // btnChannelEnable
            // 
            this.btnChannelEnable.Location = new System.Drawing.Point(100, 46);
            this.btnChannelEnable.Name = "btnChannelEnable";
            this.btnChannelEnable.Size = new System.Drawing.Size(60, 20);
            this.btnChannelEnable.TabIndex = 14;
            this.btnChannelEnable.Text = "An / Aus";
            this.btnChannelEnable.UseVisualStyleBackColor = true;
            this.btnChannelEnable.Click += new System.EventHandler(this.BtnChannelEnable_Click);
            // 
            // tbIntTime
            // 
            this.tbIntTime.Location = new System.Drawing.Point(85, 20);
            this.tbIntTime.Name = "tbIntTime";
            this.tbIntTime.ReadOnly = true;
            this.tbIntTime.Size = new System.Drawing.Size(75, 20);
            this.tbIntTime.TabIndex = 2;
            this.tbIntTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTemperature
            // 
            this.tbTemperature.Location = new System.Drawing.Point(5, 20);
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.ReadOnly = true;
            this.tbTemperature.Size = new System.Drawing.Size(70, 20);
            this.tbTemperature.TabIndex = 1;
            this.tbTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UCChannel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "UCChannel";
            this.Size = new System.Drawing.Size(800, 80);
            this.panel1.ResumeLayout(false);
            this.grpTempAvg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).EndInit();
            this.grpTempOffs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).EndInit();
            this.grTemp.ResumeLayout(false);
            this.grTemp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grTemp;
        private System.Windows.Forms.TextBox tbIntTime;
        private System.Windows.Forms.TextBox tbTemperature;
        private System.Windows.Forms.Button btnChannelEnable;
        private System.Windows.Forms.GroupBox grpTempOffs;
        private System.Windows.Forms.Button btnTempOffSet;
        private System.Windows.Forms.Button btnTempOffGet;
        private System.Windows.Forms.NumericUpDown nudTempOffs;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox grpTempAvg;
        private System.Windows.Forms.Button btnTempAvgCntSet;
        private System.Windows.Forms.Button btnTempAvgCntGet;
        private System.Windows.Forms.NumericUpDown nudTempAvgCnt;
        private System.Windows.Forms.Label lblChannelNum;
    }
}
