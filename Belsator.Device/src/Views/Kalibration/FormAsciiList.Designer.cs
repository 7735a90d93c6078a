namespace Belsator.Device.Views.Kalibration
{
    partial class FormAsciiList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnScann;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.StatusStrip statusStripFind;
        private System.Windows.Forms.CheckBox cbBusAddrEnable;
        private System.Windows.Forms.NumericUpDown nudBusAddrMax;
        private System.Windows.Forms.Label lblBusAddrMax;
        private System.Windows.Forms.Button button1;
        private Belsator.Controls.ExtToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelFind;
        private System.Windows.Forms.ColumnHeader colHeadName;
        private System.Windows.Forms.ColumnHeader colHeadSerialNum;
        private System.Windows.Forms.ColumnHeader colHeadCom;
        private System.Windows.Forms.ColumnHeader colHeadAddr;
        private System.Windows.Forms.ColumnHeader colHeadChannels;
        private System.Windows.Forms.ColumnHeader colFWRelease;
        private System.Windows.Forms.ColumnHeader colFWLibRel;
        private System.Windows.Forms.ListView listViewDevs;
        private System.Windows.Forms.ColumnHeader colHardware;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnScann = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusStripFind = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new Belsator.Controls.ExtToolStripProgressBar();
            this.statusLabelFind = new System.Windows.Forms.ToolStripStatusLabel();
            this.cbBusAddrEnable = new System.Windows.Forms.CheckBox();
            this.nudBusAddrMax = new System.Windows.Forms.NumericUpDown();
            this.lblBusAddrMax = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.colHeadName = new System.Windows.Forms.ColumnHeader();
            this.colHeadSerialNum = new System.Windows.Forms.ColumnHeader();
            this.colHeadCom = new System.Windows.Forms.ColumnHeader();
            this.colHeadAddr = new System.Windows.Forms.ColumnHeader();
            this.colHeadChannels = new System.Windows.Forms.ColumnHeader();
            this.colFWRelease = new System.Windows.Forms.ColumnHeader();
            this.colFWLibRel = new System.Windows.Forms.ColumnHeader();
            this.listViewDevs = new System.Windows.Forms.ListView();
            this.colHardware = new System.Windows.Forms.ColumnHeader();
            this.statusStripFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAddrMax)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScann
            // 
            this.btnScann.Location = new System.Drawing.Point(192, 302);
            this.btnScann.Name = "btnScann";
            this.btnScann.Size = new System.Drawing.Size(81, 20);
            this.btnScann.TabIndex = 2;
            this.btnScann.Text = "Scan";
            this.btnScann.UseVisualStyleBackColor = true;
            this.btnScann.Click += new System.EventHandler(this.BtnScann_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(101, 302);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 20);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 20);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // statusStripFind
            // 
            this.statusStripFind.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.statusLabelFind});
            this.statusStripFind.Location = new System.Drawing.Point(0, 332);
            this.statusStripFind.Name = "statusStripFind";
            this.statusStripFind.Size = new System.Drawing.Size(464, 22);
            this.statusStripFind.TabIndex = 8;
            this.statusStripFind.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Step = 1;
            // 
            // statusLabelFind
            // 
            this.statusLabelFind.Name = "statusLabelFind";
            this.statusLabelFind.Size = new System.Drawing.Size(0, 17);
            // 
            // cbBusAddrEnable
            // 
            this.cbBusAddrEnable.AutoSize = true;
            this.cbBusAddrEnable.Location = new System.Drawing.Point(118, 277);
            this.cbBusAddrEnable.Name = "cbBusAddrEnable";
            this.cbBusAddrEnable.Size = new System.Drawing.Size(127, 17);
            this.cbBusAddrEnable.TabIndex = 9;
            this.cbBusAddrEnable.Text = "Bus Address Enabled";
            this.cbBusAddrEnable.UseVisualStyleBackColor = true;
            // 
            // nudBusAddrMax
            // 
            this.nudBusAddrMax.Location = new System.Drawing.Point(374, 276);
            this.nudBusAddrMax.Name = "nudBusAddrMax";
            this.nudBusAddrMax.Size = new System.Drawing.Size(81, 20);
            this.nudBusAddrMax.TabIndex = 10;
            // 
            // lblBusAddrMax
            // 
            this.lblBusAddrMax.AutoSize = true;
            this.lblBusAddrMax.Location = new System.Drawing.Point(251, 278);
            this.lblBusAddrMax.Name = "lblBusAddrMax";
            this.lblBusAddrMax.Size = new System.Drawing.Size(113, 13);
            this.lblBusAddrMax.TabIndex = 11;
            this.lblBusAddrMax.Text = "Maximum Bus Address";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 302);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 20);
            this.button1.TabIndex = 13;
            this.button1.Text = "Select All";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // colHeadName
            // 
            this.colHeadName.Text = "Name";
            this.colHeadName.Width = 100;
            // 
            // colHeadSerialNum
            // 
            this.colHeadSerialNum.Text = "Serial ID";
            this.colHeadSerialNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colHeadSerialNum.Width = 80;
            // 
            // colHeadCom
            // 
            this.colHeadCom.Text = "COM";
            this.colHeadCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colHeadCom.Width = 80;
            // 
            // colHeadAddr
            // 
            this.colHeadAddr.Text = "Adr";
            this.colHeadAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colHeadAddr.Width = 30;
            // 
            // colHeadChannels
            // 
            this.colHeadChannels.Text = "Ch";
            this.colHeadChannels.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colHeadChannels.Width = 30;
            // 
            // colFWRelease
            // 
            this.colFWRelease.Text = "FWRel";
            this.colFWRelease.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colFWLibRel
            // 
            this.colFWLibRel.Text = "FWLib";
            this.colFWLibRel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // listViewDevs
            // 
            this.listViewDevs.CheckBoxes = true;
            this.listViewDevs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeadName,
            this.colHeadSerialNum,
            this.colHeadCom,
            this.colHeadAddr,
            this.colHeadChannels,
            this.colFWRelease,
            this.colFWLibRel,
            this.colHardware});
            this.listViewDevs.FullRowSelect = true;
            this.listViewDevs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDevs.HideSelection = false;
            this.listViewDevs.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listViewDevs.Location = new System.Drawing.Point(10, 10);
            this.listViewDevs.MultiSelect = false;
            this.listViewDevs.Name = "listViewDevs";
            this.listViewDevs.Size = new System.Drawing.Size(445, 257);
            this.listViewDevs.TabIndex = 0;
            this.listViewDevs.UseCompatibleStateImageBehavior = false;
            this.listViewDevs.View = System.Windows.Forms.View.Details;
            // 
            // colHardware
            // 
            this.colHardware.Width = 0;
            // 
            // FormAsciiList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 354);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblBusAddrMax);
            this.Controls.Add(this.nudBusAddrMax);
            this.Controls.Add(this.cbBusAddrEnable);
            this.Controls.Add(this.statusStripFind);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnScann);
            this.Controls.Add(this.listViewDevs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAsciiList";
            this.ShowIcon = false;
            this.Text = "BELSATOR Search";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBelsatorList_FormClosing);
            this.Load += new System.EventHandler(this.FormBelsatorList_Load);
            this.statusStripFind.ResumeLayout(false);
            this.statusStripFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAddrMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
