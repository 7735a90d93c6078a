namespace Belsator.Views
{
    partial class FormRelayInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRelayInfo));
            this.lblBusAddrMax = new System.Windows.Forms.Label();
            this.nudMaxAsciiAddr = new System.Windows.Forms.NumericUpDown();
            this.lblBusAddrMin = new System.Windows.Forms.Label();
            this.nudMinAsciiAddr = new System.Windows.Forms.NumericUpDown();
            this.whiteSpace = new System.Windows.Forms.Panel();
            this.msgIcon = new System.Windows.Forms.PictureBox();
            this.content = new System.Windows.Forms.Label();
            this.rtbDetails = new System.Windows.Forms.RichTextBox();
            this.tablePanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnCLose = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.nudRelay = new Belsator.Controls.ReactNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinAsciiAddr)).BeginInit();
            this.whiteSpace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).BeginInit();
            this.tablePanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBusAddrMax
            // 
            resources.ApplyResources(this.lblBusAddrMax, "lblBusAddrMax");
            this.lblBusAddrMax.Name = "lblBusAddrMax";
            // 
            // nudMaxAsciiAddr
            // 
            resources.ApplyResources(this.nudMaxAsciiAddr, "nudMaxAsciiAddr");
            this.nudMaxAsciiAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudMaxAsciiAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxAsciiAddr.Name = "nudMaxAsciiAddr";
            this.nudMaxAsciiAddr.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblBusAddrMin
            // 
            resources.ApplyResources(this.lblBusAddrMin, "lblBusAddrMin");
            this.lblBusAddrMin.Name = "lblBusAddrMin";
            // 
            // nudMinAsciiAddr
            // 
            resources.ApplyResources(this.nudMinAsciiAddr, "nudMinAsciiAddr");
            this.nudMinAsciiAddr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.nudMinAsciiAddr.Name = "nudMinAsciiAddr";
            // 
            // whiteSpace
            // 
            resources.ApplyResources(this.whiteSpace, "whiteSpace");
            this.whiteSpace.BackColor = System.Drawing.Color.White;
            this.whiteSpace.Controls.Add(this.msgIcon);
            this.whiteSpace.Controls.Add(this.content);
            this.whiteSpace.Name = "whiteSpace";
            // 
            // msgIcon
            // 
            resources.ApplyResources(this.msgIcon, "msgIcon");
            this.msgIcon.BackColor = System.Drawing.Color.White;
            this.msgIcon.Image = global::Belsator.Views.Properties.Resources.relay_medium;
            this.msgIcon.Name = "msgIcon";
            this.msgIcon.TabStop = false;
            // 
            // content
            // 
            resources.ApplyResources(this.content, "content");
            this.content.Name = "content";
            // 
            // rtbDetails
            // 
            resources.ApplyResources(this.rtbDetails, "rtbDetails");
            this.rtbDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbDetails.Name = "rtbDetails";
            this.rtbDetails.ReadOnly = true;
            // 
            // tablePanelLayout
            // 
            resources.ApplyResources(this.tablePanelLayout, "tablePanelLayout");
            this.tablePanelLayout.Controls.Add(this.btnCLose, 1, 0);
            this.tablePanelLayout.Controls.Add(this.btnOpen, 0, 0);
            this.tablePanelLayout.Name = "tablePanelLayout";
            // 
            // btnCLose
            // 
            resources.ApplyResources(this.btnCLose, "btnCLose");
            this.btnCLose.BackgroundImage = global::Belsator.Views.Properties.Resources.relay_closed_medium;
            this.btnCLose.Name = "btnCLose";
            this.btnCLose.Click += new System.EventHandler(this.BtnCLose_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.BackgroundImage = global::Belsator.Views.Properties.Resources.relay_medium;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Click += new System.EventHandler(this.BtnOpen_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudRelay
            // 
            resources.ApplyResources(this.nudRelay, "nudRelay");
            this.nudRelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(34)))), ((int)(((byte)(87)))));
            this.nudRelay.BorderColor = System.Drawing.Color.Black;
            this.nudRelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudRelay.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudRelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRelay.Name = "nudRelay";
            this.nudRelay.Placeholder = "---";
            this.nudRelay.ShortValue = null;
            this.nudRelay.Value = null;
            this.nudRelay.ValueChanged += new System.EventHandler(this.NudRelay_ValueChanged);
            // 
            // FormRelayInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudRelay);
            this.Controls.Add(this.whiteSpace);
            this.Controls.Add(this.rtbDetails);
            this.Controls.Add(this.tablePanelLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRelayInfo";
            this.Load += new System.EventHandler(this.FormRelayInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinAsciiAddr)).EndInit();
            this.whiteSpace.ResumeLayout(false);
            this.whiteSpace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).EndInit();
            this.tablePanelLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblBusAddrMax;
        private System.Windows.Forms.NumericUpDown nudMaxAsciiAddr;
        private System.Windows.Forms.Label lblBusAddrMin;
        private System.Windows.Forms.NumericUpDown nudMinAsciiAddr;
        internal System.Windows.Forms.Panel whiteSpace;
        internal System.Windows.Forms.PictureBox msgIcon;
        internal System.Windows.Forms.Label content;
        private System.Windows.Forms.RichTextBox rtbDetails;
        internal System.Windows.Forms.TableLayoutPanel tablePanelLayout;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCLose;
        private Belsator.Controls.ReactNumericUpDown nudRelay;
        private System.Windows.Forms.Label label1;
    }
}
