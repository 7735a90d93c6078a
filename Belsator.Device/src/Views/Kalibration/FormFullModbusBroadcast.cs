/*
 * Lets the user pick a serial port and broadcast a new slave ID over Modbus to the device on it,
 * optionally with a master ID and serial numbers. The load handler fills the port list from the
 * device list in the same order and binds the master controls to MasterSlave. The port handler
 * accepts only ports of type Device and stores their port name. The SET handler then sends a fixed
 * sequence of broadcast writes to that port, opened and closed by Intercom writes, while a
 * six-step progress bar advances.
 */
using System.Collections.Generic;
using Belsator.Logging;

namespace Belsator.Device.Views.Kalibration;

using System;
using System.Windows.Forms;
using Belsator.Dictionaries;
using Belsator.Device.Models.Modbus;
using Belsator.Device.Utilities;
using Belsator.Utilities;

/// <summary>
///     Set master slave for modbus device over broadcast if port type is modbus
/// </summary>
public partial class FormFullModbusBroadcast : Form
{
    /// <summary>
    /// Source of the port list; its order must match the combo box items, since SelectedIndex is
    /// used as an index into it.
    /// </summary>
    private readonly List<PortDeviceBase> portDevices;
    /// <summary>
    /// Serial port name of the chosen Device port, or null when none is chosen; every broadcast is
    /// sent to it.
    /// </summary>
    private string selectedDevice;

    /// <summary>
    ///     Class to set master slave for modbus device over broadcast if port type is modbus
    /// </summary>
    /// <param name="portDevices">list of devices over serial ports</param>
    public FormFullModbusBroadcast(List<PortDeviceBase> portDevices)
    {
        this.InitializeComponent();
        this.portDevices = portDevices;
    }

    /// <summary>
    ///     Indicating if device set as master in master slave (<seealso cref="rbMaster" />)
    /// </summary>
    public bool MasterSlave { get; set; }

    /// <summary>
    /// Each write is logged first and then sent. The progress bar takes exactly six steps on every
    /// path, matching its Maximum of 6, because skipped master and serial writes still perform
    /// their steps. Any exception stops the remaining writes and shows "Fehler" plus a message box;
    /// the finally block hides the bar either way.
    /// </summary>
    private void BtnSetMasterSlave_Click(object sender, EventArgs e)
    {
        try
        {
            progressBar1.Value = 0;
            progressBar1.Visible = true;

            //reset master slave
            Logger.WriteMessage(BroadcastDict.SetIntercom(true));
            // Intercom is written 0 first and 1 last, so all ID and serial writes happen between
            // these two broadcasts.
            ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.Intercom, 0);
            progressBar1.PerformStep();

            if (MasterSlave)
            {
                //set master
                Logger.WriteMessage(BroadcastDict.SetMasterID(nudMasterID.Value.ToString()));
                ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.MasterId,
                    (ushort)nudMasterID.Value);
                progressBar1.PerformStep();

                // Serial writes depend only on the Serial group box being checked, so leaving it
                // unchecked sends the IDs alone.
                if (checkGroupBox2.Checked)
                {
                    Logger.WriteMessage(BroadcastDict.SetMasterSerial(nudMasterSerial.Value.ToString()));
                    ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.MasterSerial,
                        (ushort)nudMasterSerial.Value);
                }

                progressBar1.PerformStep();
            }
            else
            {
                //set no master to avoid adjusting other devices
                progressBar1.PerformStep();
                progressBar1.PerformStep();
            }

            //set slave
            Logger.WriteMessage(BroadcastDict.SetSlaveID(nudSlaveID.Value.ToString()));
            ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.SlaveId,
                (ushort)nudSlaveID.Value);
            progressBar1.PerformStep();

            if (checkGroupBox2.Checked)
            {
                Logger.WriteMessage(BroadcastDict.SetSlaveSerial(nudSlaveSerial.Value.ToString()));
                ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.SlaveSerial,
                    (ushort)nudSlaveSerial.Value);
            }

            progressBar1.PerformStep();

            Logger.WriteMessage(BroadcastDict.SetIntercom(false));
            ModbusBroadcast.SendBroadcast(selectedDevice, Enums.Communication.BroadcastRegister.Intercom, 1);
            progressBar1.PerformStep();

            tbResult.Text = "OK";
            tbResult.BackColor = BelsatorColors.OkColor;
        }
        catch (Exception exception)
        {
            tbResult.Text = "Fehler";
            tbResult.BackColor = BelsatorColors.ErrorColor;

            MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            progressBar1.Visible = false;
        }
    }

    private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cbPort.SelectedIndex == -1)
        {
            return;
        }

        if (portDevices[cbPort.SelectedIndex].Type == Enums.PortUsingType.Device)
        {
            btnSetMasterSlave.Enabled = true;
            selectedDevice = portDevices[cbPort.SelectedIndex].SerialPort;
        }
        else
        {
            btnSetMasterSlave.Enabled = false;
            // Clearing the selection raises this handler again, which stops at the -1 check, so
            // picking an Ascii, Modbus or blocked port leaves nothing selected and SET disabled.
            cbPort.SelectedIndex = -1;
            selectedDevice = null;
        }
    }

    private void FormModbusBroadcast_Load(object sender, EventArgs e)
    {
        // MasterSlave is a plain auto-property whose value comes from this rbMaster binding; the
        // master labels and inputs bind their Enabled state to the same property.
        rbMaster.DataBindings.Add("Checked", this, nameof(MasterSlave), false,
            DataSourceUpdateMode.OnPropertyChanged);

        lblMasterID.DataBindings.Add("Enabled", this, nameof(MasterSlave), false,
            DataSourceUpdateMode.OnPropertyChanged);

        lblMasterSerial.DataBindings.Add("Enabled", this, nameof(MasterSlave), false,
            DataSourceUpdateMode.OnPropertyChanged);

        nudMasterID.DataBindings.Add("Enabled", this, nameof(MasterSlave), false,
            DataSourceUpdateMode.OnPropertyChanged);

        nudMasterSerial.DataBindings.Add("Enabled", this, nameof(MasterSlave), false,
            DataSourceUpdateMode.OnValidation);

        //view port and type
        foreach (var pd in portDevices)
        {
            // Only Device entries appear without a resource suffix; selecting any other entry is
            // undone by CbPort_SelectedIndexChanged.
            switch (pd.Type)
            {
                case Enums.PortUsingType.Device:
                    cbPort.Items.Add(pd.SerialPort);
                    break;
                case Enums.PortUsingType.Ascii:
                    cbPort.Items.Add(pd.SerialPort + Properties.Resources.AsciiBraket);
                    break;
                case Enums.PortUsingType.Modbus:
                    cbPort.Items.Add(pd.SerialPort + Properties.Resources.ModbusBraket);
                    break;
                default:
                    cbPort.Items.Add(pd.SerialPort + Properties.Resources.BlockedBraket);
                    break;
            }
        }
    }
}
