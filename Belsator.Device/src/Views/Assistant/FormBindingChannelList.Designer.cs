namespace Belsator.Device.Views.Assistant
{
    partial class FormBindingChannelList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBindingChannelList));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            panelSystem = new System.Windows.Forms.Panel();
            tbFWLibRel = new System.Windows.Forms.TextBox();
            lblFWLibRel = new System.Windows.Forms.Label();
            tbFWRelease = new System.Windows.Forms.TextBox();
            lblFWRelease = new System.Windows.Forms.Label();
            tbSerialNum = new System.Windows.Forms.TextBox();
            lblSerialNum = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            btnChannelChangeDelay = new System.Windows.Forms.Button();
            tbChannelChangeDelay = new Controls.ReactTextBox();
            lblChannelChangeDelay = new System.Windows.Forms.Label();
            btnSpecSmooth = new System.Windows.Forms.Button();
            btnSpecAvgCnt = new System.Windows.Forms.Button();
            lblSpecAvgCnt = new System.Windows.Forms.Label();
            tbSpecSmooth = new Controls.ReactTextBox();
            tbSpecAvgCnt = new Controls.ReactTextBox();
            lblSpecSmooth = new System.Windows.Forms.Label();
            panelOutput = new System.Windows.Forms.Panel();
            btnAnalogOut = new System.Windows.Forms.Button();
            lblAnalogOut = new System.Windows.Forms.Label();
            tbAnalogOut = new Controls.ReactTextBox();
            pRelayLogic = new System.Windows.Forms.Panel();
            pbLogicalRelay2 = new Belsator.Views.Controls.UCPictureButton();
            pbLogicalRelay1 = new Belsator.Views.Controls.UCPictureButton();
            pbLogicalRelay3 = new Belsator.Views.Controls.UCPictureButton();
            pbLogicalRelay4 = new Belsator.Views.Controls.UCPictureButton();
            pRelayExtended = new System.Windows.Forms.Panel();
            lblRelayTargetsK3 = new System.Windows.Forms.Label();
            clrRelayK3 = new Controls.ChannelLedRow();
            BtnRelay3Change = new System.Windows.Forms.Button();
            clrRelayK4 = new Controls.ChannelLedRow();
            BtnRelay4Change = new System.Windows.Forms.Button();
            lblRelayTargetsK4 = new System.Windows.Forms.Label();
            panelLogging = new System.Windows.Forms.Panel();
            btnDateTime = new System.Windows.Forms.Button();
            tbDate = new Controls.ReactTextBox();
            lblDate = new System.Windows.Forms.Label();
            lblLogInterval = new System.Windows.Forms.Label();
            tbLogInterval = new Controls.ReactTextBox();
            btnLogMod = new System.Windows.Forms.Button();
            lblLogMode = new System.Windows.Forms.Label();
            tbLogMode = new Controls.ReactTextBox();
            panel5 = new System.Windows.Forms.Panel();
            btnModbusId = new System.Windows.Forms.Button();
            lblModbusId = new System.Windows.Forms.Label();
            tbModbusID = new Controls.ReactTextBox();
            panel6 = new System.Windows.Forms.Panel();
            cbFotemps = new System.Windows.Forms.ComboBox();
            btnReloadGeneral = new System.Windows.Forms.Button();
            lblFotemps = new System.Windows.Forms.Label();
            panel7 = new System.Windows.Forms.Panel();
            cbChannelSync = new System.Windows.Forms.CheckBox();
            btnReloadChannelParams = new System.Windows.Forms.Button();
            btnChannelsEnable = new System.Windows.Forms.Button();
            clrChannelEnabled = new Controls.ChannelLedRow();
            lblChannels = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelSystem.SuspendLayout();
            panel2.SuspendLayout();
            panelOutput.SuspendLayout();
            pRelayLogic.SuspendLayout();
            pRelayExtended.SuspendLayout();
            panelLogging.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            panel7.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(panelSystem, 0, 1);
            tableLayoutPanel2.Controls.Add(panel2, 1, 1);
            tableLayoutPanel2.Controls.Add(panelOutput, 2, 1);
            tableLayoutPanel2.Controls.Add(panelLogging, 3, 1);
            tableLayoutPanel2.Controls.Add(panel5, 3, 0);
            tableLayoutPanel2.Controls.Add(panel6, 0, 0);
            tableLayoutPanel2.Controls.Add(panel7, 2, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelSystem
            // 
            panelSystem.BackgroundImage = Properties.Resources.sysback;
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
            tbFWLibRel.TabStop = false;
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
            tbFWRelease.TabStop = false;
            // 
            // lblFWRelease
            // 
            resources.ApplyResources(lblFWRelease, "lblFWRelease");
            lblFWRelease.Name = "lblFWRelease";
            // 
            // tbSerialNum
            // 
            resources.ApplyResources(tbSerialNum, "tbSerialNum");
            tbSerialNum.Name = "tbSerialNum";
            tbSerialNum.ReadOnly = true;
            tbSerialNum.TabStop = false;
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(lblSerialNum, "lblSerialNum");
            lblSerialNum.Name = "lblSerialNum";
            // 
            // panel2
            // 
            panel2.Controls.Add(btnChannelChangeDelay);
            panel2.Controls.Add(tbChannelChangeDelay);
            panel2.Controls.Add(lblChannelChangeDelay);
            panel2.Controls.Add(btnSpecSmooth);
            panel2.Controls.Add(btnSpecAvgCnt);
            panel2.Controls.Add(lblSpecAvgCnt);
            panel2.Controls.Add(tbSpecSmooth);
            panel2.Controls.Add(tbSpecAvgCnt);
            panel2.Controls.Add(lblSpecSmooth);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // btnChannelChangeDelay
            // 
            btnChannelChangeDelay.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnChannelChangeDelay, "btnChannelChangeDelay");
            btnChannelChangeDelay.Name = "btnChannelChangeDelay";
            btnChannelChangeDelay.UseVisualStyleBackColor = true;
            btnChannelChangeDelay.Click += BtnChannelChangeDelay_Click;
            // 
            // tbChannelChangeDelay
            // 
            tbChannelChangeDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbChannelChangeDelay, "tbChannelChangeDelay");
            tbChannelChangeDelay.Name = "tbChannelChangeDelay";
            tbChannelChangeDelay.Placeholder = "---";
            tbChannelChangeDelay.ReadOnly = true;
            tbChannelChangeDelay.TabStop = false;
            // 
            // lblChannelChangeDelay
            // 
            resources.ApplyResources(lblChannelChangeDelay, "lblChannelChangeDelay");
            lblChannelChangeDelay.Name = "lblChannelChangeDelay";
            // 
            // btnSpecSmooth
            // 
            btnSpecSmooth.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnSpecSmooth, "btnSpecSmooth");
            btnSpecSmooth.Name = "btnSpecSmooth";
            btnSpecSmooth.UseVisualStyleBackColor = true;
            btnSpecSmooth.Click += BtnSpecSmooth_Click;
            // 
            // btnSpecAvgCnt
            // 
            btnSpecAvgCnt.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnSpecAvgCnt, "btnSpecAvgCnt");
            btnSpecAvgCnt.Name = "btnSpecAvgCnt";
            btnSpecAvgCnt.UseVisualStyleBackColor = true;
            btnSpecAvgCnt.Click += BtnSpecAvgCnt_Click;
            // 
            // lblSpecAvgCnt
            // 
            resources.ApplyResources(lblSpecAvgCnt, "lblSpecAvgCnt");
            lblSpecAvgCnt.Name = "lblSpecAvgCnt";
            // 
            // tbSpecSmooth
            // 
            tbSpecSmooth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbSpecSmooth, "tbSpecSmooth");
            tbSpecSmooth.Name = "tbSpecSmooth";
            tbSpecSmooth.Placeholder = "---";
            tbSpecSmooth.ReadOnly = true;
            tbSpecSmooth.TabStop = false;
            // 
            // tbSpecAvgCnt
            // 
            tbSpecAvgCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbSpecAvgCnt, "tbSpecAvgCnt");
            tbSpecAvgCnt.Name = "tbSpecAvgCnt";
            tbSpecAvgCnt.Placeholder = "---";
            tbSpecAvgCnt.ReadOnly = true;
            tbSpecAvgCnt.TabStop = false;
            // 
            // lblSpecSmooth
            // 
            resources.ApplyResources(lblSpecSmooth, "lblSpecSmooth");
            lblSpecSmooth.Name = "lblSpecSmooth";
            // 
            // panelOutput
            // 
            panelOutput.BackgroundImage = Properties.Resources.outback_disabled;
            panelOutput.Controls.Add(pRelayLogic);
            panelOutput.Controls.Add(btnAnalogOut);
            panelOutput.Controls.Add(lblAnalogOut);
            panelOutput.Controls.Add(tbAnalogOut);
            panelOutput.Controls.Add(pRelayExtended);
            resources.ApplyResources(panelOutput, "panelOutput");
            panelOutput.Name = "panelOutput";
            // 
            // btnAnalogOut
            // 
            btnAnalogOut.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnAnalogOut, "btnAnalogOut");
            btnAnalogOut.Name = "btnAnalogOut";
            btnAnalogOut.UseVisualStyleBackColor = true;
            btnAnalogOut.Click += BtnAnalogOut_Click;
            // 
            // lblAnalogOut
            // 
            resources.ApplyResources(lblAnalogOut, "lblAnalogOut");
            lblAnalogOut.Name = "lblAnalogOut";
            // 
            // tbAnalogOut
            // 
            tbAnalogOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbAnalogOut, "tbAnalogOut");
            tbAnalogOut.Name = "tbAnalogOut";
            tbAnalogOut.Placeholder = "---";
            tbAnalogOut.ReadOnly = true;
            tbAnalogOut.TabStop = false;
            // 
            // pRelayLogic
            // 
            pRelayLogic.Controls.Add(pbLogicalRelay2);
            pRelayLogic.Controls.Add(pbLogicalRelay1);
            pRelayLogic.Controls.Add(pbLogicalRelay3);
            pRelayLogic.Controls.Add(pbLogicalRelay4);
            resources.ApplyResources(pRelayLogic, "pRelayLogic");
            pRelayLogic.Name = "pRelayLogic";
            // 
            // pbLogicalRelay2
            // 
            resources.ApplyResources(pbLogicalRelay2, "pbLogicalRelay2");
            pbLogicalRelay2.ButtonTag = "2";
            pbLogicalRelay2.DisabledImage = Properties.Resources.schreiben_disabled;
            pbLogicalRelay2.Image = Properties.Resources.schreiben;
            pbLogicalRelay2.Name = "pbLogicalRelay2";
            pbLogicalRelay2.PictureButtonClick += LogicalRelay_Click;
            // 
            // pbLogicalRelay1
            // 
            resources.ApplyResources(pbLogicalRelay1, "pbLogicalRelay1");
            pbLogicalRelay1.ButtonTag = "1";
            pbLogicalRelay1.DisabledImage = Properties.Resources.schreiben_disabled;
            pbLogicalRelay1.Image = Properties.Resources.schreiben;
            pbLogicalRelay1.Name = "pbLogicalRelay1";
            pbLogicalRelay1.PictureButtonClick += LogicalRelay_Click;
            // 
            // pbLogicalRelay3
            // 
            resources.ApplyResources(pbLogicalRelay3, "pbLogicalRelay3");
            pbLogicalRelay3.ButtonTag = "3";
            pbLogicalRelay3.DisabledImage = Properties.Resources.schreiben_disabled;
            pbLogicalRelay3.Image = Properties.Resources.schreiben;
            pbLogicalRelay3.Name = "pbLogicalRelay3";
            pbLogicalRelay3.PictureButtonClick += LogicalRelay_Click;
            // 
            // pbLogicalRelay4
            // 
            resources.ApplyResources(pbLogicalRelay4, "pbLogicalRelay4");
            pbLogicalRelay4.ButtonTag = "4";
            pbLogicalRelay4.DisabledImage = Properties.Resources.schreiben_disabled;
            pbLogicalRelay4.Image = Properties.Resources.schreiben;
            pbLogicalRelay4.Name = "pbLogicalRelay4";
            pbLogicalRelay4.PictureButtonClick += LogicalRelay_Click;
            // 
            // pRelayExtended
            // 
            pRelayExtended.Controls.Add(lblRelayTargetsK3);
            pRelayExtended.Controls.Add(clrRelayK3);
            pRelayExtended.Controls.Add(BtnRelay3Change);
            pRelayExtended.Controls.Add(clrRelayK4);
            pRelayExtended.Controls.Add(BtnRelay4Change);
            pRelayExtended.Controls.Add(lblRelayTargetsK4);
            resources.ApplyResources(pRelayExtended, "pRelayExtended");
            pRelayExtended.Name = "pRelayExtended";
            // 
            // lblRelayTargetsK3
            // 
            resources.ApplyResources(lblRelayTargetsK3, "lblRelayTargetsK3");
            lblRelayTargetsK3.Name = "lblRelayTargetsK3";
            // 
            // clrRelayK3
            // 
            clrRelayK3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrRelayK3.EnableClick = false;
            clrRelayK3.Length = 4;
            resources.ApplyResources(clrRelayK3, "clrRelayK3");
            clrRelayK3.Name = "clrRelayK3";
            // 
            // BtnRelay3Change
            // 
            BtnRelay3Change.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(BtnRelay3Change, "BtnRelay3Change");
            BtnRelay3Change.Name = "BtnRelay3Change";
            BtnRelay3Change.UseVisualStyleBackColor = true;
            BtnRelay3Change.Click += BtnRelay3Change_Click;
            // 
            // clrRelayK4
            // 
            clrRelayK4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrRelayK4.EnableClick = false;
            clrRelayK4.Length = 4;
            resources.ApplyResources(clrRelayK4, "clrRelayK4");
            clrRelayK4.Name = "clrRelayK4";
            // 
            // BtnRelay4Change
            // 
            BtnRelay4Change.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(BtnRelay4Change, "BtnRelay4Change");
            BtnRelay4Change.Name = "BtnRelay4Change";
            BtnRelay4Change.UseVisualStyleBackColor = true;
            BtnRelay4Change.Click += BtnRelay4Change_Click;
            // 
            // lblRelayTargetsK4
            // 
            resources.ApplyResources(lblRelayTargetsK4, "lblRelayTargetsK4");
            lblRelayTargetsK4.Name = "lblRelayTargetsK4";
            // 
            // panelLogging
            // 
            panelLogging.BackgroundImage = Properties.Resources.logback_disabled;
            panelLogging.Controls.Add(btnDateTime);
            panelLogging.Controls.Add(tbDate);
            panelLogging.Controls.Add(lblDate);
            panelLogging.Controls.Add(lblLogInterval);
            panelLogging.Controls.Add(tbLogInterval);
            panelLogging.Controls.Add(btnLogMod);
            panelLogging.Controls.Add(lblLogMode);
            panelLogging.Controls.Add(tbLogMode);
            resources.ApplyResources(panelLogging, "panelLogging");
            panelLogging.Name = "panelLogging";
            // 
            // btnDateTime
            // 
            btnDateTime.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnDateTime, "btnDateTime");
            btnDateTime.Name = "btnDateTime";
            btnDateTime.UseVisualStyleBackColor = true;
            // 
            // tbDate
            // 
            tbDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbDate, "tbDate");
            tbDate.Name = "tbDate";
            tbDate.Placeholder = "---";
            tbDate.ReadOnly = true;
            tbDate.TabStop = false;
            // 
            // lblDate
            // 
            resources.ApplyResources(lblDate, "lblDate");
            lblDate.Name = "lblDate";
            // 
            // lblLogInterval
            // 
            resources.ApplyResources(lblLogInterval, "lblLogInterval");
            lblLogInterval.Name = "lblLogInterval";
            // 
            // tbLogInterval
            // 
            tbLogInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbLogInterval, "tbLogInterval");
            tbLogInterval.Name = "tbLogInterval";
            tbLogInterval.Placeholder = "---";
            tbLogInterval.ReadOnly = true;
            tbLogInterval.TabStop = false;
            // 
            // btnLogMod
            // 
            btnLogMod.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnLogMod, "btnLogMod");
            btnLogMod.Name = "btnLogMod";
            btnLogMod.UseVisualStyleBackColor = true;
            btnLogMod.Click += BtnLogConf_Click;
            // 
            // lblLogMode
            // 
            resources.ApplyResources(lblLogMode, "lblLogMode");
            lblLogMode.Name = "lblLogMode";
            // 
            // tbLogMode
            // 
            tbLogMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbLogMode, "tbLogMode");
            tbLogMode.Name = "tbLogMode";
            tbLogMode.Placeholder = "---";
            tbLogMode.ReadOnly = true;
            tbLogMode.TabStop = false;
            // 
            // panel5
            // 
            panel5.Controls.Add(btnModbusId);
            panel5.Controls.Add(lblModbusId);
            panel5.Controls.Add(tbModbusID);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // btnModbusId
            // 
            btnModbusId.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnModbusId, "btnModbusId");
            btnModbusId.Name = "btnModbusId";
            btnModbusId.UseVisualStyleBackColor = true;
            btnModbusId.Click += BtnModbusId_Click;
            // 
            // lblModbusId
            // 
            resources.ApplyResources(lblModbusId, "lblModbusId");
            lblModbusId.Name = "lblModbusId";
            // 
            // tbModbusID
            // 
            tbModbusID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(tbModbusID, "tbModbusID");
            tbModbusID.Name = "tbModbusID";
            tbModbusID.Placeholder = "---";
            tbModbusID.ReadOnly = true;
            tbModbusID.TabStop = false;
            // 
            // panel6
            // 
            tableLayoutPanel2.SetColumnSpan(panel6, 2);
            panel6.Controls.Add(cbFotemps);
            panel6.Controls.Add(btnReloadGeneral);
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
            // btnReloadGeneral
            // 
            btnReloadGeneral.BackgroundImage = Properties.Resources.aktualisierung_small;
            resources.ApplyResources(btnReloadGeneral, "btnReloadGeneral");
            btnReloadGeneral.Name = "btnReloadGeneral";
            btnReloadGeneral.UseVisualStyleBackColor = true;
            btnReloadGeneral.Click += BtnReloadGeneral_Click;
            // 
            // lblFotemps
            // 
            resources.ApplyResources(lblFotemps, "lblFotemps");
            lblFotemps.Name = "lblFotemps";
            // 
            // panel7
            // 
            panel7.Controls.Add(cbChannelSync);
            panel7.Controls.Add(btnReloadChannelParams);
            panel7.Controls.Add(btnChannelsEnable);
            panel7.Controls.Add(clrChannelEnabled);
            panel7.Controls.Add(lblChannels);
            resources.ApplyResources(panel7, "panel7");
            panel7.Name = "panel7";
            // 
            // cbChannelSync
            // 
            resources.ApplyResources(cbChannelSync, "cbChannelSync");
            cbChannelSync.BackgroundImage = Properties.Resources.unlink_medium;
            cbChannelSync.FlatAppearance.BorderSize = 0;
            cbChannelSync.Name = "cbChannelSync";
            cbChannelSync.UseVisualStyleBackColor = true;
            cbChannelSync.CheckedChanged += CbChannelSync_CheckedChanged;
            // 
            // btnReloadChannelParams
            // 
            btnReloadChannelParams.BackgroundImage = Properties.Resources.aktualisierung_small;
            resources.ApplyResources(btnReloadChannelParams, "btnReloadChannelParams");
            btnReloadChannelParams.Name = "btnReloadChannelParams";
            btnReloadChannelParams.UseVisualStyleBackColor = true;
            btnReloadChannelParams.Click += BtnReloadChannelParams_Click;
            // 
            // btnChannelsEnable
            // 
            btnChannelsEnable.BackgroundImage = Properties.Resources.schreiben;
            resources.ApplyResources(btnChannelsEnable, "btnChannelsEnable");
            btnChannelsEnable.Name = "btnChannelsEnable";
            btnChannelsEnable.UseVisualStyleBackColor = true;
            btnChannelsEnable.Click += BtnChannelsEnable_Click;
            // 
            // clrChannelEnabled
            // 
            clrChannelEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrChannelEnabled.EnableClick = false;
            clrChannelEnabled.Length = 4;
            resources.ApplyResources(clrChannelEnabled, "clrChannelEnabled");
            clrChannelEnabled.Name = "clrChannelEnabled";
            // 
            // lblChannels
            // 
            resources.ApplyResources(lblChannels, "lblChannels");
            lblChannels.Name = "lblChannels";
            // 
            // FormBindingChannelList
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBindingChannelList";
            FormClosing += FormChannelParams_FormClosing;
            Load += FormBindingChannelList_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            panelSystem.ResumeLayout(false);
            panelSystem.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panelOutput.ResumeLayout(false);
            panelOutput.PerformLayout();
            pRelayLogic.ResumeLayout(false);
            pRelayExtended.ResumeLayout(false);
            panelLogging.ResumeLayout(false);
            panelLogging.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelSystem;
        private System.Windows.Forms.TextBox tbFWLibRel;
        private System.Windows.Forms.Label lblFWLibRel;
        private System.Windows.Forms.TextBox tbFWRelease;
        private System.Windows.Forms.Label lblFWRelease;
        private System.Windows.Forms.TextBox tbSerialNum;
        private System.Windows.Forms.Label lblSerialNum;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnChannelChangeDelay;
        private Controls.ReactTextBox tbChannelChangeDelay;
        private System.Windows.Forms.Label lblChannelChangeDelay;
        private System.Windows.Forms.Button btnSpecSmooth;
        private System.Windows.Forms.Button btnSpecAvgCnt;
        private System.Windows.Forms.Label lblSpecAvgCnt;
        private Controls.ReactTextBox tbSpecSmooth;
        private Controls.ReactTextBox tbSpecAvgCnt;
        private System.Windows.Forms.Label lblSpecSmooth;
        private System.Windows.Forms.Panel panelOutput;
        private System.Windows.Forms.Button BtnRelay4Change;
        private System.Windows.Forms.Label lblRelayTargetsK4;
        private System.Windows.Forms.Button BtnRelay3Change;
        private System.Windows.Forms.Label lblRelayTargetsK3;
        private System.Windows.Forms.Button btnAnalogOut;
        private System.Windows.Forms.Label lblAnalogOut;
        private Controls.ReactTextBox tbAnalogOut;
        private System.Windows.Forms.Panel panelLogging;
        private System.Windows.Forms.Label lblLogInterval;
        private Controls.ReactTextBox tbLogInterval;
        private System.Windows.Forms.Button btnLogMod;
        private System.Windows.Forms.Label lblLogMode;
        private Controls.ReactTextBox tbLogMode;
        private System.Windows.Forms.Button btnDateTime;
        private Controls.ReactTextBox tbDate;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnChannelsEnable;
        private System.Windows.Forms.Label lblChannels;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox cbFotemps;
        private System.Windows.Forms.Label lblFotemps;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnReloadChannelParams;
        private System.Windows.Forms.Button btnReloadGeneral;
        private Controls.ChannelLedRow clrRelayK4;
        private Controls.ChannelLedRow clrRelayK3;
        private Controls.ChannelLedRow clrChannelEnabled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Button btnModbusId;
        private System.Windows.Forms.Label lblModbusId;
        private Controls.ReactTextBox tbModbusID;
        private System.Windows.Forms.CheckBox cbChannelSync;
        private System.Windows.Forms.Panel pRelayExtended;
        private System.Windows.Forms.Panel pRelayLogic;
        private Belsator.Views.Controls.UCPictureButton pbLogicalRelay4;
        private Belsator.Views.Controls.UCPictureButton pbLogicalRelay3;
        private Belsator.Views.Controls.UCPictureButton pbLogicalRelay2;
        private Belsator.Views.Controls.UCPictureButton pbLogicalRelay1;
    }
}
