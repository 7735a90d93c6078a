/*
 * Dialog that scans serial ports for ASCII devices and lets the user check which found devices to
 * take. Pressing Scan starts one AsciiBackgroundFinder per eligible port, records it in
 * listScanPorts under the port's SerialPort name, and feeds its DeviceFound events into the
 * checkbox list. The progress bar follows the static BackgroundFinderBase.TotalPaths dictionary,
 * which every finder shares. While a scan runs, the Scan button becomes Stop and the list, OK and
 * Select All are disabled. The controls come back when the last finder reports PortScanReady and
 * the dictionary is empty. After the dialog closes, the caller reads the checked rows through
 * SelectedFoTemps.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Device.Models;
using Belsator.Device.Models.Kalibration;
using Belsator.Device.Utilities;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Views.Kalibration
{
    public partial class FormAsciiList : Form
    {
        /// <summary>
        /// Caller's list, kept by reference; its Count only seeds the first progress maximum.
        /// </summary>
        private readonly List<PortDeviceBase> mPortDevs;
        private readonly List<BelsatorItem> mSelFoTemps;
        /// <summary>
        /// Running finders keyed by port.SerialPort; an empty dictionary means no scan is active,
        /// which PortDeviceIsReady and BtnScann_Click use to restore the UI.
        /// </summary>
        private readonly ConcurrentDictionary<string, BackgroundFinderBase> listScanPorts = new ConcurrentDictionary<string, BackgroundFinderBase>();
        private readonly IComSettings settings;
        private readonly Source source;

        public FormAsciiList(List<PortDeviceBase> portDevices, IComSettings settings)
        {
            this.InitializeComponent();

            this.source = new Source("BelsatorList", "Geräteauswahl:");
            this.settings = settings;
            this.mPortDevs = portDevices;
            this.mSelFoTemps = new List<BelsatorItem>();
            this.toolStripProgressBar1.Maximum = this.mPortDevs.Count;
            // A static event holds a reference to this form until FormClosing unsubscribes it.
            BackgroundFinderBase.PathsChanged += BackgroundFinderBase_PathsChanged;
        }

        /// <summary>
        /// Rebuilt from the checked rows on every read, and the same list instance is returned each
        /// time, so a list the caller holds from an earlier read changes on the next read.
        /// </summary>
        public List<BelsatorItem> SelectedFoTemps
        {
            get
            {
                this.mSelFoTemps.Clear();
                if (this.listViewDevs.Items.Count <= 0) return this.mSelFoTemps;

                // gewählte Thermometer auflisten
                foreach (ListViewItem item in this.listViewDevs.Items)
                {
                    if (item.Checked)
                    {
                        this.mSelFoTemps.Add(new BelsatorItem(item.SubItems));
                    }
                }
                return this.mSelFoTemps;
            }
        }

        private void BackgroundFinderBase_PathsChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Finders can raise this from worker threads, so the call is re-run on the UI
                // thread before touching the progress bar.
                this.Invoke(new EventHandler<EventArgs>(this.BackgroundFinderBase_PathsChanged), sender, e);
            }
            else
            {
                // Progress is the sum of NumTrue over every entry in the shared TotalPaths
                // dictionary.
                this.toolStripProgressBar1.Value = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.NumTrue());
            }
        }

        private void BtnScann_Click(object sender, EventArgs e)
        {
            try
            {
                // alte Items löschen
                this.listViewDevs.Items.Clear();

                // With no ports, this logs and returns before the UI is disabled, so the dialog
                // stays usable.
                if (this.mPortDevs.Count == 0)
                {
                    Logger.WriteMessage(this.source.Task, PortDict.NoPorts);
                    return;
                }

                this.SetEnableUI(false);

                // Shared counters are reset before new finders register their paths, so paths from
                // an earlier scan are not counted.
                BackgroundFinderBase.TotalPaths.Clear(); // clear total addr in the paths dictionary
                this.toolStripProgressBar1.Value = 0; // progress bar reset
                this.toolStripProgressBar1.Maximum = 0; // progress bar reset
                Logger.WriteMessage(this.source.Task, DeviceDict.StartScan);

                foreach (var port in this.mPortDevs)
                {
                    // Only ports that are unused or already set to an ASCII type are scanned;
                    // other port types are skipped.
                    if (port.Type == Enums.PortUsingType.NotUsed || port.Type == Enums.PortUsingType.BelsatorASCII || port.Type == Enums.PortUsingType.BelsatorHIDASCII)
                    {
                        var bw = new AsciiBackgroundFinder(port, this.settings);
                        // Recomputed after each finder is created, so the maximum covers every
                        // path in TotalPaths so far.
                        this.toolStripProgressBar1.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count); // total progress update
                        bw.DeviceFound += this.DeviceFound; // Belsator gefunden
                        bw.PortScanReady += this.PortDeviceIsReady; //neues Event für den Scanabschluss
                        this.listScanPorts.GetOrAdd(port.SerialPort, bw);
                        bw.StartPortScan();
                    }
                }

                // With no port to scan, no finder reports ready, so the UI is restored here.
                if (this.listScanPorts.IsEmpty)
                {
                    this.SetEnableUI(true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user instead of being rethrown.
                Logger.ShowError(this.source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ScanError, ex.Message);
            }
        }

        /// <summary>
        /// Attached to btnScann only while a scan runs; it asks every registered finder to stop.
        /// </summary>
        private void BtnScannStop_Click(object sender, EventArgs e)
        {
            foreach (BackgroundFinderBase belsator in this.listScanPorts.Values)
            {
                belsator.StopPortScan();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewDevs.Items)
            {
                item.Checked = true;
            }
        }

        private void DeviceFound(object sender, BelsatorItem item)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<BelsatorItem>(this.DeviceFound), sender, item);
            }
            else
            {
                this.listViewDevs.Items.Add(item.ToItem());
            }
        }

        private void FormBelsatorList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each finder is unhooked before it is stopped and disposed, so no late events reach
            // the closing form; TryRemove skips any finder that PortDeviceIsReady has already
            // removed.
            BackgroundFinderBase.PathsChanged -= this.BackgroundFinderBase_PathsChanged; // remove event on close
            foreach (var key in this.listScanPorts.Keys)
            {
                if (this.listScanPorts.TryRemove(key, out BackgroundFinderBase worker))
                {
                    if (worker is AsciiBackgroundFinder finder)
                    {
                        finder.DeviceFound -= this.DeviceFound;
                        finder.PortScanReady -= this.PortDeviceIsReady;
                    }
                    worker.StopPortScan();
                    worker.Dispose();
                }
            }
            // Clears the shared static paths so a later dialog starts from zero.
            BackgroundFinderBase.TotalPaths.Clear();
        }

        private void FormBelsatorList_Load(object sender, EventArgs e)
        {
            // Bus Address Enable
            this.nudBusAddrMax.DataBindings.Add("Value", this.settings, "MaxAsciiAdr", false, DataSourceUpdateMode.OnPropertyChanged);
            // The checkbox and Enabled share BusAdrEnable with OnPropertyChanged updates, so
            // checking the box enables the address field at once.
            this.nudBusAddrMax.DataBindings.Add("Enabled", this.settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cbBusAddrEnable.DataBindings.Add("Checked", this.settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Ermittlung der gesamten BelsatorElemente abschließen
        /// </summary>
        private void PortDeviceIsReady(object sender, string msg)
        {
            // msg is used as the dictionary key, so it must match the port.SerialPort used in
            // BtnScann_Click.
            if (this.listScanPorts.TryRemove(msg, out BackgroundFinderBase worker))
            {
                worker.Dispose();
            }
            if (this.listScanPorts.IsEmpty)
            {
                this.SetEnableUI(true);
            }
        }

        /// <summary>
        /// The handler is removed before it is added, so exactly one Click handler stays on the
        /// button: false switches it to Stop, and true switches it back to Scan.
        /// </summary>
        private void SetEnableUI(bool value)
        {
            if(value)
            {
                this.btnScann.Text = "Scan";
                this.btnScann.Click -= this.BtnScannStop_Click;
                this.btnScann.Click += this.BtnScann_Click;
                this.toolStripProgressBar1.Value = 0; // progress bar reset
                // For example, three rows found gives "3 Geräte gefunden".
                this.statusLabelFind.Text = Convert.ToString(this.listViewDevs.Items.Count) + " Geräte gefunden";
            }
            else
            {
                this.btnScann.Text = "Stop";
                this.btnScann.Click -= this.BtnScann_Click;
                this.btnScann.Click += this.BtnScannStop_Click;
            }

            this.btnOK.Enabled = value;
            this.button1.Enabled = value;
            this.listViewDevs.Enabled = value;
        }
    }
}
