namespace Belsator.Assistent2.Views
{
    partial class FormConfig
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.btnOk = new System.Windows.Forms.Button();
            this.nudRepeatDelay = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nudRepeatCntErr = new System.Windows.Forms.NumericUpDown();
            this.lblRepeatCntErr = new System.Windows.Forms.Label();
            this.lblBusAddrMax = new System.Windows.Forms.Label();
            this.nudMaxAsciiAddr = new System.Windows.Forms.NumericUpDown();
            this.btnStandard = new System.Windows.Forms.Button();
            this.lblSysDir = new System.Windows.Forms.Label();
            this.tbSysDir = new System.Windows.Forms.TextBox();
            this.btnSysDir = new System.Windows.Forms.Button();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.clbProfiles = new System.Windows.Forms.CheckedListBox();
            this.cbAutoReload = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rbTab = new System.Windows.Forms.RadioButton();
            this.cbAskBeforeClose = new System.Windows.Forms.CheckBox();
            this.cbLogAutoClear = new System.Windows.Forms.CheckBox();
            this.rbKomma = new System.Windows.Forms.RadioButton();
            this.rbSemi = new System.Windows.Forms.RadioButton();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.lblLogDir = new System.Windows.Forms.Label();
            this.tbLogDir = new System.Windows.Forms.TextBox();
            this.btnLogDir = new System.Windows.Forms.Button();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.nudMinModbusAddr = new System.Windows.Forms.NumericUpDown();
            this.cgbAsciiBusEnable = new Belsator.Controls.CheckGroupBox();
            this.lblBusAddrMin = new System.Windows.Forms.Label();
            this.nudMinAsciiAddr = new System.Windows.Forms.NumericUpDown();
            this.cbAutoSearch = new System.Windows.Forms.ComboBox();
            this.lblAutoSearch = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudMaxModbusAddr = new System.Windows.Forms.NumericUpDown();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatCntErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinModbusAddr)).BeginInit();
            this.cgbAsciiBusEnable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinAsciiAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxModbusAddr)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // nudRepeatDelay
            // 
            resources.ApplyResources(this.nudRepeatDelay, "nudRepeatDelay");
            this.nudRepeatDelay.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudRepeatDelay.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudRepeatDelay.Name = "nudRepeatDelay";
            this.nudRepeatDelay.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudRepeatCntErr
            // 
            resources.ApplyResources(this.nudRepeatCntErr, "nudRepeatCntErr");
            this.nudRepeatCntErr.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudRepeatCntErr.Name = "nudRepeatCntErr";
            this.nudRepeatCntErr.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // lblRepeatCntErr
            // 
            resources.ApplyResources(this.lblRepeatCntErr, "lblRepeatCntErr");
            this.lblRepeatCntErr.Name = "lblRepeatCntErr";
            // 
            // lblBusAddrMax
            // 
            resources.ApplyResources(this.lblBusAddrMax, "lblBusAddrMax");
            this.lblBusAddrMax.Name = "lblBusAddrMax";
            // 
            // nudMaxAsciiAddr
            // 
            resources.ApplyResources(this.nudMaxAsciiAddr, "nudMaxAsciiAddr");
            this.nudMaxAsciiAddr.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudMaxAsciiAddr.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxAsciiAddr.Name = "nudMaxAsciiAddr";
            this.nudMaxAsciiAddr.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // btnStandard
            // 
            resources.ApplyResources(this.btnStandard, "btnStandard");
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.UseVisualStyleBackColor = true;
            this.btnStandard.Click += new System.EventHandler(this.BtnStandard_Click);
            // 
            // lblSysDir
            // 
            resources.ApplyResources(this.lblSysDir, "lblSysDir");
            this.lblSysDir.Name = "lblSysDir";
            // 
            // tbSysDir
            // 
            resources.ApplyResources(this.tbSysDir, "tbSysDir");
            this.tbSysDir.Name = "tbSysDir";
            this.tbSysDir.ReadOnly = true;
            // 
            // btnSysDir
            // 
            resources.ApplyResources(this.btnSysDir, "btnSysDir");
            this.btnSysDir.Name = "btnSysDir";
            this.btnSysDir.UseVisualStyleBackColor = true;
            this.btnSysDir.Click += new System.EventHandler(this.BtnSysDir_Click);
            // 
            // btnDeleteProfile
            // 
            resources.ApplyResources(this.btnDeleteProfile, "btnDeleteProfile");
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.UseVisualStyleBackColor = true;
            this.btnDeleteProfile.Click += new System.EventHandler(this.BtnDeleteProfile_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // clbProfiles
            // 
            resources.ApplyResources(this.clbProfiles, "clbProfiles");
            this.clbProfiles.FormattingEnabled = true;
            this.clbProfiles.Name = "clbProfiles";
            // 
            // cbAutoReload
            // 
            resources.ApplyResources(this.cbAutoReload, "cbAutoReload");
            this.cbAutoReload.Name = "cbAutoReload";
            this.cbAutoReload.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.rbTab);
            this.tabPage1.Controls.Add(this.cbAskBeforeClose);
            this.tabPage1.Controls.Add(this.cbLogAutoClear);
            this.tabPage1.Controls.Add(this.rbKomma);
            this.tabPage1.Controls.Add(this.rbSemi);
            this.tabPage1.Controls.Add(this.cbLanguage);
            this.tabPage1.Controls.Add(this.lblSeperator);
            this.tabPage1.Controls.Add(this.lblLogDir);
            this.tabPage1.Controls.Add(this.tbLogDir);
            this.tabPage1.Controls.Add(this.btnLogDir);
            this.tabPage1.Controls.Add(this.lblLanguage);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // rbTab
            // 
            resources.ApplyResources(this.rbTab, "rbTab");
            this.rbTab.Name = "rbTab";
            this.rbTab.TabStop = true;
            this.rbTab.Tag = "t";
            this.rbTab.UseVisualStyleBackColor = true;
            this.rbTab.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
            // 
            // cbAskBeforeClose
            // 
            resources.ApplyResources(this.cbAskBeforeClose, "cbAskBeforeClose");
            this.cbAskBeforeClose.Name = "cbAskBeforeClose";
            this.cbAskBeforeClose.UseVisualStyleBackColor = true;
            // 
            // cbLogAutoClear
            // 
            resources.ApplyResources(this.cbLogAutoClear, "cbLogAutoClear");
            this.cbLogAutoClear.Name = "cbLogAutoClear";
            this.cbLogAutoClear.UseVisualStyleBackColor = true;
            // 
            // rbKomma
            // 
            resources.ApplyResources(this.rbKomma, "rbKomma");
            this.rbKomma.Name = "rbKomma";
            this.rbKomma.TabStop = true;
            this.rbKomma.Tag = ",";
            this.rbKomma.UseVisualStyleBackColor = true;
            this.rbKomma.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
            // 
            // rbSemi
            // 
            resources.ApplyResources(this.rbSemi, "rbSemi");
            this.rbSemi.Name = "rbSemi";
            this.rbSemi.TabStop = true;
            this.rbSemi.Tag = ";";
            this.rbSemi.UseVisualStyleBackColor = true;
            this.rbSemi.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
            // 
            // cbLanguage
            // 
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1")});
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.CbLanguage_SelectedIndexChanged);
            // 
            // lblSeperator
            // 
            resources.ApplyResources(this.lblSeperator, "lblSeperator");
            this.lblSeperator.Name = "lblSeperator";
            // 
            // lblLogDir
            // 
            resources.ApplyResources(this.lblLogDir, "lblLogDir");
            this.lblLogDir.Name = "lblLogDir";
            // 
            // tbLogDir
            // 
            resources.ApplyResources(this.tbLogDir, "tbLogDir");
            this.tbLogDir.Name = "tbLogDir";
            this.tbLogDir.ReadOnly = true;
            // 
            // btnLogDir
            // 
            resources.ApplyResources(this.btnLogDir, "btnLogDir");
            this.btnLogDir.Name = "btnLogDir";
            this.btnLogDir.UseVisualStyleBackColor = true;
            this.btnLogDir.Click += new System.EventHandler(this.BtnLogDir_Click);
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.lblSysDir);
            this.tabPage2.Controls.Add(this.tbSysDir);
            this.tabPage2.Controls.Add(this.cbAutoReload);
            this.tabPage2.Controls.Add(this.btnSysDir);
            this.tabPage2.Controls.Add(this.clbProfiles);
            this.tabPage2.Controls.Add(this.btnDeleteProfile);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.nudMinModbusAddr);
            this.tabPage3.Controls.Add(this.cgbAsciiBusEnable);
            this.tabPage3.Controls.Add(this.cbAutoSearch);
            this.tabPage3.Controls.Add(this.lblAutoSearch);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.nudMaxModbusAddr);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudMinModbusAddr
            // 
            resources.ApplyResources(this.nudMinModbusAddr, "nudMinModbusAddr");
            this.nudMinModbusAddr.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
            this.nudMinModbusAddr.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMinModbusAddr.Name = "nudMinModbusAddr";
            this.nudMinModbusAddr.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cgbAsciiBusEnable
            // 
            resources.ApplyResources(this.cgbAsciiBusEnable, "cgbAsciiBusEnable");
            this.cgbAsciiBusEnable.Controls.Add(this.lblBusAddrMin);
            this.cgbAsciiBusEnable.Controls.Add(this.nudMinAsciiAddr);
            this.cgbAsciiBusEnable.Controls.Add(this.lblBusAddrMax);
            this.cgbAsciiBusEnable.Controls.Add(this.nudMaxAsciiAddr);
            this.cgbAsciiBusEnable.Name = "cgbAsciiBusEnable";
            this.cgbAsciiBusEnable.TabStop = false;
            // 
            // lblBusAddrMin
            // 
            resources.ApplyResources(this.lblBusAddrMin, "lblBusAddrMin");
            this.lblBusAddrMin.Name = "lblBusAddrMin";
            // 
            // nudMinAsciiAddr
            // 
            resources.ApplyResources(this.nudMinAsciiAddr, "nudMinAsciiAddr");
            this.nudMinAsciiAddr.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
            this.nudMinAsciiAddr.Name = "nudMinAsciiAddr";
            // 
            // cbAutoSearch
            // 
            resources.ApplyResources(this.cbAutoSearch, "cbAutoSearch");
            this.cbAutoSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoSearch.FormattingEnabled = true;
            this.cbAutoSearch.Name = "cbAutoSearch";
            this.cbAutoSearch.SelectedIndexChanged += new System.EventHandler(this.CbAutoSearch_SelectedIndexChanged);
            // 
            // lblAutoSearch
            // 
            resources.ApplyResources(this.lblAutoSearch, "lblAutoSearch");
            this.lblAutoSearch.Name = "lblAutoSearch";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nudMaxModbusAddr
            // 
            resources.ApplyResources(this.nudMaxModbusAddr, "nudMaxModbusAddr");
            this.nudMaxModbusAddr.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudMaxModbusAddr.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudMaxModbusAddr.Name = "nudMaxModbusAddr";
            this.nudMaxModbusAddr.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.nudRepeatDelay);
            this.tabPage4.Controls.Add(this.lblRepeatCntErr);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.nudRepeatCntErr);
            this.tabPage4.Controls.Add(this.numericUpDown1);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnStandard);
            this.panel1.Name = "panel1";
            // 
            // FormConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
            this.Load += new System.EventHandler(this.FormConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatCntErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinModbusAddr)).EndInit();
            this.cgbAsciiBusEnable.ResumeLayout(false);
            this.cgbAsciiBusEnable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinAsciiAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxModbusAddr)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.NumericUpDown nudRepeatDelay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudRepeatCntErr;
        private System.Windows.Forms.Label lblRepeatCntErr;
        private System.Windows.Forms.Label lblBusAddrMax;
        private System.Windows.Forms.NumericUpDown nudMaxAsciiAddr;
        private System.Windows.Forms.Button btnStandard;
        private System.Windows.Forms.Button btnDeleteProfile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox clbProfiles;
        private System.Windows.Forms.CheckBox cbAutoReload;
        private System.Windows.Forms.Label lblSysDir;
        private System.Windows.Forms.TextBox tbSysDir;
        private System.Windows.Forms.Button btnSysDir;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RadioButton rbTab;
        private System.Windows.Forms.CheckBox cbAskBeforeClose;
        private System.Windows.Forms.CheckBox cbLogAutoClear;
        private System.Windows.Forms.RadioButton rbKomma;
        private System.Windows.Forms.RadioButton rbSemi;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.Label lblLogDir;
        private System.Windows.Forms.TextBox tbLogDir;
        private System.Windows.Forms.Button btnLogDir;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudMaxModbusAddr;
        private System.Windows.Forms.ComboBox cbAutoSearch;
        private System.Windows.Forms.Label lblAutoSearch;
        private Belsator.Controls.CheckGroupBox cgbAsciiBusEnable;
        private System.Windows.Forms.Label lblBusAddrMin;
        private System.Windows.Forms.NumericUpDown nudMinAsciiAddr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudMinModbusAddr;
    }
}
