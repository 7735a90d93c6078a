using System.ComponentModel;
using System.Windows.Forms;
using Belsator.Controls;

namespace Belsator.Device.Views.Kalibration;

public partial class FormFullModbusBroadcast
{
    private IContainer components;

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    ///     initialize components
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(Belsator.Device.Views.Kalibration.FormFullModbusBroadcast));
        this.lblMasterID = new System.Windows.Forms.Label();
        this.nudMasterID = new System.Windows.Forms.NumericUpDown();
        this.label1 = new System.Windows.Forms.Label();
        this.nudSlaveID = new System.Windows.Forms.NumericUpDown();
        this.btnSetMasterSlave = new System.Windows.Forms.Button();
        this.cbPort = new System.Windows.Forms.ComboBox();
        this.label5 = new System.Windows.Forms.Label();
        this.rbSingle = new System.Windows.Forms.RadioButton();
        this.rbMaster = new System.Windows.Forms.RadioButton();
        this.btnAddDevice = new System.Windows.Forms.Button();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.tbResult = new System.Windows.Forms.TextBox();
        this.checkGroupBox2 = new CheckGroupBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.label3 = new System.Windows.Forms.Label();
        this.nudSlaveSerial = new System.Windows.Forms.NumericUpDown();
        this.lblMasterSerial = new System.Windows.Forms.Label();
        this.nudMasterSerial = new System.Windows.Forms.NumericUpDown();
        ((System.ComponentModel.ISupportInitialize)(this.nudMasterID)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSlaveID)).BeginInit();
        this.checkGroupBox2.SuspendLayout();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSlaveSerial)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudMasterSerial)).BeginInit();
        this.SuspendLayout();
        // 
        // lblMasterID
        // 
        this.lblMasterID.AutoSize = true;
        this.lblMasterID.Enabled = false;
        this.lblMasterID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.lblMasterID.Location = new System.Drawing.Point(12, 89);
        this.lblMasterID.Name = "lblMasterID";
        this.lblMasterID.Size = new System.Drawing.Size(53, 13);
        this.lblMasterID.TabIndex = 135;
        this.lblMasterID.Text = "Master-ID";
        // 
        // nudMasterID
        // 
        this.nudMasterID.Enabled = false;
        this.nudMasterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
        this.nudMasterID.ImeMode = System.Windows.Forms.ImeMode.On;
        this.nudMasterID.Location = new System.Drawing.Point(81, 85);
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
        this.nudMasterID.Size = new System.Drawing.Size(90, 21);
        this.nudMasterID.TabIndex = 1;
        this.nudMasterID.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label1.Location = new System.Drawing.Point(12, 116);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(48, 13);
        this.label1.TabIndex = 133;
        this.label1.Text = "Slave-ID";
        // 
        // nudSlaveID
        // 
        this.nudSlaveID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
        this.nudSlaveID.ImeMode = System.Windows.Forms.ImeMode.On;
        this.nudSlaveID.Location = new System.Drawing.Point(81, 112);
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
        this.nudSlaveID.Size = new System.Drawing.Size(90, 21);
        this.nudSlaveID.TabIndex = 2;
        this.nudSlaveID.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // btnSetMasterSlave
        // 
        this.btnSetMasterSlave.Enabled = false;
        this.btnSetMasterSlave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btnSetMasterSlave.Location = new System.Drawing.Point(129, 235);
        this.btnSetMasterSlave.Name = "btnSetMasterSlave";
        this.btnSetMasterSlave.Size = new System.Drawing.Size(42, 20);
        this.btnSetMasterSlave.TabIndex = 130;
        this.btnSetMasterSlave.Text = "SET";
        this.btnSetMasterSlave.UseVisualStyleBackColor = true;
        this.btnSetMasterSlave.Click += new System.EventHandler(this.BtnSetMasterSlave_Click);
        // 
        // cbPort
        // 
        this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbPort.FormattingEnabled = true;
        this.cbPort.Location = new System.Drawing.Point(81, 6);
        this.cbPort.Name = "cbPort";
        this.cbPort.Size = new System.Drawing.Size(90, 21);
        this.cbPort.TabIndex = 137;
        this.cbPort.TabStop = false;
        this.cbPort.SelectedIndexChanged += new System.EventHandler(this.CbPort_SelectedIndexChanged);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label5.Location = new System.Drawing.Point(12, 9);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(26, 13);
        this.label5.TabIndex = 136;
        this.label5.Text = "Port";
        // 
        // rbSingle
        // 
        this.rbSingle.AutoSize = true;
        this.rbSingle.Checked = true;
        this.rbSingle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rbSingle.Location = new System.Drawing.Point(15, 33);
        this.rbSingle.Name = "rbSingle";
        this.rbSingle.Size = new System.Drawing.Size(84, 17);
        this.rbSingle.TabIndex = 138;
        this.rbSingle.TabStop = true;
        this.rbSingle.Text = "Single Slave";
        this.rbSingle.UseVisualStyleBackColor = true;
        // 
        // rbMaster
        // 
        this.rbMaster.AutoSize = true;
        this.rbMaster.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rbMaster.Location = new System.Drawing.Point(15, 56);
        this.rbMaster.Name = "rbMaster";
        this.rbMaster.Size = new System.Drawing.Size(87, 17);
        this.rbMaster.TabIndex = 139;
        this.rbMaster.Text = "Master Slave";
        this.rbMaster.UseVisualStyleBackColor = true;
        // 
        // btnAddDevice
        // 
        this.btnAddDevice.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnAddDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btnAddDevice.Location = new System.Drawing.Point(129, 261);
        this.btnAddDevice.Name = "btnAddDevice";
        this.btnAddDevice.Size = new System.Drawing.Size(42, 20);
        this.btnAddDevice.TabIndex = 140;
        this.btnAddDevice.Text = "OK";
        this.btnAddDevice.UseVisualStyleBackColor = true;
        // 
        // progressBar1
        // 
        this.progressBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.progressBar1.Location = new System.Drawing.Point(22, 261);
        this.progressBar1.Maximum = 6;
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(101, 20);
        this.progressBar1.Step = 1;
        this.progressBar1.TabIndex = 142;
        this.progressBar1.Visible = false;
        // 
        // tbResult
        // 
        this.tbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.tbResult.Location = new System.Drawing.Point(22, 261);
        this.tbResult.Name = "tbResult";
        this.tbResult.ReadOnly = true;
        this.tbResult.Size = new System.Drawing.Size(101, 20);
        this.tbResult.TabIndex = 141;
        this.tbResult.TabStop = false;
        // 
        // checkGroupBox2
        // 
        this.checkGroupBox2.Checked = false;
        this.checkGroupBox2.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.checkGroupBox2.Controls.Add(this.panel1);
        this.checkGroupBox2.Location = new System.Drawing.Point(1, 146);
        this.checkGroupBox2.Name = "checkGroupBox2";
        this.checkGroupBox2.Size = new System.Drawing.Size(179, 83);
        this.checkGroupBox2.TabIndex = 3;
        this.checkGroupBox2.TabStop = false;
        this.checkGroupBox2.Text = "Serial";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.nudSlaveSerial);
        this.panel1.Controls.Add(this.lblMasterSerial);
        this.panel1.Controls.Add(this.nudMasterSerial);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(3, 16);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(173, 64);
        this.panel1.TabIndex = 1;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label3.Location = new System.Drawing.Point(6, 38);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(63, 13);
        this.label3.TabIndex = 48;
        this.label3.Text = "Serial Slave";
        // 
        // nudSlaveSerial
        // 
        this.nudSlaveSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
        this.nudSlaveSerial.ImeMode = System.Windows.Forms.ImeMode.On;
        this.nudSlaveSerial.Location = new System.Drawing.Point(78, 34);
        this.nudSlaveSerial.Maximum = new decimal(new int[] {
        65535,
        0,
        0,
        0});
        this.nudSlaveSerial.Name = "nudSlaveSerial";
        this.nudSlaveSerial.Size = new System.Drawing.Size(89, 21);
        this.nudSlaveSerial.TabIndex = 3;
        // 
        // lblMasterSerial
        // 
        this.lblMasterSerial.AutoSize = true;
        this.lblMasterSerial.Enabled = false;
        this.lblMasterSerial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.lblMasterSerial.Location = new System.Drawing.Point(6, 13);
        this.lblMasterSerial.Name = "lblMasterSerial";
        this.lblMasterSerial.Size = new System.Drawing.Size(68, 13);
        this.lblMasterSerial.TabIndex = 47;
        this.lblMasterSerial.Text = "Serial Master";
        // 
        // nudMasterSerial
        // 
        this.nudMasterSerial.Enabled = false;
        this.nudMasterSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
        this.nudMasterSerial.ImeMode = System.Windows.Forms.ImeMode.On;
        this.nudMasterSerial.Location = new System.Drawing.Point(78, 9);
        this.nudMasterSerial.Maximum = new decimal(new int[] {
        65535,
        0,
        0,
        0});
        this.nudMasterSerial.Name = "nudMasterSerial";
        this.nudMasterSerial.Size = new System.Drawing.Size(89, 21);
        this.nudMasterSerial.TabIndex = 2;
        // 
        // FormFullModbusBroadcast
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(182, 285);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.tbResult);
        this.Controls.Add(this.btnAddDevice);
        this.Controls.Add(this.rbMaster);
        this.Controls.Add(this.rbSingle);
        this.Controls.Add(this.cbPort);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.lblMasterID);
        this.Controls.Add(this.nudMasterID);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.nudSlaveID);
        this.Controls.Add(this.checkGroupBox2);
        this.Controls.Add(this.btnSetMasterSlave);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormFullModbusBroadcast";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Modbus Broadcast";
        this.Load += new System.EventHandler(this.FormModbusBroadcast_Load);
        ((System.ComponentModel.ISupportInitialize)(this.nudMasterID)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSlaveID)).EndInit();
        this.checkGroupBox2.ResumeLayout(false);
        this.checkGroupBox2.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSlaveSerial)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudMasterSerial)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private Label lblMasterID;
    private NumericUpDown nudMasterID;
    private Label label1;
    private NumericUpDown nudSlaveID;
    private CheckGroupBox checkGroupBox2;
    private Button btnSetMasterSlave;
    private ComboBox cbPort;
    private Label label5;
    private RadioButton rbSingle;
    private RadioButton rbMaster;
    private Button btnAddDevice;
    private ProgressBar progressBar1;
    private TextBox tbResult;
    private Panel panel1;
    private Label label3;
    private NumericUpDown nudSlaveSerial;
    private Label lblMasterSerial;
    private NumericUpDown nudMasterSerial;
}
