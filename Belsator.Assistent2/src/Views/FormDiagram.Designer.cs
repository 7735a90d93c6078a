namespace Belsator.Assistent2.Views
{
    partial class FormDiagram
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagram));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.neueSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speichereSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDiaAsImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDiaAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelTSMItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbXAxisAuto = new System.Windows.Forms.RadioButton();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.rbXAxisScale = new System.Windows.Forms.RadioButton();
            this.timePicker1 = new Belsator.Controls.TimePicker();
            this.rbXAxisRoll = new System.Windows.Forms.RadioButton();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYAxisMaximum)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neueSerieToolStripMenuItem,
            this.speichereSerieToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // neueSerieToolStripMenuItem
            // 
            resources.ApplyResources(this.neueSerieToolStripMenuItem, "neueSerieToolStripMenuItem");
            this.neueSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.neueSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.series;
            this.neueSerieToolStripMenuItem.Name = "neueSerieToolStripMenuItem";
            this.neueSerieToolStripMenuItem.Click += new System.EventHandler(this.NeueSerieToolStripMenuItem_Click);
            // 
            // speichereSerieToolStripMenuItem
            // 
            resources.ApplyResources(this.speichereSerieToolStripMenuItem, "speichereSerieToolStripMenuItem");
            this.speichereSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.speichereSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveDiaAsImgToolStripMenuItem,
            this.SaveDiaAsTextToolStripMenuItem});
            this.speichereSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.save;
            this.speichereSerieToolStripMenuItem.Name = "speichereSerieToolStripMenuItem";
            // 
            // SaveDiaAsImgToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveDiaAsImgToolStripMenuItem, "SaveDiaAsImgToolStripMenuItem");
            this.SaveDiaAsImgToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.bild;
            this.SaveDiaAsImgToolStripMenuItem.Name = "SaveDiaAsImgToolStripMenuItem";
            this.SaveDiaAsImgToolStripMenuItem.Click += new System.EventHandler(this.SaveDiaAsImg_Click);
            // 
            // SaveDiaAsTextToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveDiaAsTextToolStripMenuItem, "SaveDiaAsTextToolStripMenuItem");
            this.SaveDiaAsTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.excelTSMItem});
            this.SaveDiaAsTextToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.text;
            this.SaveDiaAsTextToolStripMenuItem.Name = "SaveDiaAsTextToolStripMenuItem";
            // 
            // cSVToolStripMenuItem
            // 
            resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
            this.cSVToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.css;
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Click += new System.EventHandler(this.CsvToolStripMenuItem_Click);
            // 
            // excelTSMItem
            // 
            resources.ApplyResources(this.excelTSMItem, "excelTSMItem");
            this.excelTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.excel;
            this.excelTSMItem.Name = "excelTSMItem";
            this.excelTSMItem.Click += new System.EventHandler(this.ExcelTSMItem_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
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
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.nudYAxisMinimum);
            this.groupBox2.Controls.Add(this.nudYAxisMaximum);
            this.groupBox2.Controls.Add(this.rbYAxisAuto);
            this.groupBox2.Controls.Add(this.rbYAxisScale);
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
            this.nudYAxisMinimum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudYAxisMinimum.ValueChanged += new System.EventHandler(this.NumericUpDown2_ValueChanged);
            // 
            // nudYAxisMaximum
            // 
            resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
            this.nudYAxisMaximum.Name = "nudYAxisMaximum";
            this.nudYAxisMaximum.TabStop = false;
            this.nudYAxisMaximum.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudYAxisMaximum.ValueChanged += new System.EventHandler(this.NumericUpDown1_ValueChanged);
            // 
            // rbYAxisAuto
            // 
            resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
            this.rbYAxisAuto.Checked = true;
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbXAxisAuto);
            this.groupBox1.Controls.Add(this.dtpEnd);
            this.groupBox1.Controls.Add(this.dtpStart);
            this.groupBox1.Controls.Add(this.rbXAxisScale);
            this.groupBox1.Controls.Add(this.timePicker1);
            this.groupBox1.Controls.Add(this.rbXAxisRoll);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            resources.ApplyResources(this.rbXAxisAuto, "rbXAxisAuto");
            this.rbXAxisAuto.Checked = true;
            this.rbXAxisAuto.Name = "rbXAxisAuto";
            this.rbXAxisAuto.TabStop = true;
            this.rbXAxisAuto.Tag = "3";
            this.rbXAxisAuto.UseVisualStyleBackColor = true;
            this.rbXAxisAuto.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
            // 
            // dtpEnd
            // 
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.TabStop = false;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.DtpEnd_ValueChanged);
            // 
            // dtpStart
            // 
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.TabStop = false;
            this.dtpStart.ValueChanged += new System.EventHandler(this.DtpStart_ValueChanged);
            // 
            // rbXAxisScale
            // 
            resources.ApplyResources(this.rbXAxisScale, "rbXAxisScale");
            this.rbXAxisScale.Name = "rbXAxisScale";
            this.rbXAxisScale.Tag = "2";
            this.rbXAxisScale.UseVisualStyleBackColor = true;
            this.rbXAxisScale.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
            // 
            // timePicker1
            // 
            resources.ApplyResources(this.timePicker1, "timePicker1");
            this.timePicker1.Hours = 0;
            this.timePicker1.MinimumValue = System.TimeSpan.Parse("00:00:01");
            this.timePicker1.Minutes = 0;
            this.timePicker1.Name = "timePicker1";
            this.timePicker1.Seconds = 1;
            this.timePicker1.TabStop = false;
            this.timePicker1.Value = System.TimeSpan.Parse("00:00:01");
            // 
            // rbXAxisRoll
            // 
            resources.ApplyResources(this.rbXAxisRoll, "rbXAxisRoll");
            this.rbXAxisRoll.Name = "rbXAxisRoll";
            this.rbXAxisRoll.Tag = "1";
            this.rbXAxisRoll.UseVisualStyleBackColor = true;
            this.rbXAxisRoll.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
            chartArea1.AxisX.LabelStyle.Format = "HH:mm:ss";
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            // 
            // FormDiagram
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormDiagram";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDiagram_FormClosing);
            this.Load += new System.EventHandler(this.FormDiagram_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem neueSerieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speichereSerieToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.RadioButton rbXAxisScale;
        private Belsator.Controls.TimePicker timePicker1;
        private System.Windows.Forms.RadioButton rbXAxisRoll;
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
        private System.Windows.Forms.ToolStripMenuItem SaveDiaAsImgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveDiaAsTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelTSMItem;
    }
}
