/*
 * Lets the user pick a serial port from the supplied device list and then broadcast a fixed
 * sequence of Modbus register writes to it. Load fills the port combo and binds MasterSlave to the
 * radio button and the master inputs. The combo handler stores the chosen Free port's name in
 * selectedDevice and enables the send button. The click handler then reads selectedDevice,
 * MasterSlave and the serial check box, sends each write through ModbusBroadcast.SendBroadcast and
 * shows OK or an error in tbResult. The combo is empty until Load has run.
 */
using Belsator.Device.Models;
using Belsator.Device.Models.Modbus;
using Belsator.Enums.Communication;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Utilities;

namespace Belsator.Device.Views.Kalibration
{
    /// <summary>
    /// Dialog that broadcasts addresses over Modbus to every device on one free serial port. It
    /// switches intercom off, writes master ID and serial, then slave ID and serial, and switches
    /// intercom back on.
    /// </summary>
    public class FormModbusBroadcast : Form
    {
        /// <summary>
        /// The handlers index this list directly with cbPort.SelectedIndex, so its order and length
        /// must not change while the dialog is open.
        /// </summary>
        private readonly List<PortDeviceBase> portDevices;
        /// <summary>
        /// Gives the Task value that is logged before each broadcast.
        /// </summary>
        private readonly Source source;
        /// <summary>
        /// Holds the port name passed to every SendBroadcast call. It is null until a Free port is
        /// chosen, and it is reset to null when a port that is not Free is picked.
        /// </summary>
        private string selectedDevice;
        private IContainer components;
        private Label lblMasterID;
        private NumericUpDown nudMasterID;
        private Label label1;
        private NumericUpDown nudSlaveID;
        private Belsator.Controls.CheckGroupBox checkGroupBox2;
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

        public FormModbusBroadcast(List<PortDeviceBase> portDevices)
        {
            InitializeComponent();
            this.source = new Source("FormModbusBroadcast", "Devicebroadcast:");
            // Load runs only after the constructor returns, so the list is already set when the
            // combo is filled.
            this.portDevices = portDevices;
        }

        /// <summary>
        /// Bound two-way to rbMaster.Checked in Load. No change notification is raised, so the
        /// bound controls follow the radio button, not assignments made in code.
        /// </summary>
        public bool MasterSlave { get; set; }

        /// <summary>
        /// Each path calls PerformStep exactly six times to match progressBar1.Maximum = 6. Keep
        /// the count at six when adding or removing a register. An exception from any broadcast
        /// ends the sequence, and later registers are not sent.
        /// </summary>
        private void BtnSetMasterSlave_Click(object sender, EventArgs e)
        {
            try
            {
                // Resetting to zero lets a second click start the bar from empty rather than from
                // the last run's value.
                this.progressBar1.Value = 0;
                this.progressBar1.Visible = true;

                // Intercom is switched off before any address is written and back on only after
                // the last one.
                Logger.WriteMessage(source.Task, DeviceDict.SetIntercom, "Off");
                // Intercom value 0 turns it off here, and value 1 near the end turns it back on.
                ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Intercom, 0);
                this.progressBar1.PerformStep();

                // MasterSlave is true only while rbMaster is checked. In single mode, only the
                // slave ID, and optionally the slave serial, are written.
                if (MasterSlave)
                {
                    Logger.WriteMessage(source.Task, DeviceDict.SetMasterID, this.nudMasterID.Value.ToString());
                    // The designer limits nudMasterID to 1..255, so the ushort cast keeps the
                    // number as entered; for example, 17 is sent as 17.
                    ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.MasterID, (ushort)(this.nudMasterID.Value));
                    this.progressBar1.PerformStep();

                    // When the group box is unchecked, both serial writes are skipped and only the
                    // IDs and intercom switches go out.
                    if (this.checkGroupBox2.Checked)
                    {
                        Logger.WriteMessage(source.Task, DeviceDict.SetMasterSerial, this.nudMasterSerial.Value.ToString());
                        // The serial range of 0..65535 matches the full ushort range, so any value
                        // the control allows fits the register.
                        ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.MasterSerial, (ushort)(this.nudMasterSerial.Value));
                    }
                    // This step sits outside the serial check so the count stays the same when
                    // serials are skipped.
                    this.progressBar1.PerformStep();

                }
                else
                {
                    // These two steps stand in for master ID and master serial so the bar still
                    // reaches six in single mode.
                    this.progressBar1.PerformStep();
                    // Worked count for single mode with serials off: intercom off gives 1, these
                    // two give 3, slave ID gives 4, the slave serial step gives 5 and intercom on
                    // gives 6.
                    this.progressBar1.PerformStep();
                }

