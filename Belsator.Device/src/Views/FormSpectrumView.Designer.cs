namespace Belsator.Device.Views
{
    partial class FormSpectrumView
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpectrumView));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ladeSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadSpecLogSW = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadSpecLogHW = new System.Windows.Forms.ToolStripMenuItem();
            this.speichereSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveDiaAsImg = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudYAxisMinimum = new System.Windows.Forms.NumericUpDown();
            this.nudYAxisMaximum = new System.Windows.Forms.NumericUpDown();
            this.rbYAxisAuto = new System.Windows.Forms.RadioButton();
            this.rbYAxisScale = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudXAxisMinimum = new System.Windows.Forms.NumericUpDown();
            this.nudXAxisMaximum = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbXAxisAuto = new System.Windows.Forms.RadioButton();
            this.rbXAxisScale = new System.Windows.Forms.RadioButton();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslElements = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressIndicator1 = new Belsator.Controls.ProgressIndicator();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMaximum)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXAxisMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXAxisMaximum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ladeSerieToolStripMenuItem,
            this.speichereSerieToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ladeSerieToolStripMenuItem
            // 
            this.ladeSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ladeSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadSpecLogSW,
            this.tsmiLoadSpecLogHW});
            this.ladeSerieToolStripMenuItem.Image = global::Belsator.Device.Properties.Resources.ordner;
            this.ladeSerieToolStripMenuItem.Name = "ladeSerieToolStripMenuItem";
            resources.ApplyResources(this.ladeSerieToolStripMenuItem, "ladeSerieToolStripMenuItem");
            // 
            // tsmiLoadSpecLogSW
            // 
            this.tsmiLoadSpecLogSW.Name = "tsmiLoadSpecLogSW";
            resources.ApplyResources(this.tsmiLoadSpecLogSW, "tsmiLoadSpecLogSW");
            this.tsmiLoadSpecLogSW.Click += new System.EventHandler(this.LoadSpecLogSW_Click);
            // 
            // tsmiLoadSpecLogHW
            // 
            this.tsmiLoadSpecLogHW.Name = "tsmiLoadSpecLogHW";
            resources.ApplyResources(this.tsmiLoadSpecLogHW, "tsmiLoadSpecLogHW");
            this.tsmiLoadSpecLogHW.Click += new System.EventHandler(this.LoadSpecLogHW_Click);
            // 
            // speichereSerieToolStripMenuItem
            // 
            this.speichereSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.speichereSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveDiaAsImg});
            this.speichereSerieToolStripMenuItem.Image = global::Belsator.Device.Properties.Resources.save;
            this.speichereSerieToolStripMenuItem.Name = "speichereSerieToolStripMenuItem";
            resources.ApplyResources(this.speichereSerieToolStripMenuItem, "speichereSerieToolStripMenuItem");
            // 
            // tsmiSaveDiaAsImg
            // 
            this.tsmiSaveDiaAsImg.Image = global::Belsator.Device.Properties.Resources.bild;
            this.tsmiSaveDiaAsImg.Name = "tsmiSaveDiaAsImg";
            resources.ApplyResources(this.tsmiSaveDiaAsImg, "tsmiSaveDiaAsImg");
            this.tsmiSaveDiaAsImg.Click += new System.EventHandler(this.SaveDiaAsImg_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.nudYAxisMinimum);
            this.groupBox2.Controls.Add(this.nudYAxisMaximum);
            this.groupBox2.Controls.Add(this.rbYAxisAuto);
            this.groupBox2.Controls.Add(this.rbYAxisScale);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nudYAxisMinimum
            // 
            resources.ApplyResources(this.nudYAxisMinimum, "nudYAxisMinimum");
            this.nudYAxisMinimum.Name = "nudYAxisMinimum";
            this.nudYAxisMinimum.TabStop = false;
            this.nudYAxisMinimum.ValueChanged += new System.EventHandler(this.NumericUpDown2_ValueChanged);
            // 
            // nudYAxisMaximum
            // 
            resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
            this.nudYAxisMaximum.Name = "nudYAxisMaximum";
            this.nudYAxisMaximum.TabStop = false;
            this.nudYAxisMaximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudYAxisMaximum.ValueChanged += new System.EventHandler(this.NumericUpDown1_ValueChanged);
            // 
            // rbYAxisAuto
            // 
            this.rbYAxisAuto.Checked = true;
            resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
            this.rbYAxisAuto.Name = "rbYAxisAuto";
            this.rbYAxisAuto.TabStop = true;
            this.rbYAxisAuto.UseVisualStyleBackColor = true;
            this.rbYAxisAuto.CheckedChanged += new System.EventHandler(this.RbYAxis_CheckedChanged);
            // 
            // rbYAxisScale
            // 
            resources.ApplyResources(this.rbYAxisScale, "rbYAxisScale");
            this.rbYAxisScale.Name = "rbYAxisScale";
            this.rbYAxisScale.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nudXAxisMinimum);
            this.groupBox1.Controls.Add(this.nudXAxisMaximum);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbXAxisAuto);
            this.groupBox1.Controls.Add(this.rbXAxisScale);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // nudXAxisMinimum
            // 
            resources.ApplyResources(this.nudXAxisMinimum, "nudXAxisMinimum");
            this.nudXAxisMinimum.Name = "nudXAxisMinimum";
            this.nudXAxisMinimum.TabStop = false;
            this.nudXAxisMinimum.ValueChanged += new System.EventHandler(this.NudXAxisMinimum_ValueChanged);
            // 
            // nudXAxisMaximum
            // 
            resources.ApplyResources(this.nudXAxisMaximum, "nudXAxisMaximum");
            this.nudXAxisMaximum.Name = "nudXAxisMaximum";
            this.nudXAxisMaximum.TabStop = false;
            this.nudXAxisMaximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudXAxisMaximum.ValueChanged += new System.EventHandler(this.NudXAxisMaximum_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rbXAxisAuto
            // 
            this.rbXAxisAuto.Checked = true;
            resources.ApplyResources(this.rbXAxisAuto, "rbXAxisAuto");
            this.rbXAxisAuto.Name = "rbXAxisAuto";
            this.rbXAxisAuto.TabStop = true;
            this.rbXAxisAuto.UseVisualStyleBackColor = true;
            this.rbXAxisAuto.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
            // 
            // rbXAxisScale
            // 
            resources.ApplyResources(this.rbXAxisScale, "rbXAxisScale");
            this.rbXAxisScale.Name = "rbXAxisScale";
            this.rbXAxisScale.UseVisualStyleBackColor = true;
            // 
            // chart1
            // 
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslElements,
            this.tsslPath});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslElements
            // 
            this.tsslElements.BackColor = System.Drawing.SystemColors.Control;
            this.tsslElements.Name = "tsslElements";
            resources.ApplyResources(this.tsslElements, "tsslElements");
            // 
            // tsslPath
            // 
            this.tsslPath.BackColor = System.Drawing.SystemColors.Control;
            this.tsslPath.Name = "tsslPath";
            resources.ApplyResources(this.tsslPath, "tsslPath");
            this.tsslPath.Spring = true;
            // 
            // progressIndicator1
            // 
            resources.ApplyResources(this.progressIndicator1, "progressIndicator1");
            this.progressIndicator1.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(194)))), ((int)(((byte)(180)))));
            this.progressIndicator1.CircleSize = 0.8F;
            this.progressIndicator1.Name = "progressIndicator1";
            this.progressIndicator1.Percentage = 0F;
            // 
            // FormSpectrumView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.progressIndicator1);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormSpectrumView";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMaximum)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXAxisMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXAxisMaximum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ladeSerieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speichereSerieToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbXAxisScale;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown nudYAxisMinimum;
        private System.Windows.Forms.NumericUpDown nudYAxisMaximum;
        private System.Windows.Forms.RadioButton rbYAxisAuto;
        private System.Windows.Forms.RadioButton rbYAxisScale;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbXAxisAuto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveDiaAsImg;
        private Belsator.Controls.ProgressIndicator progressIndicator1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslElements;
        private System.Windows.Forms.ToolStripStatusLabel tsslPath;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadSpecLogSW;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadSpecLogHW;
        private System.Windows.Forms.NumericUpDown nudXAxisMinimum;
        private System.Windows.Forms.NumericUpDown nudXAxisMaximum;
    }
}
