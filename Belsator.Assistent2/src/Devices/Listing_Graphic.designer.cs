namespace Belsator.Assistent2.Devices
{
    partial class UCPreviewDiagram
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbChannels;
        

        private void InitializeComponent()
        {
            var uCPreviewDiagramResources = new System.ComponentModel.ComponentResourceManager(typeof(UCPreviewDiagram));
            var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbChannels = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbChannels);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblInterval);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.chart1);
            uCPreviewDiagramResources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbChannels
            // 
            this.tbChannels.Cursor = System.Windows.Forms.Cursors.Default;
            uCPreviewDiagramResources.ApplyResources(this.tbChannels, "tbChannels");
            this.tbChannels.Name = "tbChannels";
            this.tbChannels.ReadOnly = true;
            // 
            // label2
            // 
            uCPreviewDiagramResources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblInterval
            // 
            uCPreviewDiagramResources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // label1
            // 
            uCPreviewDiagramResources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDelete
            // 
            uCPreviewDiagramResources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Image = global::Belsator.Assistent2.Properties.Resources.close_small;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // chart1
            // 
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            uCPreviewDiagramResources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            this.chart1.DoubleClick += new System.EventHandler(this.Chart1_DoubleClick);
            // 
            // UCPreviewDiagram
            // 
            uCPreviewDiagramResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCPreviewDiagram";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }
    }

    partial class UCLogJobclass
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnPlayPause;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblEndDateTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbChannels;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Panel errorPanel;
        private System.Windows.Forms.Label errorLabel;

        private void InitializeComponent()
        {
            var uCLogJobclassResources = new System.ComponentModel.ComponentResourceManager(typeof(UCLogJobclass));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorLabel = new System.Windows.Forms.Label();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.tbChannels = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEndDateTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPlayPause = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnDelete = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.errorPanel);
            this.groupBox1.Controls.Add(this.btnOpenFolder);
            this.groupBox1.Controls.Add(this.tbChannels);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblInterval);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblEndDateTime);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnPlayPause);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.btnDelete);
            uCLogJobclassResources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // errorPanel
            // 
            this.errorPanel.BackgroundImage = global::Belsator.Assistent2.Properties.Resources.error_small;
            uCLogJobclassResources.ApplyResources(this.errorPanel, "errorPanel");
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Name = "errorPanel";
            // 
            // errorLabel
            // 
            uCLogJobclassResources.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.Name = "errorLabel";
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.BackgroundImage = global::Belsator.Assistent2.Properties.Resources.ordner;
            uCLogJobclassResources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.BtnOpenFolder_Click);
            // 
            // tbChannels
            // 
            this.tbChannels.Cursor = System.Windows.Forms.Cursors.Default;
            uCLogJobclassResources.ApplyResources(this.tbChannels, "tbChannels");
            this.tbChannels.Name = "tbChannels";
            this.tbChannels.ReadOnly = true;
            // 
            // label2
            // 
            uCLogJobclassResources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblInterval
            // 
            uCLogJobclassResources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // label1
            // 
            uCLogJobclassResources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblEndDateTime
            // 
            uCLogJobclassResources.ApplyResources(this.lblEndDateTime, "lblEndDateTime");
            this.lblEndDateTime.Name = "lblEndDateTime";
            // 
            // label4
            // 
            uCLogJobclassResources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.BackgroundImage = global::Belsator.Assistent2.Properties.Resources.abspielen;
            uCLogJobclassResources.ApplyResources(this.btnPlayPause, "btnPlayPause");
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.UseVisualStyleBackColor = true;
            this.btnPlayPause.Click += new System.EventHandler(this.PlayPause);
            // 
            // progressBar1
            // 
            uCLogJobclassResources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            // 
            // btnDelete
            // 
            uCLogJobclassResources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Image = global::Belsator.Assistent2.Properties.Resources.close_small;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // UCLogJobclass
            // 
            uCLogJobclassResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCLogJobclass";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
