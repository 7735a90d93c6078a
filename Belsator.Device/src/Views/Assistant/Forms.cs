/*
 * Two dialogs share a caller-supplied list of port entries, each tagged with a usage type, and
 * both fill their port combo with one item per entry so a combo index maps straight into that
 * list. In the first dialog, choosing a port frees or locks the protocol choice, and the protocol
 * fills the address list with the addresses still open on that port. A search then reads all
 * selections on the UI thread, probes the device on a worker thread through a finder object, and
 * reports six progress steps. The second dialog accepts only a free port and binds the Enabled
 * state of the ID inputs to the chosen mode through PropertyChanged. It then sends its broadcasts
 * in a fixed order: intercom on, optional master ID, optional slave ID, run mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Belsator.Device.Models.Ascii;
using Belsator.Device.Models.Modbus;
using Belsator.Device.Properties;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Views.Assistant
{
    public partial class FormSingleDevice : Form
    {
        /// <summary>
        /// Indexed by cbPort.SelectedIndex, which works only because the Load handler adds exactly
        /// one combo item per entry, in list order.
        /// </summary>
        private readonly List<PortDeviceBase> portDevices;
        private readonly IComSettings settings;
        /// <summary>
        /// The sequence behind the cbAddr items; Open_Click maps the selected combo index back to
        /// an address with ElementAt. It is a deferred LINQ query, so each read runs it again
        /// against the port's current device list.
        /// </summary>
        private IEnumerable<int> addresses;

        public FormSingleDevice(List<PortDeviceBase> portDevices, IComSettings settings)
        {
            InitializeComponent();
            this.settings = settings;
            this.portDevices = portDevices;
        }

        /// <summary>
        /// Set by each search; null when the model-name query got no answer. btnAddDevice closes
        /// the dialog with DialogResult.OK, after which the caller can read this value.
        /// </summary>
        public Models.BelsatorItem Device { get; private set; }

        private void CbAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the address list in CbProtokoll_SelectedIndexChanged lands here with -1, so
            // the search button turns off whenever the addresses are rebuilt.
            if (cbAddr.SelectedIndex == -1)
            {
                btnSearch.Enabled = false;
                return;
            }
            btnSearch.Enabled = true;
        }

        private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPort.SelectedIndex == -1)
            {
                return;
            }

            // A free port lets the user choose the protocol, while a port already in use locks the
            // combo to its protocol (index 0 ASCII, index 1 Modbus). Any other type counts as
            // blocked and clears both selections.
            switch (portDevices[cbPort.SelectedIndex].Type)
            {
                case PortUsingType.Free:
                    cbProtokoll.Enabled = true;
                    // When the index actually changes to -1, CbProtokoll_SelectedIndexChanged runs
                    // its default case, which disables and empties the address list.
                    cbProtokoll.SelectedIndex = -1;
                    break;

                case PortUsingType.Modbus:
                    cbProtokoll.Enabled = false;
                    // Setting SelectedIndex to the value it already holds raises no event. The
                    // handler is therefore called directly so the address list is rebuilt for the
                    // new port; for example, moving from one Modbus port to another keeps index 1,
                    // but the used addresses differ.
                    if (cbProtokoll.SelectedIndex == 1)
                    {
                        CbProtokoll_SelectedIndexChanged(sender, e);
                        break;
                    }
                    cbProtokoll.SelectedIndex = 1;
                    break;

                case PortUsingType.Ascii:
                    cbProtokoll.Enabled = false;
                    if (cbProtokoll.SelectedIndex == 0)
                    {
                        CbProtokoll_SelectedIndexChanged(sender, e);
                        break;
                    }
                    cbProtokoll.SelectedIndex = 0;
                    break;

                default:
                    cbProtokoll.Enabled = false;
                    cbProtokoll.SelectedIndex = -1;
                    // Resetting the port re-enters CbPort_SelectedIndexChanged with -1, which
                    // returns at the guard.
                    cbPort.SelectedIndex = -1;
                    break;
            }
        }

        private void CbProtokoll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared before the switch so no address from the previous port or protocol can be
            // searched.
            cbAddr.SelectedIndex = -1;
            cbAddr.Items.Clear();

            switch (cbProtokoll.SelectedIndex)
            {
                case 0: // Ascii
                    if (portDevices[cbPort.SelectedIndex].Type == PortUsingType.Free)
                    {
                        // A free ASCII port offers 0 through 20, which is 21 entries. A port
                        // already in ASCII use offers 1 through 20 minus the addresses its devices
                        // hold; with devices at 1 and 3, the list starts 2, 4, 5.
                        addresses = Enumerable.Range(0, 21);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    else
                    {
                        var usedAddresses = ((PortMultiDevice)portDevices[cbPort.SelectedIndex]).Devices.Select(x => (int)x.Adress);
                        addresses = Enumerable.Range(1, 20).Except(usedAddresses);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    cbAddr.Enabled = true;
                    break;
                case 1: // Modbus
                    if (portDevices[cbPort.SelectedIndex].Type == PortUsingType.Free)
                    {
                        // A free Modbus port offers the full range 1 through 247, with nothing
                        // excluded.
                        addresses = Enumerable.Range(1, 247);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    else
                    {
                        var usedAddresses = ((PortMultiDevice)portDevices[cbPort.SelectedIndex]).Devices.Select(x => (int)x.Adress);
                        // Except keeps the order of the range and drops the used ones; for
                        // example, with used addresses {5, 12}, 245 entries remain: 1–4, 6–11 and
                        // 13–247.
                        addresses = Enumerable.Range(1, 247).Except(usedAddresses);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    cbAddr.Enabled = true;
                    break;
                default:
                    cbAddr.Enabled = false;
                    break;
            }
        }

        private void FormSingleDevice_Load(object sender, EventArgs e)
        {
            // Entries of unknown type are still listed, marked as blocked, to keep combo and list
            // indexes aligned; CbPort_SelectedIndexChanged then refuses them.
            foreach (var device in portDevices)
            {
                switch (device.Type)
                {
                    case PortUsingType.Free:
                        cbPort.Items.Add(device.SerialPort);
                        break;

                    case PortUsingType.Ascii:
                        cbPort.Items.Add(device.SerialPort + Resources.AsciiBraket);
                        break;

                    case PortUsingType.Modbus:
                        cbPort.Items.Add(device.SerialPort + Resources.ModbusBraket);
                        break;

                    default:
                        cbPort.Items.Add(device.SerialPort + Resources.BlockedBraket);
                        break;
                }
            }
        }

        /// <summary>
        /// Because this is an async void event handler, the local catch is what keeps a failure
        /// from escaping to the message loop.
        /// </summary>
        private async void Open_Click(object sender, EventArgs e)
        {
            try
            {
                PortDeviceBase portDevice = portDevices[cbPort.SelectedIndex];
                // Relies on combo index 0 and 1 matching the ComType values; TestNewDevice treats
                // any value other than ComType.Ascii as Modbus.
                ComType comType = (ComType)cbProtokoll.SelectedIndex;
                // The largest address offered is 247, so the byte cast keeps the value unchanged.
                byte addr = (byte)addresses.ElementAt(cbAddr.SelectedIndex);
                // Progress is created on the UI thread, so its callback runs there and may touch
                // the bar. The reported value is ignored: each report advances one step toward the
                // designer's Maximum of 6.
                Progress<int> progress = new Progress<int>(value => progressBar1.PerformStep());
                progressBar1.Value = 0;
                progressBar1.Visible = true;
                Logger.WriteMessage(PortDict.StartScan(portDevice.SerialPort));
                // All inputs were read into locals above, so the worker thread never reads a
                // control.
                Device = await Task.Run(() => TestNewDevice(portDevice, comType, addr, progress));
                Logger.WriteMessage(PortDict.StopScan(portDevice.SerialPort));
                progressBar1.Visible = false;
                if (Device != null)
                {
                    tbResult.Text = Resources.DeviceFound;
                    tbResult.BackColor = BelsatorColors.OkColor;
                    btnAddDevice.Enabled = true;
                }
                else
                {
                    tbResult.Text = Resources.DeviceNotFound;
                    tbResult.BackColor = BelsatorColors.ErrorColor;
                    btnAddDevice.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.ScanError, ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread and reaches the UI only through progress. Only the model-name
        /// query decides whether a device counts as found; each later query that fails gets a
        /// default, so a device that answers only partly still yields an item. Exceptions are
        /// logged, not rethrown, and the method then returns null.
        /// </summary>
        private Models.BelsatorItem TestNewDevice(PortDeviceBase portDevice, ComType comType, byte addr, IProgress<int> progress)
        {
            IBelsatorComFinder comFinder = null;
            Models.BelsatorItem dev = null;
            try
            {
                dev = new Models.BelsatorItem(comType)
                {
                    PortName = portDevice.SerialPort,
                    BusAddress = addr
                };

                // The log label shows the address as two hex digits, for example address 10 gives
                // "A0A" or "Modbus ID 0A".
                if (comType == ComType.Ascii)
                {
                    Logger.WriteMessage(DeviceDict.ReadPortAt(portDevice.SerialPort, $"A{addr:X2}"));
                    comFinder = new AsciiFinder(portDevice.SerialPort, settings, addr);
                }
                else
                {
                    Logger.WriteMessage(DeviceDict.ReadPortAt(portDevice.SerialPort, $"Modbus ID {addr:X2}"));
                    comFinder = new ModbusFinder(portDevice.SerialPort, settings, addr);
                }

                // Only a finder on a free port is opened here, with a 100 ms pause before the
                // first query; on a port already in use, queries go out without Open.
                if (portDevice.Type == PortUsingType.Free)
                {
                    Logger.WriteMessage(PortDict.OpenPort(portDevice.SerialPort));
                    comFinder.Open();
                    System.Threading.Thread.Sleep(100);
                }

                // Progress reports 1 through 6 follow each stage in order, matching the six steps
                // of the bar.
                if (comFinder.GetModelName(out string name) == RspState.Ok)
                {
                    dev.Name = name;
                    progress.Report(1);
                    if (comFinder.GetSerialNumber(out string sn) == RspState.Ok)
                    {
                        dev.SerialNum = sn;
                    }
                    else
                    {
                        // Fallbacks used when a query fails: an empty serial number, release
                        // "1.000", 16 cleared hardware bits, and 0 channels.
                        dev.SerialNum = "";
                    }
                    progress.Report(2);
                    if (comFinder.GetFirmwareRelease(out string release) == RspState.Ok)
                    {
                        dev.Release.SetFirmwareRelease(release);
                    }
                    else
                    {
                        dev.Release.SetFirmwareRelease("1.000");
                    }
                    progress.Report(3);
                    if (comFinder.GetLibraryRelease(out release) == RspState.Ok)
                    {
                        dev.Release.SetFirmwareLibraryRelease(release);
                    }
                    else
                    {
                        dev.Release.SetFirmwareLibraryRelease("1.000");
                    }
                    progress.Report(4);
                    if (comFinder.GetHardwareConfiguration(out BitArray config) == RspState.Ok)
                    {
                        // Must come after both release setters because it takes dev.Release as
                        // input.
                        dev.Hardware.SetHardwareConfiguration(config, dev.Release);
                    }
                    else
                    {
                        dev.Hardware.SetHardwareConfiguration(new BitArray(16), dev.Release);
                    }
                    progress.Report(5);
                    if (comFinder.GetChannelNumber(out byte channels) == RspState.Ok)
                    {
                        dev.ChannelCnt = channels;
                    }
                    else
                    {
                        dev.ChannelCnt = 0;
                    }
                    progress.Report(6);
                    Logger.WriteMessage(DeviceDict.FoundDevice(dev.PortName, dev.BusAddress, dev.SerialNum));
                }
                else
                {
                    // On a free port, the finder is closed and Reassign is called here and after an
                    // exception; the success path leaves the finder as it is.
                    dev = null;
                    if (portDevice.Type == PortUsingType.Free)
                    {
                        Logger.WriteMessage(PortDict.ClosePort(portDevice.SerialPort));
                        comFinder.Close(false);
                        comFinder.Reassign();
                    }
                }
            }
            catch (Exception e)
            {
                // Tags the exception with the port name before logging it.
                e.Data.Add("Port", portDevice.SerialPort);
                Logger.WriteError(e);
                dev = null;
                if (comFinder != null && portDevice.Type == PortUsingType.Free)
                {
                    Logger.WriteMessage(PortDict.ClosePort(portDevice.SerialPort));
                    comFinder.Close(false);
                    comFinder.Reassign();
                }
            }
            return dev;
        }
    }
}

namespace Belsator.Device.Views.Kalibration
{
    public partial class FormSingleModbusBroadcast : Form, INotifyPropertyChanged
    {
        /// <summary>
        /// Indexed by cbPort.SelectedIndex under the same one-item-per-entry rule as the first
        /// dialog.
        /// </summary>
        private readonly List<PortDeviceBase> portDevices;
        /// <summary>
        /// Port name of the chosen free port, or null when none is chosen; the set button is
        /// enabled exactly when this is set.
        /// </summary>
        private string selectedDevice;
        /// <summary>
        /// Starts as Slave to match rbSlave being checked in the designer.
        /// </summary>
        private Mode selectedMode;

        public FormSingleModbusBroadcast(List<PortDeviceBase> portDevices)
        {
            InitializeComponent();
            this.portDevices = portDevices;
            selectedMode = Mode.Slave;
        }

        public bool IsMasterEnabled => SelectedMode == Mode.Master || SelectedMode == Mode.Both;     // MasterID

        public bool IsSlaveEnabled => SelectedMode == Mode.Slave || SelectedMode == Mode.Both;      // SlaveID

        /// <summary>
        /// The two derived properties have no setter of their own, so the bindings learn about
        /// their change only from the extra notifications raised here. The equality guard stops
        /// repeated events when the same mode is set again.
        /// </summary>
        public Mode SelectedMode
        {
            get => selectedMode;
            set
            {
                if (selectedMode != value)
                {
                    selectedMode = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(IsMasterEnabled)); // Notify IsMasterEnabled change
                    OnPropertyChanged(nameof(IsSlaveEnabled));  // Notify IsSlaveEnabled change
                }
            }
        }

        // Implement the INotifyPropertyChanged interface
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called without an argument from the SelectedMode setter, CallerMemberName supplies
        /// "SelectedMode".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Mono's bindings do not follow PropertyChanged, so the controls bound to the property read it again.
            foreach (Binding binding in BindingContext[this].Bindings)
                if (binding.BindingMemberInfo.BindingField == propertyName) binding.ReadValue();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. Every branch steps the bar once, so the four steps
        /// fill the designer's Maximum of 4 even when an ID is skipped. If a write throws, the
        /// later broadcasts, including the final run-mode one, are not sent.
        /// </summary>
        private void BtnSetMasterSlave_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Value = 0;
                progressBar1.Visible = true;
                // set Mode to intercomm
                Logger.WriteMessage(BroadcastDict.SetIntercom(true));
                // Value 0 on this register comes before the ID writes, and value 1 after them; the
                // log messages mark these as intercom on and off.
                ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Broadcast_No, 0);
                progressBar1.PerformStep();
                // set MasterID
                if (IsMasterEnabled)
                {
                    Logger.WriteMessage(BroadcastDict.SetMasterID(nudMasterID.Value.ToString()));
                    // The NumericUpDown range is 1 to 255, so the ushort cast is exact.
                    ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Set_MasterID, (ushort)nudMasterID.Value);
                    progressBar1.PerformStep();
                }
                else
                {
                    progressBar1.PerformStep();
                }
                // set SlaveID
                if (IsSlaveEnabled)
                {
                    Logger.WriteMessage(BroadcastDict.SetSlaveID(nudSlaveID.Value.ToString()));
                    ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Set_SlaveID, (ushort)nudSlaveID.Value);
                    progressBar1.PerformStep();
                }
                else
                {
                    progressBar1.PerformStep();
                }
                // set Mode to run
                Logger.WriteMessage(BroadcastDict.SetIntercom(false));
                ModbusBroadcast.SendBroadcast(selectedDevice, BroadcastRegister.Broadcast_No, 1);
                progressBar1.PerformStep();

                // Reached only when all four sends returned without an exception.
                tbResult.Text = "OK";
                tbResult.BackColor = BelsatorColors.OkColor;
            }
            catch (Exception ex)
            {
                tbResult.Text = Resources.UnknownError;
                tbResult.BackColor = BelsatorColors.ErrorColor;
                Logger.ShowError(Resources.WriteError, ex);
            }
            finally
            {
                progressBar1.Visible = false;
            }
        }

        private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPort.SelectedIndex == -1)
                return;

            // Only free ports are accepted. Resetting the index re-enters this handler with -1,
            // which returns at the guard.
            if (portDevices[cbPort.SelectedIndex].Type == PortUsingType.Free)
            {
                btnSetMasterSlave.Enabled = true;
                selectedDevice = portDevices[cbPort.SelectedIndex].SerialPort;
            }
            else
            {
                btnSetMasterSlave.Enabled = false;
                cbPort.SelectedIndex = -1;
                selectedDevice = null;
            }
        }

        private void FormModbusBroadcast_Load(object sender, EventArgs e)
        {
            // The Tag carries each button's Mode so that one CheckedChanged handler serves all
            // three.
            rbMaster.Tag = Mode.Master;
            rbSlave.Tag = Mode.Slave;
            rbBoth.Tag = Mode.Both;

            // Each binding reads the named property again whenever PropertyChanged fires with that
            // name, which the SelectedMode setter provides.
            lblMasterID.DataBindings.Add("Enabled", this, nameof(IsMasterEnabled), false, DataSourceUpdateMode.OnPropertyChanged);
            nudMasterID.DataBindings.Add("Enabled", this, nameof(IsMasterEnabled), false, DataSourceUpdateMode.OnPropertyChanged);
            lblSlaveID.DataBindings.Add("Enabled", this, nameof(IsSlaveEnabled), false, DataSourceUpdateMode.OnPropertyChanged);
            nudSlaveID.DataBindings.Add("Enabled", this, nameof(IsSlaveEnabled), false, DataSourceUpdateMode.OnPropertyChanged);

            foreach (var device in portDevices)
            {
                switch (device.Type)
                {
                    case PortUsingType.Free:
                        cbPort.Items.Add(device.SerialPort);
                        break;

                    case PortUsingType.Ascii:
                        cbPort.Items.Add(device.SerialPort + Resources.AsciiBraket);
                        break;

                    case PortUsingType.Modbus:
                        cbPort.Items.Add(device.SerialPort + Resources.ModbusBraket);
                        break;

                    default:
                        cbPort.Items.Add(device.SerialPort + Resources.BlockedBraket);
                        break;
                }
            }
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being unchecked and the one being checked,
            // so only the checked one sets the mode, giving a single change per switch.
            if (sender is RadioButton rb && rb.Checked)
            {
                if (rb.Tag is Mode mode)
                {
                    SelectedMode = mode;
                }
            }
        }
    }

    /// <summary>
    /// Holds the two lists as passed in: the struct is readonly, but the lists themselves are
    /// shared references and can still be changed.
    /// </summary>
    public readonly struct ChannelValueCarrier
    {
        public ChannelValueCarrier(List<short?> temp, List<ushort> intTimes)
        {
            IntTimes = intTimes;
            TempValues = temp;
        }

        public List<ushort> IntTimes { get; }
        public List<short?> TempValues { get; }
    }
}
