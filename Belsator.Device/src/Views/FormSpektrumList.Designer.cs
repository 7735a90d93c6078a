using System.Windows.Forms.DataVisualization.Charting;
using Belsator.Device.Controls;
using Belsator.Device.Properties;
using Belsator.Utilities;

namespace Belsator.Device.Views
{
    // ReSharper disable once TooManyDeclarations
    public partial class FormSpektrumList
    {
        private const             decimal lowerLimit     = 0M;
        private const             decimal upper256Limit  = 5000M;
        private const             decimal upper512Limit  = 60000M;

        private System.ComponentModel.IContainer components;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpektrumList));
            ChartArea chartArea1 = new ChartArea();
            Series series1 = new Series();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            panelSystem = new System.Windows.Forms.Panel();
            tbFWLibRel = new System.Windows.Forms.TextBox();
            lblFWLibRel = new System.Windows.Forms.Label();
            tbFWRelease = new System.Windows.Forms.TextBox();
            lblFWRelease = new System.Windows.Forms.Label();
            tbSerialNum = new System.Windows.Forms.TextBox();
            lblSerialNum = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            cbDebugMode = new Belsator.Controls.ImageCheckBox();
            cbIntgrTimeEnable = new Belsator.Controls.ImageCheckBox();
            btnIntTime = new System.Windows.Forms.Button();
            lblIntTime = new System.Windows.Forms.Label();
            tbIntTime = new ReactTextBox();
            panel6 = new System.Windows.Forms.Panel();
            cbFotemps = new System.Windows.Forms.ComboBox();
            lblFotemps = new System.Windows.Forms.Label();
            panel7 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            nudChannel = new Belsator.Controls.ReactNumericUpDown();
            panel3 = new System.Windows.Forms.Panel();
            tbCCDPixel = new System.Windows.Forms.TextBox();
            tbCCDName = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            chartSpectrum = new Chart();
            panel5 = new System.Windows.Forms.Panel();
            SignalLabel = new System.Windows.Forms.Label();
            lblSignal = new System.Windows.Forms.Label();
            TempLabel = new System.Windows.Forms.Label();
            EdgeLabel = new System.Windows.Forms.Label();
            lblTemp = new System.Windows.Forms.Label();
            lblEdge = new System.Windows.Forms.Label();
            grpSpectrumLog = new System.Windows.Forms.Panel();
            btnSpecDir = new System.Windows.Forms.Button();
            tbSpecDir = new System.Windows.Forms.TextBox();
            cbLogSpec = new System.Windows.Forms.CheckBox();
            btnFileSave = new System.Windows.Forms.Button();
            Sidebar = new System.Windows.Forms.Panel();
            grpSpectrumRead = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            nudYAxisMinimum = new System.Windows.Forms.NumericUpDown();
            nudYAxisMaximum = new System.Windows.Forms.NumericUpDown();
            rbYAxisAuto = new System.Windows.Forms.RadioButton();
            rbYAxisScale = new System.Windows.Forms.RadioButton();
            btnStopRead = new System.Windows.Forms.Button();
            btnStartRead = new System.Windows.Forms.Button();
            btnRead = new System.Windows.Forms.Button();
            lblCycleRead = new System.Windows.Forms.Label();
            nudCycleRead = new System.Windows.Forms.NumericUpDown();
            cbDebugValues = new Belsator.Controls.CheckGroupBox();
            listView1 = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelSystem.SuspendLayout();
            panel2.SuspendLayout();
            panel6.SuspendLayout();
            panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudChannel)).BeginInit();
            panel3.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chartSpectrum)).BeginInit();
            panel5.SuspendLayout();
            grpSpectrumLog.SuspendLayout();
            Sidebar.SuspendLayout();
            grpSpectrumRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudYAxisMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudYAxisMaximum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudCycleRead)).BeginInit();
            cbDebugValues.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(panelSystem, 0, 1);
            tableLayoutPanel2.Controls.Add(panel2, 1, 1);
            tableLayoutPanel2.Controls.Add(panel6, 0, 0);
            tableLayoutPanel2.Controls.Add(panel7, 2, 0);
            tableLayoutPanel2.Controls.Add(panel3, 2, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelSystem
            // 
            panelSystem.BackgroundImage = Resources.sysback;
            panelSystem.Controls.Add(tbFWLibRel);
            panelSystem.Controls.Add(lblFWLibRel);
            panelSystem.Controls.Add(tbFWRelease);
            panelSystem.Controls.Add(lblFWRelease);
            panelSystem.Controls.Add(tbSerialNum);
            panelSystem.Controls.Add(lblSerialNum);
            resources.ApplyResources(panelSystem, "panelSystem");
            panelSystem.Name = "panelSystem";
            // 
            // tbFWLibRel
            // 
            resources.ApplyResources(tbFWLibRel, "tbFWLibRel");
            tbFWLibRel.Name = "tbFWLibRel";
            tbFWLibRel.ReadOnly = true;
            // 
            // lblFWLibRel
            // 
            resources.ApplyResources(lblFWLibRel, "lblFWLibRel");
            lblFWLibRel.Name = "lblFWLibRel";
            // 
            // tbFWRelease
            // 
            resources.ApplyResources(tbFWRelease, "tbFWRelease");
            tbFWRelease.Name = "tbFWRelease";
            tbFWRelease.ReadOnly = true;
            // 
            // lblFWRelease
            // 
            resources.ApplyResources(lblFWRelease, "lblFWRelease");
            lblFWRelease.Name = "lblFWRelease";
            // 
            // tbSerialNum
            // 
            tbSerialNum.HideSelection = false;
            resources.ApplyResources(tbSerialNum, "tbSerialNum");
            tbSerialNum.Name = "tbSerialNum";
            tbSerialNum.ReadOnly = true;
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(lblSerialNum, "lblSerialNum");
            lblSerialNum.Name = "lblSerialNum";
            // 
            // panel2
            // 
            panel2.Controls.Add(cbDebugMode);
            panel2.Controls.Add(cbIntgrTimeEnable);
            panel2.Controls.Add(btnIntTime);
            panel2.Controls.Add(lblIntTime);
            panel2.Controls.Add(tbIntTime);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // cbDebugMode
            // 
            resources.ApplyResources(cbDebugMode, "cbDebugMode");
            cbDebugMode.ImageChecked = ((System.Drawing.Image)(resources.GetObject("cbDebugMode.ImageChecked")));
            cbDebugMode.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("cbDebugMode.ImageUnchecked")));
            cbDebugMode.Name = "cbDebugMode";
            cbDebugMode.UseVisualStyleBackColor = true;
            // 
            // cbIntgrTimeEnable
            // 
            resources.ApplyResources(cbIntgrTimeEnable, "cbIntgrTimeEnable");
            cbIntgrTimeEnable.ImageChecked = ((System.Drawing.Image)(resources.GetObject("cbIntgrTimeEnable.ImageChecked")));
            cbIntgrTimeEnable.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("cbIntgrTimeEnable.ImageUnchecked")));
            cbIntgrTimeEnable.Name = "cbIntgrTimeEnable";
            cbIntgrTimeEnable.UseVisualStyleBackColor = true;
            // 
            // btnIntTime
            // 
            resources.ApplyResources(btnIntTime, "btnIntTime");
            btnIntTime.Image = Resources.schreiben_small;
            btnIntTime.Name = "btnIntTime";
            btnIntTime.UseVisualStyleBackColor = true;
            btnIntTime.Click += BtnIntTime_Click;
            // 
            // lblIntTime
            // 
            resources.ApplyResources(lblIntTime, "lblIntTime");
            lblIntTime.Name = "lblIntTime";
            // 
            // tbIntTime
            // 
            tbIntTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbIntTime, "tbIntTime");
            tbIntTime.Name = "tbIntTime";
            tbIntTime.Placeholder = "---";
            tbIntTime.ReadOnly = true;
            tbIntTime.TabStop = false;
            // 
            // panel6
            // 
            tableLayoutPanel2.SetColumnSpan(panel6, 2);
            panel6.Controls.Add(cbFotemps);
            panel6.Controls.Add(lblFotemps);
            resources.ApplyResources(panel6, "panel6");
            panel6.Name = "panel6";
            // 
            // cbFotemps
            // 
            cbFotemps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbFotemps, "cbFotemps");
            cbFotemps.ForeColor = System.Drawing.SystemColors.WindowText;
            cbFotemps.FormattingEnabled = true;
            cbFotemps.Name = "cbFotemps";
            cbFotemps.SelectedIndexChanged += CbFotemps_SelectedIndexChanged;
            // 
            // lblFotemps
            // 
            resources.ApplyResources(lblFotemps, "lblFotemps");
            lblFotemps.Name = "lblFotemps";
            // 
            // panel7
            // 
            panel7.Controls.Add(label1);
            panel7.Controls.Add(nudChannel);
            resources.ApplyResources(panel7, "panel7");
            panel7.Name = "panel7";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // nudChannel
            // 
            nudChannel.BackColor = System.Drawing.SystemColors.Window;
            nudChannel.BorderColor = System.Drawing.Color.Black;
            nudChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(nudChannel, "nudChannel");
            nudChannel.ErrorValue = 9999M;
            nudChannel.Minimum = 1M;
            nudChannel.Name = "nudChannel";
            nudChannel.Placeholder = "---";
            nudChannel.ShortValue = (short)1;
            nudChannel.Value = 1M;
            nudChannel.ValueChanged += NudChannel_ValueChanged;
            // 
            // panel3
            // 
            panel3.BackgroundImage = Resources.ccdback;
            panel3.Controls.Add(tbCCDPixel);
            panel3.Controls.Add(tbCCDName);
            panel3.Controls.Add(label2);
            panel3.Controls.Add(label3);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // tbCCDPixel
            // 
            resources.ApplyResources(tbCCDPixel, "tbCCDPixel");
            tbCCDPixel.Name = "tbCCDPixel";
            tbCCDPixel.ReadOnly = true;
            // 
            // tbCCDName
            // 
            resources.ApplyResources(tbCCDName, "tbCCDName");
            tbCCDName.Name = "tbCCDName";
            tbCCDName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // panel1
            // 
            panel1.Controls.Add(chartSpectrum);
            panel1.Controls.Add(panel5);
            panel1.Controls.Add(grpSpectrumLog);
            panel1.Controls.Add(Sidebar);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // chartSpectrum
            // 
            chartArea1.Name = "ChartArea1";
            chartSpectrum.ChartAreas.Add(chartArea1);
            resources.ApplyResources(chartSpectrum, "chartSpectrum");
            chartSpectrum.Name = "chartSpectrum";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Name = "Calib";
            chartSpectrum.Series.Add(series1);
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            panel5.Controls.Add(SignalLabel);
            panel5.Controls.Add(lblSignal);
            panel5.Controls.Add(TempLabel);
            panel5.Controls.Add(EdgeLabel);
            panel5.Controls.Add(lblTemp);
            panel5.Controls.Add(lblEdge);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // SignalLabel
            // 
            resources.ApplyResources(SignalLabel, "SignalLabel");
            SignalLabel.Name = "SignalLabel";
            // 
            // lblSignal
            // 
            resources.ApplyResources(lblSignal, "lblSignal");
            lblSignal.Name = "lblSignal";
            // 
            // TempLabel
            // 
            resources.ApplyResources(TempLabel, "TempLabel");
            TempLabel.Name = "TempLabel";
            // 
            // EdgeLabel
            // 
            resources.ApplyResources(EdgeLabel, "EdgeLabel");
            EdgeLabel.Name = "EdgeLabel";
            // 
            // lblTemp
            // 
            resources.ApplyResources(lblTemp, "lblTemp");
            lblTemp.Name = "lblTemp";
            // 
            // lblEdge
            // 
            resources.ApplyResources(lblEdge, "lblEdge");
            lblEdge.Name = "lblEdge";
            // 
            // grpSpectrumLog
            // 
            grpSpectrumLog.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            grpSpectrumLog.Controls.Add(btnSpecDir);
            grpSpectrumLog.Controls.Add(tbSpecDir);
            grpSpectrumLog.Controls.Add(cbLogSpec);
            grpSpectrumLog.Controls.Add(btnFileSave);
            resources.ApplyResources(grpSpectrumLog, "grpSpectrumLog");
            grpSpectrumLog.Name = "grpSpectrumLog";
            // 
            // btnSpecDir
            // 
            resources.ApplyResources(btnSpecDir, "btnSpecDir");
            btnSpecDir.Name = "btnSpecDir";
            btnSpecDir.UseVisualStyleBackColor = true;
            btnSpecDir.Click += BtnSpecDir_Click;
            // 
            // tbSpecDir
            // 
            resources.ApplyResources(tbSpecDir, "tbSpecDir");
            tbSpecDir.Name = "tbSpecDir";
            tbSpecDir.ReadOnly = true;
            // 
            // cbLogSpec
            // 
            resources.ApplyResources(cbLogSpec, "cbLogSpec");
            cbLogSpec.FlatAppearance.BorderSize = 0;
            cbLogSpec.Image = Resources.rec_small;
            cbLogSpec.Name = "cbLogSpec";
            cbLogSpec.UseVisualStyleBackColor = true;
            cbLogSpec.CheckedChanged += CbLogSpec_CheckedChanged;
            // 
            // btnFileSave
            // 
            btnFileSave.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(btnFileSave, "btnFileSave");
            btnFileSave.Image = Resources.save_small;
            btnFileSave.Name = "btnFileSave";
            btnFileSave.TabStop = false;
            btnFileSave.UseVisualStyleBackColor = false;
            btnFileSave.Click += BtnFileSave_Click;
            // 
            // Sidebar
            // 
            Sidebar.Controls.Add(grpSpectrumRead);
            Sidebar.Controls.Add(cbDebugValues);
            resources.ApplyResources(Sidebar, "Sidebar");
            Sidebar.Name = "Sidebar";
            // 
            // grpSpectrumRead
            // 
            grpSpectrumRead.Controls.Add(label4);
            grpSpectrumRead.Controls.Add(label5);
            grpSpectrumRead.Controls.Add(nudYAxisMinimum);
            grpSpectrumRead.Controls.Add(nudYAxisMaximum);
            grpSpectrumRead.Controls.Add(rbYAxisAuto);
            grpSpectrumRead.Controls.Add(rbYAxisScale);
            grpSpectrumRead.Controls.Add(btnStopRead);
            grpSpectrumRead.Controls.Add(btnStartRead);
            grpSpectrumRead.Controls.Add(btnRead);
            grpSpectrumRead.Controls.Add(lblCycleRead);
            grpSpectrumRead.Controls.Add(nudCycleRead);
            resources.ApplyResources(grpSpectrumRead, "grpSpectrumRead");
            grpSpectrumRead.Name = "grpSpectrumRead";
            grpSpectrumRead.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // nudYAxisMinimum
            // 
            resources.ApplyResources(nudYAxisMinimum, "nudYAxisMinimum");
            nudYAxisMinimum.Name = "nudYAxisMinimum";
            nudYAxisMinimum.TabStop = false;
            nudYAxisMinimum.ValueChanged += NumericUpDown2_ValueChanged;
            // 
            // nudYAxisMaximum
            // 
            resources.ApplyResources(nudYAxisMaximum, "nudYAxisMaximum");
            nudYAxisMaximum.Name = "nudYAxisMaximum";
            nudYAxisMaximum.TabStop = false;
            nudYAxisMaximum.Value = 100M;
            nudYAxisMaximum.ValueChanged += NumericUpDown1_ValueChanged;
            // 
            // rbYAxisAuto
            // 
            rbYAxisAuto.Checked = true;
            resources.ApplyResources(rbYAxisAuto, "rbYAxisAuto");
            rbYAxisAuto.Name = "rbYAxisAuto";
            rbYAxisAuto.TabStop = true;
            rbYAxisAuto.UseVisualStyleBackColor = true;
            rbYAxisAuto.CheckedChanged += RbYAxis_CheckedChanged;
            // 
            // rbYAxisScale
            // 
            resources.ApplyResources(rbYAxisScale, "rbYAxisScale");
            rbYAxisScale.Name = "rbYAxisScale";
            rbYAxisScale.UseVisualStyleBackColor = true;
            rbYAxisScale.CheckedChanged += RbYAxis_CheckedChanged;
            // 
            // btnStopRead
            // 
            resources.ApplyResources(btnStopRead, "btnStopRead");
            btnStopRead.Image = Resources.pause_small;
            btnStopRead.Name = "btnStopRead";
            btnStopRead.UseVisualStyleBackColor = true;
            btnStopRead.Click += BtnStopSpecPolling_Click;
            // 
            // btnStartRead
            // 
            btnStartRead.Image = Resources.abspielen_small;
            resources.ApplyResources(btnStartRead, "btnStartRead");
            btnStartRead.Name = "btnStartRead";
            btnStartRead.UseVisualStyleBackColor = true;
            btnStartRead.Click += BtnStartRead_Click;
            // 
            // btnRead
            // 
            btnRead.Image = Resources.foto_small;
            resources.ApplyResources(btnRead, "btnRead");
            btnRead.Name = "btnRead";
            btnRead.UseVisualStyleBackColor = true;
            btnRead.Click += BtnRead_Click;
            // 
            // lblCycleRead
            // 
            resources.ApplyResources(lblCycleRead, "lblCycleRead");
            lblCycleRead.Name = "lblCycleRead";
            // 
            // nudCycleRead
            // 
            nudCycleRead.Increment = 100M;
            resources.ApplyResources(nudCycleRead, "nudCycleRead");
            nudCycleRead.Maximum = 5000M;
            nudCycleRead.Minimum = 500M;
            nudCycleRead.Name = "nudCycleRead";
            nudCycleRead.Value = 1500M;
            // 
            // cbDebugValues
            // 
            cbDebugValues.Checked = false;
            cbDebugValues.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cbDebugValues.Controls.Add(listView1);
            resources.ApplyResources(cbDebugValues, "cbDebugValues");
            cbDebugValues.Name = "cbDebugValues";
            cbDebugValues.TabStop = false;
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2});
            resources.ApplyResources(listView1, "listView1");
            listView1.ForeColor = System.Drawing.SystemColors.ControlDark;
            listView1.GridLines = true;
            listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listView1.HideSelection = false;
            listView1.Name = "listView1";
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // FormSpektrumList
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSpektrumList";
            FormClosing += FormChannelParams_FormClosing;
            Load += FormSpektrumList_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            panelSystem.ResumeLayout(false);
            panelSystem.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nudChannel)).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chartSpectrum)).EndInit();
            panel5.ResumeLayout(false);
            grpSpectrumLog.ResumeLayout(false);
            grpSpectrumLog.PerformLayout();
            Sidebar.ResumeLayout(false);
            grpSpectrumRead.ResumeLayout(false);
            grpSpectrumRead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nudYAxisMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudYAxisMaximum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudCycleRead)).EndInit();
            cbDebugValues.ResumeLayout(false);
            cbDebugValues.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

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
        private System.Windows.Forms.Button btnIntTime;
        private System.Windows.Forms.Label lblIntTime;
        private Belsator.Device.Controls.ReactTextBox tbIntTime;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox cbFotemps;
        private System.Windows.Forms.Label lblFotemps;
        private System.Windows.Forms.Panel panel7;
        private Belsator.Controls.ImageCheckBox cbIntgrTimeEnable;
        private Belsator.Controls.ReactNumericUpDown nudChannel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSpectrum;
        private System.Windows.Forms.TextBox tbCCDPixel;
        private System.Windows.Forms.TextBox tbCCDName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Belsator.Controls.ImageCheckBox cbDebugMode;
        private System.Windows.Forms.Panel grpSpectrumLog;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label lblEdge;
        private System.Windows.Forms.Panel Sidebar;
        private System.Windows.Forms.GroupBox grpSpectrumRead;
        private System.Windows.Forms.Button btnStopRead;
        private System.Windows.Forms.Button btnStartRead;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Label lblCycleRead;
        private System.Windows.Forms.NumericUpDown nudCycleRead;
        private Belsator.Controls.CheckGroupBox cbDebugValues;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnSpecDir;
        private System.Windows.Forms.TextBox tbSpecDir;
        private System.Windows.Forms.CheckBox cbLogSpec;
        private System.Windows.Forms.Button btnFileSave;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudYAxisMinimum;
        private System.Windows.Forms.NumericUpDown nudYAxisMaximum;
        private System.Windows.Forms.RadioButton rbYAxisAuto;
        private System.Windows.Forms.RadioButton rbYAxisScale;
        private System.Windows.Forms.Label TempLabel;
        private System.Windows.Forms.Label EdgeLabel;
        private System.Windows.Forms.Label lblSignal;
        private System.Windows.Forms.Label SignalLabel;
    }
}
