/*
 * Provides a dialog where the user picks a serial port, a protocol and a bus address, then probes
 * that one address on a background task and exposes any device found through Device. Load fills
 * the port list from portDevices, with a suffix for each usage type. Choosing a port fixes or
 * frees the protocol box, choosing a protocol rebuilds the address list, and choosing an address
 * enables the search button. The probe opens only unused ports. It leaves such a port open when a
 * device answers and closes it when none does or an exception occurs. The add button ends the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using Belsator.Device.Models;
using Belsator.Device.Properties;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Views.Assistant
{
    public class FormSingleDevice : Form
    {
        // Private properties
        readonly List<PortDeviceBase> portDevices;
        readonly IComSettings settings;
        readonly Source source;

        /// <summary>
        /// The address values shown in cbAddr, in the same order, so that
        /// ElementAt(cbAddr.SelectedIndex) turns the selected row back into the address number;
        /// rebuilt on every protocol change.
        /// </summary>
        IEnumerable<int> addresses;

        // Designer fields
        private IContainer components;
        private TextBox tbResult;
        private Button btnSearch;
        private Button btnAddDevice;
        private Label lblAddress;
        private Label label1;
        private Label label3;
        private ComboBox cbPort;
        private ComboBox cbProtokoll;
        private ProgressBar progressBar1;
        private ComboBox cbAddr;

        // Public properties
        public BelsaTorItem Device { get; private set; }

        // Constructor
        public FormSingleDevice(List<PortDeviceBase> portDevices, IComSettings settings)
        {
            InitializeComponent();

            this.source = new Source(nameof(FormSingleDevice), "Devicesuche:");
            this.settings = settings;
            this.portDevices = portDevices;
        }

        // Events
        private void CbAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A protocol change clears the address list, so search stays disabled until a new
            // address is picked.
            if (cbAddr.SelectedIndex == -1)
                btnSearch.Enabled = false;
            else
                btnSearch.Enabled = true;
        }

        private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Needed because the default branch below sets the selection to -1, which re-enters
            // this handler; indexing portDevices with -1 would throw.
            if (cbPort.SelectedIndex == -1)
                return;

            // Load adds cbPort items in portDevices order, so the combo index is also the list
            // index.
            switch (portDevices[cbPort.SelectedIndex].Type)
            {
                case PortUsingType.Blank:
                    cbProtokoll.Enabled = true;
                    // A free port lets the user choose either protocol; clearing forces a fresh
                    // choice and empties the address list.
                    cbProtokoll.SelectedIndex = -1;
                    break;

                case PortUsingType.ModbusCom:
                    cbProtokoll.Enabled = false;
                    // Setting SelectedIndex to the value it already has raises no
                    // SelectedIndexChanged, so the handler is called directly to rebuild the
                    // address list for the newly chosen port.
                    if (cbProtokoll.SelectedIndex == (int)ComType.Modbus)
                        CbProtokoll_SelectedIndexChanged(sender, e);
                    // The cast relies on the ComType values matching the item order of
                    // cbProtokoll.
                    cbProtokoll.SelectedIndex = (int)ComType.Modbus;
                    break;

                case PortUsingType.AsciiCom:
                    cbProtokoll.Enabled = false;
                    if (cbProtokoll.SelectedIndex == (int)ComType.Ascii)
                        CbProtokoll_SelectedIndexChanged(sender, e);
                    cbProtokoll.SelectedIndex = (int)ComType.Ascii;
                    break;

                // Any other usage type cannot be probed: both selections are cleared, which
                // disables the address list and re-enters this handler with -1.
                default:
                    cbProtokoll.Enabled = false;
                    cbProtokoll.SelectedIndex = -1;
                    cbPort.SelectedIndex = -1;
                    break;
            }
        }

        private void CbProtokoll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that an address from the previous protocol or port can never stay
            // selected.
            cbAddr.SelectedIndex = -1;
            cbAddr.Items.Clear();

            switch (cbProtokoll.SelectedIndex)
            {
                case (int)ComType.Ascii:
                    if (portDevices[cbPort.SelectedIndex].Type == PortUsingType.Blank)
                    {
                        // A free port offers 0 to 20, which is 21 entries.
                        addresses = Enumerable.Range(0, 21);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    else
                    {
                        // An occupied port is cast to PortMultiDevice and its used addresses are
                        // removed. For example, devices at 3 and 5 leave 1, 2, 4 and 6 to 20,
                        // which is 18 entries. Here 0 is never offered.
                        var usedaddr = ((PortMultiDevice)portDevices[cbPort.SelectedIndex]).Devices.Select(x => x.Address);
                        addresses = Enumerable.Range(1, 20).Except(usedaddr);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    cbAddr.Enabled = true;
                    break;

                case (int)ComType.Modbus:
                    if (portDevices[cbPort.SelectedIndex].Type == PortUsingType.Blank)
                    {
                        // Modbus offers 1 to 247 on a free port, and the same range minus used
                        // addresses otherwise.
                        addresses = Enumerable.Range(1, 247);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    else
                    {
                        var usedaddr = ((PortMultiDevice)portDevices[cbPort.SelectedIndex]).Devices.Select(x => x.Address);
                        addresses = Enumerable.Range(1, 247).Except(usedaddr);
                        cbAddr.Items.AddRange(addresses.Cast<object>().ToArray());
                    }
                    cbAddr.Enabled = true;
                    break;

                default:
                    // Reached when no protocol is selected (-1).
                    cbAddr.Enabled = false;
                    break;
            }
        }

        private void FormSingleDevice_Load(object sender, EventArgs e)
        {
            foreach (var x in portDevices)
            {
                switch (x.Type)
                {
                    case PortUsingType.Blank:
                        cbPort.Items.Add(x.SerialPort);
                        break;
                    case PortUsingType.AsciiCom:
                        cbPort.Items.Add(x.SerialPort + Resources.AsciiBraket);
                        break;
                    case PortUsingType.ModbusCom:
                        cbPort.Items.Add(x.SerialPort + Resources.ModbusBraket);
                        break;
                    default:
                        cbPort.Items.Add(x.SerialPort + Resources.BlockedBraket);
                        break;
                }
            }
        }

        /// <summary>
        /// The handler is async void, so every failure must be caught here. An unselected port or
        /// protocol makes the index lookups below throw into the catch.
        /// </summary>
        private async void Open_Click(object sender, EventArgs e)
        {
            try
            {
                PortDeviceBase portDevice = portDevices[cbPort.SelectedIndex];
                ComType comType = (ComType)cbProtokoll.SelectedIndex;
                // The cast is safe for the offered ranges, whose highest value is 247.
                byte addr = (byte)addresses.ElementAt(cbAddr.SelectedIndex);

                // Pipeline for progress bar
                IProgress<int> progress = new Progress<int>(value => { progressBar1.PerformStep(); });
                // The Progress object is created on the UI thread, so its callback runs there.
                // Each report advances one step regardless of its value, and the six reports match
                // Maximum = 6.
                progressBar1.Value = 0;
                progressBar1.Visible = true;

                Logger.WriteMessage(source.Task, DeviceDict.StartScan, portDevice.SerialPort);

                // The blocking serial I/O runs off the UI thread. TestNewDevice reports port
                // failures by returning null instead of throwing.
                Device = await Task.Run(() => TestNewDevice(portDevice, comType, addr, progress));

                Logger.WriteMessage(source.Task, DeviceDict.EndScan, portDevice.SerialPort);

                progressBar1.Visible = false;
                // Null covers both no answer at the address and a failure logged inside the probe.
                if (Device != null)
                {
                    tbResult.Text = Resources.DeviceFound;
                    tbResult.BackColor = BelsatorColors.HighLighted;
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
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ScanError, ex.Message);
            }
        }

        /// <summary>
        /// The model-name query decides whether a device is present. Only after it answers are the
        /// remaining fields queried, and each failed query falls back to a default, so a found
        /// device is always fully populated.
        /// </summary>
        private async Task<BelsaTorItem> TestNewDevice(PortDeviceBase portDevice, ComType comType, byte addr, IProgress<int> progress)
        {
            BelsaTorItem device = null;
            IBelsaTorComFinder belsatorComFinder = null;
            // Stays false when an exception skips the normal end, so the cleanup after the catches
            // can close the port.
            bool completed = false;
            try
            {
                device = new BelsaTorItem(comType)
                {
                    PortName = portDevice.SerialPort,
                    Address = addr,
                };

                if (comType == ComType.Ascii)
                {
                    // The address is logged as two hex digits; for example, 10 gives "A0A".
                    Logger.WriteMessage(source.Task, DeviceDict.ReadAt, $"A{addr:X2}");
                    belsatorComFinder = new BelsaTorAsciiFinder(portDevice.SerialPort, settings, addr);
                }

                else
                {
                    Logger.WriteMessage(source.Task, DeviceDict.ReadAt, $"Modbus ID {addr:X2}");
                    belsatorComFinder = new BelsaTorModbusFinder(portDevice.SerialPort, settings, addr);
                }

                // Ports already used by ASCII or Modbus devices are not opened here. A freshly
                // opened port gets a 100 ms pause before the first request.
                if (portDevice.Type == PortUsingType.Blank)
                {
                    Logger.WriteMessage(source.Task, PortDict.OpenPort, portDevice.SerialPort);
                    belsatorComFinder.Open();
                    System.Threading.Thread.Sleep(100);
                }


                // The same rxtext variable is reused for the string replies that follow.
                if (belsatorComFinder.GetModelName(out string rxtext) == RspState.Ok)
                {
                    device.Name = rxtext;
                    progress.Report(1);
                    if (belsatorComFinder.GetSerialNumber(out rxtext) == RspState.Ok)
                        device.SerialNum = rxtext;
                    else
                        device.SerialNum = "";

                    progress.Report(2);
                    if (belsatorComFinder.GetFirmwareRelease(out rxtext) == RspState.Ok)
                        device.Release.SetFWRelease(rxtext);
                    else
                        device.Release.SetFWRelease("1.000");

                    progress.Report(3);
                    if (belsatorComFinder.GetLibraryRelease(out rxtext) == RspState.Ok)
                        device.Release.SetFWLibRelease(rxtext);
                    else
                        device.Release.SetFWLibRelease("1.000");

                    progress.Report(4);
                    // The hardware setup also receives the release just set, so the release steps
                    // must come first.
                    if (belsatorComFinder.GetHardwareConfiguration(out System.Collections.BitArray rxBits) == RspState.Ok)
                        device.Hardware.SetHardwareConfiguration(rxBits, device.Release);
                    else
                        device.Hardware.SetHardwareConfiguration(new System.Collections.BitArray(16, false), device.Release);

                    progress.Report(5);
                    if (belsatorComFinder.GetChannelNumber(out byte u) == RspState.Ok)
                        device.ChannelCnt = u;
                    else
                        device.ChannelCnt = 0;

                    progress.Report(6);

                    Logger.WriteMessage(source.Task, DeviceDict.FindDevice, device.SerialNum);
                }
                else
                {
                    // When no device answers, a port opened here is closed and disposed. When a
                    // device is found, the port is left open.
                    device = null;

                    if (portDevice.Type == PortUsingType.Blank)
                    {
                        Logger.WriteMessage(source.Task, PortDict.ClosePort, portDevice.SerialPort);
                        belsatorComFinder.Close();
                        belsatorComFinder.Dispose();
                    }
                }
                completed = true;
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.AlreadyOpenPort);
            }
            catch (System.IO.IOException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.IOExcept);
            }
            catch (TimeoutException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Outtimed);
            }
            catch (Exception ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Unspecified, ex.Message);
            }

            // Reached after any caught exception; device is discarded even if some fields were
            // already read.
            if (!completed)
            {
                device = null;
                // The finder is null if the exception came before it was created. Ports this
                // method did not open are never closed.
                if (belsatorComFinder != null && portDevice.Type == PortUsingType.Blank)
                {
                    Logger.WriteMessage(source.Task, PortDict.ClosePort, portDevice.SerialPort);
                    belsatorComFinder.Close();
                    belsatorComFinder.Dispose();
                }
            }

            return device;
        }

        // Designer
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components before the base form disposes its controls.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and takes texts and layout from the form resources. It wires the
        /// three combo handlers, the search click and Load. The progress bar gets Maximum 6 and
        /// Step 1 to match the probe's reports, and the add button's DialogResult OK closes the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSingleDevice));
            tbResult = new TextBox();
            btnSearch = new Button();
            btnAddDevice = new Button();
            lblAddress = new Label();
            label1 = new Label();
            label3 = new Label();
            cbPort = new ComboBox();
            cbProtokoll = new ComboBox();
            progressBar1 = new ProgressBar();
            cbAddr = new ComboBox();
            SuspendLayout();

            // tbResult
            tbResult.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(tbResult, "tbResult");
            tbResult.Name = "tbResult";
            tbResult.ReadOnly = true;
            tbResult.TabStop = false;

            // btnSearch
            resources.ApplyResources(btnSearch, "btnSearch");
            btnSearch.Name = "btnSearch";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += Open_Click;

            // btnAddDevice
            btnAddDevice.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnAddDevice, "btnAddDevice");
            btnAddDevice.Name = "btnAddDevice";
            btnAddDevice.UseVisualStyleBackColor = true;

            // lblAddress
            resources.ApplyResources(lblAddress, "lblAddress");
            lblAddress.Name = "lblAddress";

            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            // label3
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";

            // cbPort
            cbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPort.FormattingEnabled = true;
            resources.ApplyResources(cbPort, "cbPort");
            cbPort.Name = "cbPort";
            cbPort.SelectedIndexChanged += CbPort_SelectedIndexChanged;

            // cbProtokoll
            cbProtokoll.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbProtokoll, "cbProtokoll");
            cbProtokoll.FormattingEnabled = true;
            cbProtokoll.Items.AddRange(new object[]
            {
                resources.GetString("cbProtokoll.Items"),
                resources.GetString("cbProtokoll.Items1")
            });
            cbProtokoll.Name = "cbProtokoll";
            cbProtokoll.SelectedIndexChanged += CbProtokoll_SelectedIndexChanged;

            // progressBar1
            resources.ApplyResources(progressBar1, "progressBar1");
            progressBar1.Maximum = 6;
            progressBar1.Name = "progressBar1";
            progressBar1.Step = 1;

            // cbAddr
            cbAddr.DropDownHeight = 66;
            cbAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbAddr, "cbAddr");
            cbAddr.FormattingEnabled = true;
            cbAddr.Name = "cbAddr";
            cbAddr.SelectedIndexChanged += CbAddr_SelectedIndexChanged;

            // FormSingleDevice
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cbAddr);
            Controls.Add(progressBar1);
            Controls.Add(cbProtokoll);
            Controls.Add(cbPort);
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(lblAddress);
            Controls.Add(btnAddDevice);
            Controls.Add(tbResult);
            Controls.Add(btnSearch);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSingleDevice";
            ShowInTaskbar = false;
            Load += FormSingleDevice_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
