namespace Belsator.Assistent2.Views
{
    partial class NewLogJob
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewLogJob));
            this.lblLogFile = new System.Windows.Forms.Label();
            this.btnChangeFile = new System.Windows.Forms.Button();
            this.lblLogName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tpInterval = new Belsator.Controls.TimePicker();
            this.rbInterval = new System.Windows.Forms.RadioButton();
            this.rbConstant = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tpDuration = new Belsator.Controls.TimePicker();
            this.rbDuration = new System.Windows.Forms.RadioButton();
            this.rbEndless = new System.Windows.Forms.RadioButton();
            this.tbLogPath = new System.Windows.Forms.TextBox();
            this.tbJobName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorLabel = new System.Windows.Forms.Label();
            this.lblLogVariable = new System.Windows.Forms.Label();
            this.ucChannelSelector1 = new Belsator.Assistent2.Controls.UCChannelSelector();
            this.rbTemp = new System.Windows.Forms.RadioButton();
            this.rbEdge = new System.Windows.Forms.RadioButton();
            this.rbSignal = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLogFile
            // 
            resources.ApplyResources(this.lblLogFile, "lblLogFile");
            this.lblLogFile.Name = "lblLogFile";
            // 
            // btnChangeFile
            // 
            resources.ApplyResources(this.btnChangeFile, "btnChangeFile");
            this.btnChangeFile.Name = "btnChangeFile";
            this.btnChangeFile.UseVisualStyleBackColor = true;
            this.btnChangeFile.Click += new System.EventHandler(this.BtnChangeFile_Click);
            // 
            // lblLogName
            // 
            resources.ApplyResources(this.lblLogName, "lblLogName");
            this.lblLogName.Name = "lblLogName";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tpInterval);
            this.groupBox1.Controls.Add(this.rbInterval);
            this.groupBox1.Controls.Add(this.rbConstant);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tpInterval
            // 
            this.tpInterval.Hours = ((byte)(0));
            resources.ApplyResources(this.tpInterval, "tpInterval");
            this.tpInterval.MinimumValue = System.TimeSpan.Parse("00:00:01");
            this.tpInterval.Minutes = ((byte)(0));
            this.tpInterval.Name = "tpInterval";
            this.tpInterval.Seconds = ((byte)(1));
            this.tpInterval.Value = System.TimeSpan.Parse("00:00:01");
            // 
            // rbInterval
            // 
            resources.ApplyResources(this.rbInterval, "rbInterval");
            this.rbInterval.Name = "rbInterval";
            this.rbInterval.UseVisualStyleBackColor = true;
            // 
            // rbConstant
            // 
            resources.ApplyResources(this.rbConstant, "rbConstant");
            this.rbConstant.Name = "rbConstant";
            this.rbConstant.UseVisualStyleBackColor = true;
            this.rbConstant.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tpDuration);
            this.groupBox2.Controls.Add(this.rbDuration);
            this.groupBox2.Controls.Add(this.rbEndless);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tpDuration
            // 
            this.tpDuration.Hours = ((byte)(0));
            resources.ApplyResources(this.tpDuration, "tpDuration");
            this.tpDuration.MinimumValue = System.TimeSpan.Parse("00:00:01");
            this.tpDuration.Minutes = ((byte)(0));
            this.tpDuration.Name = "tpDuration";
            this.tpDuration.Seconds = ((byte)(1));
            this.tpDuration.Value = System.TimeSpan.Parse("00:00:01");
            // 
            // rbDuration
            // 
            resources.ApplyResources(this.rbDuration, "rbDuration");
            this.rbDuration.Name = "rbDuration";
            this.rbDuration.UseVisualStyleBackColor = true;
            // 
            // rbEndless
            // 
            resources.ApplyResources(this.rbEndless, "rbEndless");
            this.rbEndless.Name = "rbEndless";
            this.rbEndless.UseVisualStyleBackColor = true;
            this.rbEndless.CheckedChanged += new System.EventHandler(this.RadioButton4_CheckedChanged);
            // 
            // tbLogPath
            // 
            resources.ApplyResources(this.tbLogPath, "tbLogPath");
            this.tbLogPath.Name = "tbLogPath";
            this.tbLogPath.ReadOnly = true;
            // 
            // tbJobName
            // 
            resources.ApplyResources(this.tbJobName, "tbJobName");
            this.tbJobName.Name = "tbJobName";
            this.tbJobName.Leave += new System.EventHandler(this.TxtJobName_Leave);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // errorPanel
            // 
            this.errorPanel.BackgroundImage = global::Belsator.Assistent2.Properties.Resources.error_small;
            resources.ApplyResources(this.errorPanel, "errorPanel");
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Name = "errorPanel";
            // 
            // errorLabel
            // 
            resources.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.Name = "errorLabel";
            // 
            // lblLogVariable
            // 
            resources.ApplyResources(this.lblLogVariable, "lblLogVariable");
            this.lblLogVariable.Name = "lblLogVariable";
            // 
            // ucChannelSelector1
            // 
            resources.ApplyResources(this.ucChannelSelector1, "ucChannelSelector1");
            this.ucChannelSelector1.Name = "ucChannelSelector1";
            // 
            // rbTemp
            // 
            this.rbTemp.Checked = true;
            resources.ApplyResources(this.rbTemp, "rbTemp");
            this.rbTemp.Name = "rbTemp";
            this.rbTemp.TabStop = true;
            this.rbTemp.Tag = "3";
            this.rbTemp.UseVisualStyleBackColor = true;
            this.rbTemp.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // rbEdge
            // 
            resources.ApplyResources(this.rbEdge, "rbEdge");
            this.rbEdge.Name = "rbEdge";
            this.rbEdge.Tag = "4";
            this.rbEdge.UseVisualStyleBackColor = true;
            this.rbEdge.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // rbSignal
            // 
            resources.ApplyResources(this.rbSignal, "rbSignal");
            this.rbSignal.Name = "rbSignal";
            this.rbSignal.Tag = "8";
            this.rbSignal.UseVisualStyleBackColor = true;
            this.rbSignal.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // NewLogJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbSignal);
            this.Controls.Add(this.rbEdge);
            this.Controls.Add(this.rbTemp);
            this.Controls.Add(this.lblLogVariable);
            this.Controls.Add(this.ucChannelSelector1);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbJobName);
            this.Controls.Add(this.tbLogPath);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblLogName);
            this.Controls.Add(this.btnChangeFile);
            this.Controls.Add(this.lblLogFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewLogJob";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmLogJob_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.Button btnChangeFile;
        private System.Windows.Forms.Label lblLogName;
        private Belsator.Controls.TimePicker tpInterval;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbInterval;
        private System.Windows.Forms.RadioButton rbConstant;
        private System.Windows.Forms.GroupBox groupBox2;
        private Belsator.Controls.TimePicker tpDuration;
        private System.Windows.Forms.RadioButton rbDuration;
        private System.Windows.Forms.RadioButton rbEndless;
        private System.Windows.Forms.TextBox tbLogPath;
        private System.Windows.Forms.TextBox tbJobName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel errorPanel;
        private System.Windows.Forms.Label errorLabel;
        private Controls.UCChannelSelector ucChannelSelector1;
        private System.Windows.Forms.Label lblLogVariable;
        private System.Windows.Forms.RadioButton rbTemp;
        private System.Windows.Forms.RadioButton rbEdge;
        private System.Windows.Forms.RadioButton rbSignal;
    }
}
