/*
 * Scans serial ports for bus instruments, shows each found device as a checkable row and returns
 * the checked rows as items. A scan click clears the list, disables the controls, turns the scan
 * button into Stop and starts one Modbus finder per eligible port. Each finder reports found
 * devices and its own end through events, and device and progress reports are marshalled onto the
 * UI thread before touching controls. The controls come back once the last finder has ended.
 * Progress reads the static path totals that all finders share, and closing unhooks, stops and
 * disposes every finder before clearing those totals.
 */
using Belsator.Controls;
using Belsator.Device.Models;
using Belsator.Device.Models.Kalibration;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Device.Views.Kalibration
{
    /// <summary>
    /// Dialog that scans the given ports for instruments in the chosen bus address range and lets
    /// the user check the ones to return.
    /// </summary>
    public class FormModbusList : Form
    {
        private readonly Source source;
        /// <summary>
        /// Finders still running, keyed by serial port name: filled in BtnScann_Click, emptied
        /// entry by entry in PortDeviceIsReady or all at once on close, and its emptiness marks the
        /// end of a scan.
        /// </summary>
        private readonly ConcurrentDictionary<string, BackgroundFinderBase> listScanPorts = new ConcurrentDictionary<string, BackgroundFinderBase>();
        /// <summary>
        /// The caller's list, kept as given; each scan filters it by port type, and its count is
        /// the first progress maximum.
        /// </summary>
        private readonly List<PortDeviceBase> mPortDevs;
        /// <summary>
        /// One list instance reused by SelectedFoTemps on every read.
        /// </summary>
        private readonly List<BelsatorItem> mSelFoTemps;
        /// <summary>
        /// The same object goes to every finder and is bound to both address boxes on load.
        /// </summary>
        private readonly IComSettings settings;

        private IContainer components;
        private Button btnScann;
        private Button btnOK;
        private Button btnCancel;
        private StatusStrip statusStripFind;
        private NumericUpDown nudBusAddrMax;
        private Label lblBusAddrMax;
        private Button button1;
        private ExtToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel statusLabelFind;
        private ColumnHeader colHeadName;
        private ColumnHeader colHeadSerialNum;
        private ColumnHeader colHeadCom;
        private ColumnHeader colHeadAddr;
        private ColumnHeader colHeadChannels;
        private ColumnHeader colFWRelease;
        private ColumnHeader colFWLibRel;
        private ListView listViewDevs;
        private ColumnHeader colHardware;
        private NumericUpDown nudBusAdressMin;

        public FormModbusList(List<PortDeviceBase> portDevices, IComSettings settings)
        {
            // Must run first, because the next lines use the designer-created progress bar.
            InitializeComponent();
            this.source = new Source("BelsatorList", "Geräteauswahl:");
            this.settings = settings;
            this.mPortDevs = portDevices;
            this.mSelFoTemps = new List<BelsatorItem>();
            // Only a starting value; each scan replaces it with the total path count.
            toolStripProgressBar1.Maximum = this.mPortDevs.Count;
            // Subscribes to a static event, so the subscription outlives the form unless
            // FormClosing removes it.
            BackgroundFinderBase.PathsChanged += new EventHandler(BackgroundFinderBase_PathsChanged);
        }

        /// <summary>
        /// Rebuilt from the checked rows on every read, into the same list instance, so an earlier
        /// returned reference changes too.
        /// </summary>
        public List<BelsatorItem> SelectedFoTemps
        {
            get
            {
                this.mSelFoTemps.Clear();
                if (this.listViewDevs.Items.Count <= 0)
                    return this.mSelFoTemps;
                foreach (ListViewItem listViewItem in this.listViewDevs.Items)
                {
                    if (listViewItem.Checked)
                        this.mSelFoTemps.Add(new BelsatorItem(listViewItem.SubItems));
                }
                return this.mSelFoTemps;
            }
        }

        private void BackgroundFinderBase_PathsChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The static event can fire off the UI thread; Invoke reruns this handler on the
                // UI thread before touching the progress bar.
                this.Invoke(new EventHandler<EventArgs>(BackgroundFinderBase_PathsChanged), sender, e);
            }
            else
            {
                // Progress is the count of set bits over all ports, for example 3 on one port and
                // 5 on another gives 8.
                this.toolStripProgressBar1.Value = BackgroundFinderBase.TotalPaths.Sum<KeyValuePair<string, System.Collections.BitArray>>(x => x.Value.NumTrue());
            }
        }

        private void BtnScann_Click(object sender, EventArgs e)
        {
            try
            {
                // Old results are cleared even when there is nothing to scan.
                this.listViewDevs.Items.Clear();
                // With no ports the UI stays enabled and nothing is scanned.
                if (this.mPortDevs.Count == 0)
                {
                    Logger.WriteMessage(this.source.Task, PortDict.NoPorts);
                    return;
                }

                this.SetEnableUI(false);
                // Shared static totals are cleared before the new finders are created.
                BackgroundFinderBase.TotalPaths.Clear();
                // Maximum is assigned first, then Value takes that 0, so Value never exceeds
                // Maximum.
                this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Maximum = 0;
                Logger.WriteMessage(this.source.Task, DeviceDict.StartScan);
                // Stays false when every port has some other type; then no finder will ever report
                // ready, so the controls are re-enabled below.
                bool started = false;
                foreach (PortDeviceBase p in this.mPortDevs)
                {
                    // Only free ports and ports typed Rs485_Modbus or ReadBackModbus get a finder.
                    if (p.Type == Enums.PortUsingType.NotUsed || p.Type == Enums.PortUsingType.Rs485_Modbus || p.Type == Enums.PortUsingType.ReadBackModbus)
                    {
                        started = true;
                        ModbusBackgroundFinder port = new ModbusBackgroundFinder(p, settings);
                        // Recomputed after each finder is created, so Maximum covers every path in
                        // TotalPaths at that point, for example 254 plus 254 gives 508.
                        this.toolStripProgressBar1.Maximum = BackgroundFinderBase.TotalPaths.Sum<KeyValuePair<string, System.Collections.BitArray>>(x => x.Value.Count);
                        // Both handlers are attached before StartPortScan, so reports raised as
                        // soon as scanning starts still reach this form.
                        port.DeviceFound += new EventHandler<BelsatorItem>(this.DeviceFound);
                        port.PortScanReady += new EventHandler<string>(this.PortDeviceIsReady);
                        // Keyed by port name; PortDeviceIsReady removes the entry by the same
                        // name.
                        this.listScanPorts.GetOrAdd(p.SerialPort, port);
                        port.StartPortScan();
                    }
                }
                if (!started)
                    this.SetEnableUI(true);
            }
            catch (Exception ex)
            {
                Logger.ShowError(this.source.Stack("BtnScann_Click"), ErrorDict.ScanError, ex.Message);
            }
        }

        /// <summary>
        /// Only asks each finder to stop; the controls return later through PortDeviceIsReady once
        /// the dictionary is empty.
        /// </summary>
        private void BtnScannStop_Click(object sender, EventArgs e)
        {
            foreach (BackgroundFinderBase backgroundFinderBase in this.listScanPorts.Values)
                backgroundFinderBase.StopPortScan();
        }

        /// <summary>
        /// Checks every row, whatever its current state.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in this.listViewDevs.Items)
                listViewItem.Checked = true;
        }

        /// <summary>
        /// Rows are appended in the order the finders report them, with no check for duplicates.
        /// </summary>
        private void DeviceFound(object sender, BelsatorItem item)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler<BelsatorItem>(this.DeviceFound), sender, item);
            }
            else
            {
                // ToItem builds the row in the column order that SelectedFoTemps later reads back.
                this.listViewDevs.Items.Add(item.ToItem());
            }
        }

        private void FormBelsatorList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The static event would otherwise still hold this form and call into it after
            // closing.
            BackgroundFinderBase.PathsChanged -= new EventHandler(this.BackgroundFinderBase_PathsChanged);
            // Handlers are removed before StopPortScan, so anything raised while stopping no
            // longer calls into the closing form.
            foreach (BackgroundFinderBase finder in this.listScanPorts.Values)
            {
                if (finder is ModbusBackgroundFinder modbusFinder)
                {
                    modbusFinder.DeviceFound -= new EventHandler<BelsatorItem>(this.DeviceFound);
                    modbusFinder.PortScanReady -= new EventHandler<string>(this.PortDeviceIsReady);
                }
                finder.StopPortScan();
                finder.Dispose();
            }
            this.listScanPorts.Clear();
            // Clears the static totals shared with every finder, so the next scan starts from
            // zero.
            BackgroundFinderBase.TotalPaths.Clear();
        }

        private void FormBelsatorList_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged writes every change straight back into settings; loading the bound
            // values may also fire the range handlers below.
            this.nudBusAdressMin.DataBindings.Add("Value", this.settings, "MinModbusAdr", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudBusAddrMax.DataBindings.Add("Value", this.settings, "MaxModbusAdr", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// The message is the port name used as the dictionary key. An unknown name removes and
        /// disposes nothing, but the emptiness check still runs.
        /// </summary>
        private void PortDeviceIsReady(object sender, string msg)
        {
            if (this.listScanPorts.TryRemove(msg, out BackgroundFinderBase port))
                port.Dispose();
            // Controls come back only when the last tracked finder has reported ready.
            if (this.listScanPorts.IsEmpty)
                this.SetEnableUI(true);
        }

        /// <summary>
        /// The old Click handler is removed before the new one is added, so the button never runs
        /// both Scan and Stop.
        /// </summary>
        private void SetEnableUI(bool value)
        {
            // Re-enabling resets progress and shows the row count, for example 3 rows give "3
            // Geräte gefunden".
            if (value)
            {
                this.btnScann.Text = "Scan";
                this.btnScann.Click -= new EventHandler(BtnScannStop_Click);
                this.btnScann.Click += new EventHandler(BtnScann_Click);
                this.toolStripProgressBar1.Value = 0;
                this.statusLabelFind.Text = Convert.ToString(this.listViewDevs.Items.Count) + " Geräte gefunden";
            }
            else
            {
                this.btnScann.Text = "Stop";
                this.btnScann.Click -= new EventHandler(BtnScann_Click);
                this.btnScann.Click += new EventHandler(this.BtnScannStop_Click);
            }
            // OK, Select All and the list are locked while scanning. Cancel is left as it is, so
            // the dialog can still be closed mid-scan, and FormClosing then stops the finders.
            this.btnOK.Enabled = value;
            this.button1.Enabled = value;
            this.listViewDevs.Enabled = value;
        }

        /// <summary>
        /// Also runs when the bound setting loads, so a stored max at or below min pulls min down,
        /// which is then written back to settings.
        /// </summary>
        private void NudBusAddrMax_ValueChanged(object sender, EventArgs e)
        {
            // Keeps min below max; max is at least 2, so max minus 1 is never under min's minimum
            // of 1.
            if (this.nudBusAddrMax.Value <= this.nudBusAdressMin.Value)
                this.nudBusAdressMin.Value = this.nudBusAddrMax.Value - 1M;
        }

        /// <summary>
        /// For example, min raised to 40 while max is 40 pushes max to 41.
        /// </summary>
        private void NudBusAdressMin_ValueChanged(object sender, EventArgs e)
        {
            // Min is at most 254, so min plus 1 never exceeds max's maximum of 255.
            if (this.nudBusAdressMin.Value >= this.nudBusAddrMax.Value)
                this.nudBusAddrMax.Value = this.nudBusAdressMin.Value + 1M;
        }

        /// <summary>
        /// Releases the designer container when disposing, then the form's own handles through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog layout. Scan is the button's initial Click handler, and SetEnableUI
        /// swaps it later. The address ranges are 1 to 254 for min and 2 to 255 for max, which the
        /// value-changed handlers rely on. The hardware column has width 0, so it is hidden but its
        /// subitem is still carried into returned items.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnScann = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusStripFind = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new Belsator.Controls.ExtToolStripProgressBar();
            this.statusLabelFind = new System.Windows.Forms.ToolStripStatusLabel();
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
            this.nudBusAdressMin = new System.Windows.Forms.NumericUpDown();
            this.statusStripFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAddrMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAdressMin)).BeginInit();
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
            // nudBusAddrMax
            // 
            this.nudBusAddrMax.Location = new System.Drawing.Point(374, 276);
            this.nudBusAddrMax.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudBusAddrMax.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudBusAddrMax.Name = "nudBusAddrMax";
            this.nudBusAddrMax.Size = new System.Drawing.Size(81, 20);
            this.nudBusAddrMax.TabIndex = 10;
            this.nudBusAddrMax.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudBusAddrMax.ValueChanged += new System.EventHandler(this.NudBusAddrMax_ValueChanged);
            // 
            // lblBusAddrMax
            // 
            this.lblBusAddrMax.AutoSize = true;
            this.lblBusAddrMax.Location = new System.Drawing.Point(196, 278);
            this.lblBusAddrMax.Name = "lblBusAddrMax";
            this.lblBusAddrMax.Size = new System.Drawing.Size(77, 13);
            this.lblBusAddrMax.TabIndex = 11;
            this.lblBusAddrMax.Text = "Bus Addresses";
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
            // nudBusAdressMin
            // 
            this.nudBusAdressMin.Location = new System.Drawing.Point(288, 276);
            this.nudBusAdressMin.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.nudBusAdressMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBusAdressMin.Name = "nudBusAdressMin";
            this.nudBusAdressMin.Size = new System.Drawing.Size(80, 20);
            this.nudBusAdressMin.TabIndex = 14;
            this.nudBusAdressMin.TabStop = false;
            this.nudBusAdressMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBusAdressMin.ValueChanged += new System.EventHandler(this.NudBusAdressMin_ValueChanged);
            // 
            // FormModbusList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 354);
            this.Controls.Add(this.nudBusAdressMin);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblBusAddrMax);
            this.Controls.Add(this.nudBusAddrMax);
            this.Controls.Add(this.statusStripFind);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnScann);
            this.Controls.Add(this.listViewDevs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormModbusList";
            this.ShowIcon = false;
            this.Text = "BELSATOR Search";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBelsatorList_FormClosing);
            this.Load += new System.EventHandler(this.FormBelsatorList_Load);
            this.statusStripFind.ResumeLayout(false);
            this.statusStripFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAddrMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBusAdressMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
