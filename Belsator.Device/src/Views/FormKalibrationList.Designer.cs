namespace Belsator.Device.Views
{
    public partial class FormKalibrationList
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelSystem;
        private System.Windows.Forms.TextBox tbFWLibRel;
        private System.Windows.Forms.Label lblFWLibRel;
        private System.Windows.Forms.TextBox tbFWRelease;
        private System.Windows.Forms.Label lblFWRelease;
        private System.Windows.Forms.TextBox tbSerialNum;
        private System.Windows.Forms.Label lblSerialNum;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox cbFotemps;
        private System.Windows.Forms.Label lblFotemps;
        private System.Windows.Forms.Panel panel7;
        private Belsator.Controls.ReactNumericUpDown nudChannel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.TextBox tbCCDPixel;
        private System.Windows.Forms.TextBox tbCCDName;
        private System.Windows.Forms.Label lblPixel;
        private System.Windows.Forms.Label lblCCDLine;
        private System.Windows.Forms.Button btnFileSave;
        private System.Windows.Forms.Button btnFileLoad;
        private System.Windows.Forms.Button btnWriteCalib;
        private System.Windows.Forms.Button btnReadCalib;
        private System.Windows.Forms.Label lblImEx;
        private System.Windows.Forms.Label lblDevImEx;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnRemoveRow;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.DataGridView dgViewCalib;
        private System.Windows.Forms.Button btnFileAppend;
        private System.Windows.Forms.Label lblAppend;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKalibrationList));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelSystem = new System.Windows.Forms.Panel();
            this.tbFWLibRel = new System.Windows.Forms.TextBox();
            this.lblFWLibRel = new System.Windows.Forms.Label();
            this.tbFWRelease = new System.Windows.Forms.TextBox();
            this.lblFWRelease = new System.Windows.Forms.Label();
            this.tbSerialNum = new System.Windows.Forms.TextBox();
            this.lblSerialNum = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnFileAppend = new System.Windows.Forms.Button();
            this.lblAppend = new System.Windows.Forms.Label();
            this.lblImEx = new System.Windows.Forms.Label();
            this.lblDevImEx = new System.Windows.Forms.Label();
            this.btnFileSave = new System.Windows.Forms.Button();
            this.btnFileLoad = new System.Windows.Forms.Button();
            this.btnWriteCalib = new System.Windows.Forms.Button();
            this.btnReadCalib = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cbFotemps = new System.Windows.Forms.ComboBox();
            this.lblFotemps = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.nudChannel = new Belsator.Controls.ReactNumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbCCDPixel = new System.Windows.Forms.TextBox();
            this.tbCCDName = new System.Windows.Forms.TextBox();
            this.lblPixel = new System.Windows.Forms.Label();
            this.lblCCDLine = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnRemoveRow = new System.Windows.Forms.Button();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.dgViewCalib = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelSystem.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewCalib)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panelSystem, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelSystem
            // 
            this.panelSystem.BackgroundImage = global::Belsator.Device.Properties.Resources.sysback;
            this.panelSystem.Controls.Add(this.tbFWLibRel);
            this.panelSystem.Controls.Add(this.lblFWLibRel);
            this.panelSystem.Controls.Add(this.tbFWRelease);
            this.panelSystem.Controls.Add(this.lblFWRelease);
            this.panelSystem.Controls.Add(this.tbSerialNum);
            this.panelSystem.Controls.Add(this.lblSerialNum);
            resources.ApplyResources(this.panelSystem, "panelSystem");
            this.panelSystem.Name = "panelSystem";
            // 
            // tbFWLibRel
            // 
            resources.ApplyResources(this.tbFWLibRel, "tbFWLibRel");
            this.tbFWLibRel.Name = "tbFWLibRel";
            this.tbFWLibRel.ReadOnly = true;
            this.tbFWLibRel.TabStop = false;
            // 
            // lblFWLibRel
            // 
            resources.ApplyResources(this.lblFWLibRel, "lblFWLibRel");
            this.lblFWLibRel.Name = "lblFWLibRel";
            // 
            // tbFWRelease
            // 
            resources.ApplyResources(this.tbFWRelease, "tbFWRelease");
            this.tbFWRelease.Name = "tbFWRelease";
            this.tbFWRelease.ReadOnly = true;
            this.tbFWRelease.TabStop = false;
            // 
            // lblFWRelease
            // 
            resources.ApplyResources(this.lblFWRelease, "lblFWRelease");
            this.lblFWRelease.Name = "lblFWRelease";
            // 
            // tbSerialNum
            // 
            resources.ApplyResources(this.tbSerialNum, "tbSerialNum");
            this.tbSerialNum.Name = "tbSerialNum";
            this.tbSerialNum.ReadOnly = true;
            this.tbSerialNum.TabStop = false;
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(this.lblSerialNum, "lblSerialNum");
            this.lblSerialNum.Name = "lblSerialNum";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnFileAppend);
            this.panel2.Controls.Add(this.lblAppend);
            this.panel2.Controls.Add(this.lblImEx);
            this.panel2.Controls.Add(this.lblDevImEx);
            this.panel2.Controls.Add(this.btnFileSave);
            this.panel2.Controls.Add(this.btnFileLoad);
            this.panel2.Controls.Add(this.btnWriteCalib);
            this.panel2.Controls.Add(this.btnReadCalib);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnFileAppend
            // 
            resources.ApplyResources(this.btnFileAppend, "btnFileAppend");
            this.btnFileAppend.Image = global::Belsator.Device.Properties.Resources.append_small;
            this.btnFileAppend.Name = "btnFileAppend";
            this.btnFileAppend.TabStop = false;
            this.btnFileAppend.UseVisualStyleBackColor = true;
            this.btnFileAppend.Click += new System.EventHandler(this.BtnFileAppend_Click);
            // 
            // lblAppend
            // 
            resources.ApplyResources(this.lblAppend, "lblAppend");
            this.lblAppend.Name = "lblAppend";
            // 
            // lblImEx
            // 
            resources.ApplyResources(this.lblImEx, "lblImEx");
            this.lblImEx.Name = "lblImEx";
            // 
            // lblDevImEx
            // 
            resources.ApplyResources(this.lblDevImEx, "lblDevImEx");
            this.lblDevImEx.Name = "lblDevImEx";
            // 
            // btnFileSave
            // 
            resources.ApplyResources(this.btnFileSave, "btnFileSave");
            this.btnFileSave.Image = global::Belsator.Device.Properties.Resources.save_small;
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.TabStop = false;
            this.btnFileSave.UseVisualStyleBackColor = true;
            this.btnFileSave.Click += new System.EventHandler(this.BtnFileSave_Click);
            // 
            // btnFileLoad
            // 
            resources.ApplyResources(this.btnFileLoad, "btnFileLoad");
            this.btnFileLoad.Image = global::Belsator.Device.Properties.Resources.ordner_small;
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.TabStop = false;
            this.btnFileLoad.UseVisualStyleBackColor = true;
            this.btnFileLoad.Click += new System.EventHandler(this.BtnFileLoad_Click);
            // 
            // btnWriteCalib
            // 
            resources.ApplyResources(this.btnWriteCalib, "btnWriteCalib");
            this.btnWriteCalib.Image = global::Belsator.Device.Properties.Resources.herunterladen_small;
            this.btnWriteCalib.Name = "btnWriteCalib";
            this.btnWriteCalib.TabStop = false;
            this.btnWriteCalib.UseVisualStyleBackColor = true;
            this.btnWriteCalib.Click += new System.EventHandler(this.BtnWriteCalib_Click);
            // 
            // btnReadCalib
            // 
            resources.ApplyResources(this.btnReadCalib, "btnReadCalib");
            this.btnReadCalib.Image = global::Belsator.Device.Properties.Resources.hochladen_small;
            this.btnReadCalib.Name = "btnReadCalib";
            this.btnReadCalib.TabStop = false;
            this.btnReadCalib.UseVisualStyleBackColor = true;
            this.btnReadCalib.Click += new System.EventHandler(this.BtnReadCalib_Click);
            // 
            // panel6
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.cbFotemps);
            this.panel6.Controls.Add(this.lblFotemps);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // cbFotemps
            // 
            this.cbFotemps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbFotemps, "cbFotemps");
            this.cbFotemps.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbFotemps.FormattingEnabled = true;
            this.cbFotemps.Name = "cbFotemps";
            this.cbFotemps.TabStop = false;
            this.cbFotemps.SelectedIndexChanged += new System.EventHandler(this.CbFotemps_SelectedIndexChanged);
            // 
            // lblFotemps
            // 
            resources.ApplyResources(this.lblFotemps, "lblFotemps");
            this.lblFotemps.Name = "lblFotemps";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.nudChannel);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudChannel
            // 
            this.nudChannel.BackColor = System.Drawing.SystemColors.Window;
            this.nudChannel.BorderColor = System.Drawing.Color.Black;
            this.nudChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudChannel, "nudChannel");
            this.nudChannel.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Placeholder = "---";
            this.nudChannel.ShortValue = ((short)(1));
            this.nudChannel.TabStop = false;
            this.nudChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.ValueChanged += new System.EventHandler(this.NudChannel_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Belsator.Device.Properties.Resources.ccdback;
            this.panel3.Controls.Add(this.tbCCDPixel);
            this.panel3.Controls.Add(this.tbCCDName);
            this.panel3.Controls.Add(this.lblPixel);
            this.panel3.Controls.Add(this.lblCCDLine);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tbCCDPixel
            // 
            resources.ApplyResources(this.tbCCDPixel, "tbCCDPixel");
            this.tbCCDPixel.Name = "tbCCDPixel";
            this.tbCCDPixel.ReadOnly = true;
            this.tbCCDPixel.TabStop = false;
            // 
            // tbCCDName
            // 
            resources.ApplyResources(this.tbCCDName, "tbCCDName");
            this.tbCCDName.Name = "tbCCDName";
            this.tbCCDName.ReadOnly = true;
            this.tbCCDName.TabStop = false;
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            // 
            // lblCCDLine
            // 
            resources.ApplyResources(this.lblCCDLine, "lblCCDLine");
            this.lblCCDLine.Name = "lblCCDLine";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Calib";
            this.chart1.Series.Add(series1);
            this.chart1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnRemoveRow);
            this.panel4.Controls.Add(this.btnAddRow);
            this.panel4.Controls.Add(this.dgViewCalib);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnRemoveRow
            // 
            resources.ApplyResources(this.btnRemoveRow, "btnRemoveRow");
            this.btnRemoveRow.Image = global::Belsator.Device.Properties.Resources.remove_medium;
            this.btnRemoveRow.Name = "btnRemoveRow";
            this.btnRemoveRow.TabStop = false;
            this.btnRemoveRow.UseVisualStyleBackColor = true;
            this.btnRemoveRow.Click += new System.EventHandler(this.BtnRemoveRow_Click);
            // 
            // btnAddRow
            // 
            resources.ApplyResources(this.btnAddRow, "btnAddRow");
            this.btnAddRow.Image = global::Belsator.Device.Properties.Resources.add_medium;
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.TabStop = false;
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.BtnAddRow_Click);
            // 
            // dgViewCalib
            // 
            this.dgViewCalib.AllowUserToAddRows = false;
            this.dgViewCalib.AllowUserToResizeColumns = false;
            this.dgViewCalib.AllowUserToResizeRows = false;
            this.dgViewCalib.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgViewCalib.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            resources.ApplyResources(this.dgViewCalib, "dgViewCalib");
            this.dgViewCalib.Name = "dgViewCalib";
            this.dgViewCalib.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgViewCalib.RowTemplate.Height = 18;
            this.dgViewCalib.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgViewCalib.ShowEditingIcon = false;
            this.dgViewCalib.TabStop = false;
            this.dgViewCalib.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgViewCalib_CellValueChanged);
            this.dgViewCalib.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgViewCalib_RowPostPaint);
            // 
            // FormKalibrationList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKalibrationList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChannelParams_FormClosing);
            this.Shown += new System.EventHandler(this.FormKalibrationList_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelSystem.ResumeLayout(false);
            this.panelSystem.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewCalib)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
