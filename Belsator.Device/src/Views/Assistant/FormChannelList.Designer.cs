using Belsator.Utilities;

namespace Belsator.Device.Views.Assistant
{
    partial class FormChannelList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChannelList));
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
            clrRelayK3 = new Controls.ChannelLedRow();
            clrRelayK4 = new Controls.ChannelLedRow();
            btnAnalogOut = new System.Windows.Forms.Button();
            lblAnalogOut = new System.Windows.Forms.Label();
            tbAnalogOut = new Controls.ReactTextBox();
            BtnRelay4Change = new System.Windows.Forms.Button();
            lblRelay_04_Function = new System.Windows.Forms.Label();
            BtnRelay3Change = new System.Windows.Forms.Button();
            lblRelay_03_Function = new System.Windows.Forms.Label();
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
            clrChannelEnabled = new Controls.ChannelLedRow();
            btnChannelsEnable = new System.Windows.Forms.Button();
            lblChannels = new System.Windows.Forms.Label();
            panel6 = new System.Windows.Forms.Panel();
            cbFotemps = new System.Windows.Forms.ComboBox();
            lblFotemps = new System.Windows.Forms.Label();
            panel7 = new System.Windows.Forms.Panel();
            btnReloadChannelParams = new System.Windows.Forms.Button();
            btnReloadGeneral = new System.Windows.Forms.Button();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelSystem.SuspendLayout();
            panel2.SuspendLayout();
            panelOutput.SuspendLayout();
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
            resources.ApplyResources(panelSystem, "panelSystem");
            panelSystem.BackgroundImage = Properties.Resources.sysback;
            panelSystem.Controls.Add(tbFWLibRel);
            panelSystem.Controls.Add(lblFWLibRel);
            panelSystem.Controls.Add(tbFWRelease);
            panelSystem.Controls.Add(lblFWRelease);
            panelSystem.Controls.Add(tbSerialNum);
            panelSystem.Controls.Add(lblSerialNum);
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
            resources.ApplyResources(tbSerialNum, "tbSerialNum");
            tbSerialNum.HideSelection = false;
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
            resources.ApplyResources(panel2, "panel2");
            panel2.Controls.Add(btnChannelChangeDelay);
            panel2.Controls.Add(tbChannelChangeDelay);
            panel2.Controls.Add(lblChannelChangeDelay);
            panel2.Controls.Add(btnSpecSmooth);
            panel2.Controls.Add(btnSpecAvgCnt);
            panel2.Controls.Add(lblSpecAvgCnt);
            panel2.Controls.Add(tbSpecSmooth);
            panel2.Controls.Add(tbSpecAvgCnt);
            panel2.Controls.Add(lblSpecSmooth);
            panel2.Name = "panel2";
            // 
            // btnChannelChangeDelay
            // 
            resources.ApplyResources(btnChannelChangeDelay, "btnChannelChangeDelay");
            btnChannelChangeDelay.Name = "btnChannelChangeDelay";
            btnChannelChangeDelay.UseVisualStyleBackColor = true;
            btnChannelChangeDelay.Click += BtnChannelChangeDelay_Click;
            // 
            // tbChannelChangeDelay
            // 
            resources.ApplyResources(tbChannelChangeDelay, "tbChannelChangeDelay");
            tbChannelChangeDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbChannelChangeDelay.Name = "tbChannelChangeDelay";
            tbChannelChangeDelay.ReadOnly = true;
            // 
            // lblChannelChangeDelay
            // 
            resources.ApplyResources(lblChannelChangeDelay, "lblChannelChangeDelay");
            lblChannelChangeDelay.Name = "lblChannelChangeDelay";
            // 
            // btnSpecSmooth
            // 
            resources.ApplyResources(btnSpecSmooth, "btnSpecSmooth");
            btnSpecSmooth.Name = "btnSpecSmooth";
            btnSpecSmooth.UseVisualStyleBackColor = true;
            btnSpecSmooth.Click += BtnSpecSmooth_Click;
            // 
            // btnSpecAvgCnt
            // 
            resources.ApplyResources(btnSpecAvgCnt, "btnSpecAvgCnt");
            btnSpecAvgCnt.BackgroundImage = Properties.Resources.schreiben;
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
            resources.ApplyResources(tbSpecSmooth, "tbSpecSmooth");
            tbSpecSmooth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbSpecSmooth.Name = "tbSpecSmooth";
            tbSpecSmooth.ReadOnly = true;
            // 
            // tbSpecAvgCnt
            // 
            resources.ApplyResources(tbSpecAvgCnt, "tbSpecAvgCnt");
            tbSpecAvgCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbSpecAvgCnt.Name = "tbSpecAvgCnt";
            tbSpecAvgCnt.ReadOnly = true;
            // 
            // lblSpecSmooth
            // 
            resources.ApplyResources(lblSpecSmooth, "lblSpecSmooth");
            lblSpecSmooth.Name = "lblSpecSmooth";
            // 
            // panelOutput
            // 
            resources.ApplyResources(panelOutput, "panelOutput");
            panelOutput.BackgroundImage = Properties.Resources.outback_disabled;
            panelOutput.Controls.Add(clrRelayK3);
            panelOutput.Controls.Add(clrRelayK4);
            panelOutput.Controls.Add(btnAnalogOut);
            panelOutput.Controls.Add(lblAnalogOut);
            panelOutput.Controls.Add(tbAnalogOut);
            panelOutput.Controls.Add(BtnRelay4Change);
            panelOutput.Controls.Add(lblRelay_04_Function);
            panelOutput.Controls.Add(BtnRelay3Change);
            panelOutput.Controls.Add(lblRelay_03_Function);
            panelOutput.Name = "panelOutput";
            // 
            // clrRelayK3
            // 
            resources.ApplyResources(clrRelayK3, "clrRelayK3");
            clrRelayK3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrRelayK3.Length = 4;
            clrRelayK3.Name = "clrRelayK3";
            // 
            // clrRelayK4
            // 
            resources.ApplyResources(clrRelayK4, "clrRelayK4");
            clrRelayK4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrRelayK4.Length = 4;
            clrRelayK4.Name = "clrRelayK4";
            // 
            // btnAnalogOut
            // 
            resources.ApplyResources(btnAnalogOut, "btnAnalogOut");
            btnAnalogOut.BackgroundImage = Properties.Resources.schreiben;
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
            resources.ApplyResources(tbAnalogOut, "tbAnalogOut");
            tbAnalogOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbAnalogOut.Name = "tbAnalogOut";
            tbAnalogOut.ReadOnly = true;
            // 
            // BtnRelay4Change
            // 
            resources.ApplyResources(BtnRelay4Change, "BtnRelay4Change");
            BtnRelay4Change.Name = "BtnRelay4Change";
            BtnRelay4Change.UseVisualStyleBackColor = true;
            BtnRelay4Change.Click += BtnRelay4Change_Click;
            // 
            // lblRelay_04_Function
            // 
            resources.ApplyResources(lblRelay_04_Function, "label2");
            lblRelay_04_Function.Name = "label2";
            // 
            // BtnRelay3Change
            // 
            resources.ApplyResources(BtnRelay3Change, "BtnRelay3Change");
            BtnRelay3Change.Name = "BtnRelay3Change";
            BtnRelay3Change.UseVisualStyleBackColor = true;
            BtnRelay3Change.Click += BtnRelay3Change_Click;
            // 
            // lblRelay_03_Function
            // 
            resources.ApplyResources(lblRelay_03_Function, "label3");
            lblRelay_03_Function.Name = "label3";
            // 
            // panelLogging
            // 
            resources.ApplyResources(panelLogging, "panelLogging");
            panelLogging.BackgroundImage = Properties.Resources.logback_disabled;
            panelLogging.Controls.Add(btnDateTime);
            panelLogging.Controls.Add(tbDate);
            panelLogging.Controls.Add(lblDate);
            panelLogging.Controls.Add(lblLogInterval);
            panelLogging.Controls.Add(tbLogInterval);
            panelLogging.Controls.Add(btnLogMod);
            panelLogging.Controls.Add(lblLogMode);
            panelLogging.Controls.Add(tbLogMode);
            panelLogging.Name = "panelLogging";
            // 
            // btnDateTime
            // 
            resources.ApplyResources(btnDateTime, "btnDateTime");
            btnDateTime.BackgroundImage = Properties.Resources.schreiben;
            btnDateTime.Name = "btnDateTime";
            btnDateTime.UseVisualStyleBackColor = true;
            btnDateTime.Click += BtnDateTime_Click;
            // 
            // tbDate
            // 
            resources.ApplyResources(tbDate, "tbDate");
            tbDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbDate.Name = "tbDate";
            tbDate.ReadOnly = true;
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
            resources.ApplyResources(tbLogInterval, "tbLogInterval");
            tbLogInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbLogInterval.Name = "tbLogInterval";
            tbLogInterval.ReadOnly = true;
            // 
            // btnLogMod
            // 
            resources.ApplyResources(btnLogMod, "btnLogMod");
            btnLogMod.BackgroundImage = Properties.Resources.schreiben;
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
            resources.ApplyResources(tbLogMode, "tbLogMode");
            tbLogMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbLogMode.Name = "tbLogMode";
            tbLogMode.ReadOnly = true;
            // 
            // panel5
            // 
            resources.ApplyResources(panel5, "panel5");
            panel5.Controls.Add(clrChannelEnabled);
            panel5.Controls.Add(btnChannelsEnable);
            panel5.Controls.Add(lblChannels);
            panel5.Name = "panel5";
            // 
            // clrChannelEnabled
            // 
            resources.ApplyResources(clrChannelEnabled, "clrChannelEnabled");
            clrChannelEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            clrChannelEnabled.Length = 4;
            clrChannelEnabled.Name = "clrChannelEnabled";
            // 
            // btnChannelsEnable
            // 
            resources.ApplyResources(btnChannelsEnable, "btnChannelsEnable");
            btnChannelsEnable.Name = "btnChannelsEnable";
            btnChannelsEnable.UseVisualStyleBackColor = true;
            btnChannelsEnable.Click += BtnChannelsEnable_Click;
            // 
            // lblChannels
            // 
            resources.ApplyResources(lblChannels, "lblChannels");
            lblChannels.Name = "lblChannels";
            // 
            // panel6
            // 
            resources.ApplyResources(panel6, "panel6");
            tableLayoutPanel2.SetColumnSpan(panel6, 2);
            panel6.Controls.Add(cbFotemps);
            panel6.Controls.Add(lblFotemps);
            panel6.Name = "panel6";
            // 
            // cbFotemps
            // 
            resources.ApplyResources(cbFotemps, "cbFotemps");
            cbFotemps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            resources.ApplyResources(panel7, "panel7");
            panel7.Controls.Add(btnReloadChannelParams);
            panel7.Controls.Add(btnReloadGeneral);
            panel7.Name = "panel7";
            // 
            // btnReloadChannelParams
            // 
            resources.ApplyResources(btnReloadChannelParams, "btnReloadChannelParams");
            btnReloadChannelParams.Image = Properties.Resources.aktualisierung_small;
            btnReloadChannelParams.Name = "btnReloadChannelParams";
            btnReloadChannelParams.UseVisualStyleBackColor = true;
            btnReloadChannelParams.Click += BtnReloadChannelParams_Click;
            // 
            // btnReloadGeneral
            // 
            resources.ApplyResources(btnReloadGeneral, "btnReloadGeneral");
            btnReloadGeneral.Image = Properties.Resources.aktualisierung_small;
            btnReloadGeneral.Name = "btnReloadGeneral";
            btnReloadGeneral.UseVisualStyleBackColor = true;
            btnReloadGeneral.Click += BtnReloadGeneral_Click;
            // 
            // FormChannelList
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormChannelList";
            FormClosing += FormChannelParams_FormClosing;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            panelSystem.ResumeLayout(false);
            panelSystem.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panelOutput.ResumeLayout(false);
            panelOutput.PerformLayout();
            panelLogging.ResumeLayout(false);
            panelLogging.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel7.ResumeLayout(false);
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
        private System.Windows.Forms.Label lblRelay_04_Function;
        private System.Windows.Forms.Button BtnRelay3Change;
        private System.Windows.Forms.Label lblRelay_03_Function;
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
    }
}
