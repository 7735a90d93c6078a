namespace Belsator.Device.Views.Kalibration
{
    partial class FormSingleModbusBroadcast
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSingleModbusBroadcast));
            this.lblMasterID = new System.Windows.Forms.Label();
            this.nudMasterID = new System.Windows.Forms.NumericUpDown();
            this.lblSlaveID = new System.Windows.Forms.Label();
            this.nudSlaveID = new System.Windows.Forms.NumericUpDown();
            this.btnSetMasterSlave = new System.Windows.Forms.Button();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbSlave = new System.Windows.Forms.RadioButton();
            this.rbMaster = new System.Windows.Forms.RadioButton();
            this.btnAddDevice = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudMasterID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlaveID)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMasterID
            // 
            resources.ApplyResources(this.lblMasterID, "lblMasterID");
            this.lblMasterID.Name = "lblMasterID";
            // 
            // nudMasterID
            // 
            resources.ApplyResources(this.nudMasterID, "nudMasterID");
            this.nudMasterID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudMasterID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMasterID.Name = "nudMasterID";
            this.nudMasterID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSlaveID
            // 
            resources.ApplyResources(this.lblSlaveID, "lblSlaveID");
            this.lblSlaveID.Name = "lblSlaveID";
            // 
            // nudSlaveID
            // 
            resources.ApplyResources(this.nudSlaveID, "nudSlaveID");
            this.nudSlaveID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSlaveID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSlaveID.Name = "nudSlaveID";
            this.nudSlaveID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnSetMasterSlave
            // 
            resources.ApplyResources(this.btnSetMasterSlave, "btnSetMasterSlave");
            this.btnSetMasterSlave.Name = "btnSetMasterSlave";
            this.btnSetMasterSlave.UseVisualStyleBackColor = true;
            this.btnSetMasterSlave.Click += new System.EventHandler(this.BtnSetMasterSlave_Click);
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            resources.ApplyResources(this.cbPort, "cbPort");
            this.cbPort.Name = "cbPort";
            this.cbPort.TabStop = false;
            this.cbPort.SelectedIndexChanged += new System.EventHandler(this.CbPort_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // rbSlave
            // 
            resources.ApplyResources(this.rbSlave, "rbSlave");
            this.rbSlave.Checked = true;
            this.rbSlave.Name = "rbSlave";
            this.rbSlave.UseVisualStyleBackColor = true;
            this.rbSlave.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbMaster
            // 
            resources.ApplyResources(this.rbMaster, "rbMaster");
            this.rbMaster.Name = "rbMaster";
            this.rbMaster.UseVisualStyleBackColor = true;
            this.rbMaster.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnAddDevice, "btnAddDevice");
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Maximum = 4;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            // 
            // tbResult
            // 
            this.tbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbResult, "tbResult");
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.TabStop = false;
            // 
            // rbBoth
            // 
            resources.ApplyResources(this.rbBoth, "rbBoth");
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.UseVisualStyleBackColor = true;
            this.rbBoth.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // FormSingleModbusBroadcast
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbBoth);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.btnAddDevice);
            this.Controls.Add(this.rbMaster);
            this.Controls.Add(this.rbSlave);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblMasterID);
            this.Controls.Add(this.nudMasterID);
            this.Controls.Add(this.lblSlaveID);
            this.Controls.Add(this.nudSlaveID);
            this.Controls.Add(this.btnSetMasterSlave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSingleModbusBroadcast";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormModbusBroadcast_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMasterID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlaveID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMasterID;
        private System.Windows.Forms.NumericUpDown nudMasterID;
        private System.Windows.Forms.Label lblSlaveID;
        private System.Windows.Forms.NumericUpDown nudSlaveID;
        private System.Windows.Forms.Button btnSetMasterSlave;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbSlave;
        private System.Windows.Forms.RadioButton rbMaster;
        private System.Windows.Forms.Button btnAddDevice;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.RadioButton rbBoth;
    }
}