                Logger.WriteMessage(source.Task, DeviceDict.SetSlaveID, this.nudSlaveID.Value.ToString());
                ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.SlaveID, (ushort)(this.nudSlaveID.Value));
                this.progressBar1.PerformStep();

                if (this.checkGroupBox2.Checked)
                {
                    Logger.WriteMessage(source.Task, DeviceDict.SetSlaveSerial, this.nudSlaveSerial.Value.ToString());
                    ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.SlaveSerial, (ushort)(this.nudSlaveSerial.Value));
                }
                this.progressBar1.PerformStep();

                Logger.WriteMessage(source.Task, DeviceDict.SetIntercom, "On");
                ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Intercom, 1);
                this.progressBar1.PerformStep();

                // This line is reached only if every broadcast returned without throwing.
                this.tbResult.Text = "OK";
                this.tbResult.BackColor = BelsatorColors.HighLighted;
            }
            catch (Exception ex)
            {
                this.tbResult.Text = "Fehler";
                this.tbResult.BackColor = BelsatorColors.ErrorColor;
                // The user sees only the exception message. The register that failed can be
                // inferred from the last log entry written before it.
                MessageBox.Show(ex.Message, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The bar is hidden on both success and error.
                this.progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Combo index equals the portDevices index, because Load adds exactly one item per device
        /// in list order. Only Free ports can be used.
        /// </summary>
        private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex to -1 below raises this handler again, and this return ends
            // that nested call.
            if (this.cbPort.SelectedIndex == -1)
                return;

            // Because the item count equals the list count, any index other than -1 is valid for
            // portDevices.
            if (this.portDevices[this.cbPort.SelectedIndex].Type == PortUsingType.Free)
            {
                this.btnSetMasterSlave.Enabled = true;
                this.selectedDevice = this.portDevices[this.cbPort.SelectedIndex].SerialPort;
            }
            else
            {
                this.btnSetMasterSlave.Enabled = false;
                // The rejected choice is cleared, so the button stays disabled until a free port
                // is picked.
                this.cbPort.SelectedIndex = -1;
                this.selectedDevice = null;
            }
        }

        private void FormModbusBroadcast_Load(object sender, EventArgs e)
        {
            // With OnPropertyChanged, MasterSlave is written as soon as rbMaster.Checked changes,
            // before the button is clicked.
            this.rbMaster.DataBindings.Add("Checked", this, "MasterSlave", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblMasterID.DataBindings.Add("Enabled", this, "MasterSlave", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblMasterSerial.DataBindings.Add("Enabled", this, "MasterSlave", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudMasterID.DataBindings.Add("Enabled", this, "MasterSlave", false, DataSourceUpdateMode.OnPropertyChanged);
            // These Enabled bindings disable the master ID and serial inputs while MasterSlave is
            // false. That is the starting state, because the designer checks rbSingle.
            this.nudMasterSerial.DataBindings.Add("Enabled", this, "MasterSlave", false, DataSourceUpdateMode.OnValidation);

            // Ports that are not Free are still listed, with a suffix, to keep indices aligned
            // with portDevices.
            foreach (PortDeviceBase pd in this.portDevices)
            {
                // The default branch covers every PortUsingType other than the three named ones
                // and marks that port as blocked.
                switch (pd.Type)
                {
                    case PortUsingType.Free:
                        // Free ports appear without a suffix, and only these ones enable the send
                        // button.
                        this.cbPort.Items.Add(pd.SerialPort);
                        break;
                    case PortUsingType.Ascii:
                        this.cbPort.Items.Add(pd.SerialPort + Properties.Resources.AsciiBraket);
                        break;
                    case PortUsingType.Modbus:
                        this.cbPort.Items.Add(pd.SerialPort + Properties.Resources.ModbusBraket);
                        break;
                    default:
                        this.cbPort.Items.Add(pd.SerialPort + Properties.Resources.BlockedBraket);
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not during finalization, then lets
        /// Form release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets IDs to 1..255 and serials to 0..65535, and gives the progress bar six steps of one.
        /// It also wires the Click, SelectedIndexChanged and Load handlers, while texts and
        /// positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModbusBroadcast));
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
            this.checkGroupBox2 = new Belsator.Controls.CheckGroupBox();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // rbSingle
            // 
            resources.ApplyResources(this.rbSingle, "rbSingle");
            this.rbSingle.Checked = true;
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.UseVisualStyleBackColor = true;
            // 
            // rbMaster
            // 
            resources.ApplyResources(this.rbMaster, "rbMaster");
            this.rbMaster.Name = "rbMaster";
            this.rbMaster.UseVisualStyleBackColor = true;
            // 
            // btnAddDevice
            // 
            resources.ApplyResources(this.btnAddDevice, "btnAddDevice");
            this.btnAddDevice.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Maximum = 6;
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
            // checkGroupBox2
            // 
            this.checkGroupBox2.Checked = false;
            this.checkGroupBox2.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkGroupBox2.Controls.Add(this.panel1);
            resources.ApplyResources(this.checkGroupBox2, "checkGroupBox2");
            this.checkGroupBox2.Name = "checkGroupBox2";
            this.checkGroupBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.nudSlaveSerial);
            this.panel1.Controls.Add(this.lblMasterSerial);
            this.panel1.Controls.Add(this.nudMasterSerial);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nudSlaveSerial
            // 
            resources.ApplyResources(this.nudSlaveSerial, "nudSlaveSerial");
            this.nudSlaveSerial.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSlaveSerial.Name = "nudSlaveSerial";
            // 
            // lblMasterSerial
            // 
            resources.ApplyResources(this.lblMasterSerial, "lblMasterSerial");
            this.lblMasterSerial.Name = "lblMasterSerial";
            // 
            // nudMasterSerial
            // 
            resources.ApplyResources(this.nudMasterSerial, "nudMasterSerial");
            this.nudMasterSerial.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudMasterSerial.Name = "nudMasterSerial";
            // 
            // FormModbusBroadcast
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormModbusBroadcast";
            this.ShowInTaskbar = false;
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
    }
}
