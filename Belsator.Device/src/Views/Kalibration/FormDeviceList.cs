/*
 * Shows a dialog that scans serial ports for measuring devices over ASCII or Modbus within a bus
 * address range, and returns the rows the user ticks. Scan starts one BackgroundFinderBase per
 * eligible port and keeps it in listScanPorts under its serial port name. Each finder reports
 * found devices and its own completion through events that may arrive off the UI thread, so the
 * handlers marshal back before touching controls. The progress bar reads the static
 * BackgroundFinderBase.TotalPaths, which is cleared at scan start and on closing. When the last
 * finder reports ready, the Scan/Stop button and the result controls are restored.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belsator.Controls;
using Belsator.Device.Models;
using Belsator.Device.Models.Kalibration;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;

namespace Belsator.Device.Views.Kalibration;

public class FormDeviceList : Form
{
    private readonly ComType comType;
    private readonly List<PortDeviceBase> portDevices;
    private readonly IComSettings settings;

    private IContainer? components = null;
    private Button btnScann;
    private Button btnOK;
    private Button btnCancel;
    private StatusStrip statusStripFind;
    private Label lblBusAddrMax;
    private Button btnSelectAll;
    private ExtToolStripProgressBar toolStripProgressBar1;
    private ToolStripStatusLabel statusLabelFind;
    private ColumnHeader colHeadName;
    private ColumnHeader colHeadSerialNum;
    private ColumnHeader colHeadCom;
    private ColumnHeader colHeadBusAddr;
    private ColumnHeader colHeadChannels;
    private ColumnHeader colFWRelease;
    private ColumnHeader colFWLibRel;
    private ListView listViewDevs;
    private ColumnHeader colHardware;
    private ColumnHeader colHeadModuleAddr;
    private NumericUpDown nudBusAddrMin;
    private NumericUpDown nudBusAddrMax;
    private CheckBox cbBusAddrEnable;
    private TextBox tbModbusSettings;
    private Label label1;
    private Button btnModbus;

    /// <summary>
    /// Running finders keyed by serial port name; an empty dictionary means no scan is in progress.
    /// </summary>
    private readonly ConcurrentDictionary<string, BackgroundFinderBase> listScanPorts = new();

    public FormDeviceList(List<PortDeviceBase> portDevices, IComSettings settings, ComType comType)
    {
        // Must run first because every control field is null until it returns.
        InitializeComponent();
        this.portDevices = portDevices;
        this.settings = settings;
        this.comType = comType;

        // Ranges are set before the bindings push the saved addresses in, because a NumericUpDown
        // throws on a Value outside its range, and the default Maximum of 100 would reject, say, a
        // saved maximum of 200.
        ConfigureAddressRange();
        SetupBindings();
        SetupCustomUi();
        if (comType == ComType.Ascii)
            Text = "BELSATOR Ascii Search";
        else
            Text = "BELSATOR Modbus Search";

        // Only the starting range, since a scan resets it to 0 and rebuilds it from TotalPaths.
        toolStripProgressBar1.Maximum = portDevices.Count;

        BackgroundFinderBase.PathsChanged += BackgroundFinderBase_PathsChanged;
    }

    /// <summary>
    /// Rebuilds a BelsatorItem from the sub-items of each checked row, so the column order set in
    /// InitializeComponent must match what BelsatorItem reads; an empty list gives an empty result.
    /// </summary>
    public List<BelsatorItem> GetSelectedFotemps
    {
        get
        {
            var list = new List<BelsatorItem>();
            if (listViewDevs.Items.Count <= 0) return list;

            foreach (ListViewItem item in listViewDevs.Items)
                if (item.Checked)
                    list.Add(new BelsatorItem(item.SubItems));
            return list;
        }
    }

    #region Helper
    public BackgroundFinderBase GetBackgroundFinder(PortDeviceBase pd)
    {
        if (comType == ComType.Ascii)
            return new AsciiBackgroundFinder(pd, settings);

        return new ModbusBackgroundFinder(pd, settings);
    }

    private void BackgroundFinderBase_PathsChanged(object? sender, EventArgs e)
    {
        // Finders raise this from their own threads, and WinForms controls may only be changed on
        // the thread that created them.
        if (InvokeRequired)
        {
            Invoke(new EventHandler<EventArgs>(BackgroundFinderBase_PathsChanged), sender, e);
            return;
        }

        // Progress is the sum of NumTrue over every TotalPaths entry, covering all ports at once.
        toolStripProgressBar1.Value = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.NumTrue());
    }

    private void BtnScann_Click(object? sender, EventArgs e)
    {
        try
        {
            listViewDevs.Items.Clear();
            if (portDevices.Count == 0)
            {
                Logger.WriteMessage(PortDict.NoPorts);
                return;
            }

            SetEnableUI(false);
            // TotalPaths is static and shared, so entries from an earlier scan would otherwise
            // inflate both Maximum and Value.
            BackgroundFinderBase.TotalPaths.Clear();
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 0;

            foreach (var pd in portDevices)
            {
                // Winsta and Gateway ports are never scanned here.
                if (pd.Type == PortUsingType.Winsta || pd.Type == PortUsingType.Gateway) continue;

                BackgroundFinderBase bf = GetBackgroundFinder(pd);

                // Recomputed after each finder is created, as the sum of Count over all TotalPaths
                // entries.
                toolStripProgressBar1.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count);

                bf.DeviceFound += DeviceFound;
                bf.PortScanReady += PortDeviceIsReady;

                // The key must equal the string the finder later passes to PortDeviceIsReady, or
                // it is never removed and the UI stays disabled.
                listScanPorts.GetOrAdd(pd.SerialPort, bf);
                bf.StartPortScan();
            }

            // If every port was skipped, no finder will ever report ready, so the UI is restored
            // at once.
            if (listScanPorts.IsEmpty) SetEnableUI(true);
        }
        catch (Exception ex)
        {
            Logger.ShowError(ErrorDict.ScanError, ex);
        }
    }

    private void BtnScannStop_Click(object? sender, EventArgs e)
    {
        foreach (BackgroundFinderBase bf in listScanPorts.Values)
            bf.StopPortScan();
    }

    private void BtnSelectAll_Click(object? sender, EventArgs e)
    {
        foreach (ListViewItem item in listViewDevs.Items) item.Checked = true;
    }

    private void ConfigureAddressRange()
    {
        // Each minimum's top is one below its maximum's top, so the min-below-max rule in the
        // ValueChanged handlers can always be met.
        if (comType == ComType.Ascii)
        {
            nudBusAddrMin.Minimum = 0;
            nudBusAddrMin.Maximum = 254; // hard coded

            nudBusAddrMax.Minimum = 1;
            nudBusAddrMax.Maximum = 255; // hard coded
            nudBusAddrMin.Value = settings.MinAsciiAdr;
            nudBusAddrMax.Value = settings.MaxAsciiAdr;
        }
        else
        {
            nudBusAddrMin.Minimum = 1;
            nudBusAddrMin.Maximum = 254;

            nudBusAddrMax.Minimum = 2;
            nudBusAddrMax.Maximum = 255;
            nudBusAddrMin.Value = settings.MinModbusAdr;
            nudBusAddrMax.Value = settings.MaxModbusAdr;
        }
    }

    private void DeviceFound(object? sender, BelsatorItem item)
    {
        if (InvokeRequired)
        {
            Invoke(new EventHandler<BelsatorItem>(DeviceFound), sender, item);
            return;
        }

        listViewDevs.Items.Add(item.ToItem());
    }

    private void FormDeviceList_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The event is static, so without unsubscribing it would keep this form reachable and call
        // into it after disposal.
        BackgroundFinderBase.PathsChanged -= BackgroundFinderBase_PathsChanged;
        foreach (BackgroundFinderBase bf in listScanPorts.Values)
        {
            bf.DeviceFound -= DeviceFound;
            bf.PortScanReady -= PortDeviceIsReady;
            bf.StopPortScan();
            bf.Dispose();
        }
        listScanPorts.Clear();
        BackgroundFinderBase.TotalPaths.Clear();
    }

    private void NudBusAddrMax_ValueChanged(object sender, EventArgs e)
    {
        // Keeps min strictly below max: lowering max from 20 to 10 while min is 10 sets min to 9;
        // that change then fails the check in the other handler, so the two never loop.
        if (nudBusAddrMax.Value <= nudBusAddrMin.Value) nudBusAddrMin.Value = nudBusAddrMax.Value - 1;
    }

    private void NudBusAdressMin_ValueChanged(object sender, EventArgs e)
    {
        if (nudBusAddrMin.Value >= nudBusAddrMax.Value) nudBusAddrMax.Value = nudBusAddrMin.Value + 1;
    }

    private void PortDeviceIsReady(object? sender, string msg)
    {
        if (InvokeRequired)
        {
            Invoke(new EventHandler<string>(PortDeviceIsReady), sender, msg);
            return;
        }

        // The message is the serial port name used as the key at scan start; the finished finder
        // is disposed here.
        if (listScanPorts.TryRemove(msg, out BackgroundFinderBase? bf)) bf.Dispose();

        if (listScanPorts.IsEmpty) SetEnableUI(true);
    }

    private void SetEnableUI(bool value)
    {
        if (value)
        {
            btnScann.Text = "Scan";
            // Removing before adding leaves exactly one handler on the button, so each click runs
            // only Scan or only Stop; removing a handler that is not attached does nothing.
            btnScann.Click -= BtnScannStop_Click;
            btnScann.Click += BtnScann_Click;

            toolStripProgressBar1.Value = 0;
            statusLabelFind.Text = Convert.ToString(listViewDevs.Items.Count) + " Geräte gefunden";
        }
        else
        {
            btnScann.Text = "Stop";
            btnScann.Click -= BtnScann_Click;
            btnScann.Click += BtnScannStop_Click;

            statusLabelFind.Text = "Suche...";
        }

        // Results stay locked during a scan so OK cannot return a partial list while rows are
        // still being added.
        btnOK.Enabled = value;
        btnSelectAll.Enabled = value;
        listViewDevs.Enabled = value;
    }

    private void SetupBindings()
    {
        if (comType == ComType.Ascii)
        {
            // OnPropertyChanged writes every change straight back into the settings object rather
            // than waiting for validation.
            nudBusAddrMin.DataBindings.Add("Value", settings, "MinAsciiAdr", false,
                DataSourceUpdateMode.OnPropertyChanged);
            nudBusAddrMin.DataBindings.Add("Enabled", settings, "BusAdrEnable", false,
                DataSourceUpdateMode.OnPropertyChanged);

            nudBusAddrMax.DataBindings.Add("Value", settings, "MaxAsciiAdr", false,
                DataSourceUpdateMode.OnPropertyChanged);
            nudBusAddrMax.DataBindings.Add("Enabled", settings, "BusAdrEnable", false,
                DataSourceUpdateMode.OnPropertyChanged);

            cbBusAddrEnable.DataBindings.Add("Checked", settings, "BusAdrEnable", false,
                DataSourceUpdateMode.OnPropertyChanged);
        }
        else
        {
            // The Modbus path binds no Enabled state, so its address fields are always editable.
            nudBusAddrMin.DataBindings.Add("Value", settings, "MinModbusAdr", false,
                DataSourceUpdateMode.OnPropertyChanged);

            nudBusAddrMax.DataBindings.Add("Value", settings, "MaxModbusAdr", false,
                DataSourceUpdateMode.OnPropertyChanged);

            tbModbusSettings.Text = settings.ModbusSettings.Description();
        }
    }

    private void SetupCustomUi()
    {
        cbBusAddrEnable.Visible = comType == ComType.Ascii;

        btnModbus.Visible = comType == ComType.Modbus;
        tbModbusSettings.Visible = comType == ComType.Modbus;
        label1.Visible = comType == ComType.Modbus;

        // Attached only for Modbus, and only an OK result replaces the settings and refreshes the
        // read-only description box.
        if (comType == ComType.Modbus)
            btnModbus.Click += (s, e) =>
            {
                DialogEnumResult<ModbusType> ret = EnumDialog.Show("Modbus Settings", settings.ModbusSettings);
                if (ret.DialogResult == DialogResult.OK)
                {
                    settings.ModbusSettings = ret.Value;
                    tbModbusSettings.Text = settings.ModbusSettings.Description();
                }
            };
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls; the Hardware column has width 0, so it stays hidden while still holding
    /// a sub-item for BelsatorItem.
    /// </summary>
    private void InitializeComponent()
    {
        btnScann = new Button();
        btnOK = new Button();
        btnCancel = new Button();
        statusStripFind = new StatusStrip();
        toolStripProgressBar1 = new ExtToolStripProgressBar();
        statusLabelFind = new ToolStripStatusLabel();
        nudBusAddrMax = new NumericUpDown();
        lblBusAddrMax = new Label();
        btnSelectAll = new Button();
        colHeadName = new ColumnHeader();
        colHeadSerialNum = new ColumnHeader();
        colHeadCom = new ColumnHeader();
        colHeadBusAddr = new ColumnHeader();
        colHeadChannels = new ColumnHeader();
        colFWRelease = new ColumnHeader();
        colFWLibRel = new ColumnHeader();
        listViewDevs = new ListView();
        colHeadModuleAddr = new ColumnHeader();
        colHardware = new ColumnHeader();
        nudBusAddrMin = new NumericUpDown();
        cbBusAddrEnable = new CheckBox();
        tbModbusSettings = new TextBox();
        label1 = new Label();
        btnModbus = new Button();
        statusStripFind.SuspendLayout();
        ((ISupportInitialize)nudBusAddrMax).BeginInit();
        ((ISupportInitialize)nudBusAddrMin).BeginInit();
        SuspendLayout();
        //
        // btnScann
        //
        btnScann.Location = new Point(10, 301);
        btnScann.Name = "btnScann";
        btnScann.Size = new Size(90, 20);
        btnScann.TabIndex = 2;
        btnScann.Text = "Scan";
        btnScann.UseVisualStyleBackColor = true;
        btnScann.Click += BtnScann_Click;
        //
        // btnOK
        //
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new Point(320, 301);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(90, 20);
        btnOK.TabIndex = 6;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        //
        // btnCancel
        //
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(418, 301);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(90, 20);
        btnCancel.TabIndex = 7;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        //
        // statusStripFind
        //
        statusStripFind.Items.AddRange(new ToolStripItem[] { toolStripProgressBar1, statusLabelFind });
        statusStripFind.Location = new Point(0, 332);
        statusStripFind.Name = "statusStripFind";
        statusStripFind.Size = new Size(520, 22);
        statusStripFind.TabIndex = 8;
        statusStripFind.Text = "statusStrip1";
        //
        // toolStripProgressBar1
        //
        toolStripProgressBar1.Margin = new Padding(10, 3, 1, 3);
        toolStripProgressBar1.Name = "toolStripProgressBar1";
        toolStripProgressBar1.Size = new Size(90, 16);
        toolStripProgressBar1.Step = 1;
        //
        // statusLabelFind
        //
        statusLabelFind.Name = "statusLabelFind";
        statusLabelFind.Size = new Size(0, 17);
        //
        // nudBusAddrMax
        //
        nudBusAddrMax.Location = new Point(418, 273);
        nudBusAddrMax.Name = "nudBusAddrMax";
        nudBusAddrMax.Size = new Size(90, 20);
        nudBusAddrMax.TabIndex = 10;
        nudBusAddrMax.ValueChanged += NudBusAddrMax_ValueChanged;
        //
        // lblBusAddrMax
        //
        lblBusAddrMax.AutoSize = true;
        lblBusAddrMax.Location = new Point(237, 277);
        lblBusAddrMax.Name = "lblBusAddrMax";
        lblBusAddrMax.Size = new Size(77, 13);
        lblBusAddrMax.TabIndex = 11;
        lblBusAddrMax.Text = "Bus Addresses";
        //
        // btnSelectAll
        //
        btnSelectAll.Location = new Point(106, 301);
        btnSelectAll.Name = "btnSelectAll";
        btnSelectAll.Size = new Size(90, 20);
        btnSelectAll.TabIndex = 13;
        btnSelectAll.Text = "Select All";
        btnSelectAll.UseVisualStyleBackColor = true;
        btnSelectAll.Click += BtnSelectAll_Click;
        //
        // colHeadName
        //
        colHeadName.Text = "Name";
        colHeadName.Width = 100;
        //
        // colHeadSerialNum
        //
        colHeadSerialNum.Text = "Serial ID";
        colHeadSerialNum.TextAlign = HorizontalAlignment.Center;
        colHeadSerialNum.Width = 80;
        //
        // colHeadCom
        //
        colHeadCom.Text = "COM";
        colHeadCom.TextAlign = HorizontalAlignment.Center;
        colHeadCom.Width = 80;
        //
        // colHeadBusAddr
        //
        colHeadBusAddr.Text = "Adr";
        colHeadBusAddr.TextAlign = HorizontalAlignment.Center;
        colHeadBusAddr.Width = 30;
        //
        // colHeadChannels
        //
        colHeadChannels.Text = "Ch";
        colHeadChannels.TextAlign = HorizontalAlignment.Center;
        colHeadChannels.Width = 30;
        //
        // colFWRelease
        //
        colFWRelease.Text = "FWRel";
        colFWRelease.TextAlign = HorizontalAlignment.Center;
        //
        // colFWLibRel
        //
        colFWLibRel.Text = "FWLib";
        colFWLibRel.TextAlign = HorizontalAlignment.Center;
        //
        // listViewDevs
        //
        listViewDevs.CheckBoxes = true;
        listViewDevs.Columns.AddRange(new ColumnHeader[]
        {
            colHeadName, colHeadSerialNum, colHeadCom, colHeadBusAddr, colHeadModuleAddr, colHeadChannels,
            colFWRelease, colFWLibRel, colHardware
        });
        listViewDevs.FullRowSelect = true;
        listViewDevs.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        listViewDevs.HideSelection = false;
        listViewDevs.ImeMode = ImeMode.On;
        listViewDevs.Location = new Point(10, 10);
        listViewDevs.MultiSelect = false;
        listViewDevs.Name = "listViewDevs";
        listViewDevs.Size = new Size(498, 257);
        listViewDevs.TabIndex = 0;
        listViewDevs.UseCompatibleStateImageBehavior = false;
        listViewDevs.View = View.Details;
        //
        // colHeadModuleAddr
        //
        colHeadModuleAddr.Text = "Module";
        colHeadModuleAddr.TextAlign = HorizontalAlignment.Center;
        colHeadModuleAddr.Width = 50;
        //
        // colHardware
        //
        colHardware.Width = 0;
        //
        // nudBusAddrMin
        //
        nudBusAddrMin.Location = new Point(320, 273);
        nudBusAddrMin.Name = "nudBusAddrMin";
        nudBusAddrMin.Size = new Size(90, 20);
        nudBusAddrMin.TabIndex = 14;
        nudBusAddrMin.TabStop = false;
        nudBusAddrMin.ValueChanged += NudBusAdressMin_ValueChanged;
        //
        // cbBusAddrEnable
        //
        cbBusAddrEnable.AutoSize = true;
        cbBusAddrEnable.CheckAlign = ContentAlignment.MiddleRight;
        cbBusAddrEnable.Location = new Point(10, 276);
        cbBusAddrEnable.Name = "cbBusAddrEnable";
        cbBusAddrEnable.Size = new Size(130, 17);
        cbBusAddrEnable.TabIndex = 15;
        cbBusAddrEnable.Text = "Bus Address Enabled:";
        cbBusAddrEnable.UseVisualStyleBackColor = true;
        //
        // tbModbusSettings
        //
        tbModbusSettings.Location = new Point(91, 273);
        tbModbusSettings.Name = "tbModbusSettings";
        tbModbusSettings.ReadOnly = true;
        tbModbusSettings.Size = new Size(90, 20);
        tbModbusSettings.TabIndex = 121;
        //
        // label1
        //
        label1.AutoSize = true;
        label1.Location = new Point(12, 277);
        label1.Name = "label1";
        label1.Size = new Size(73, 13);
        label1.TabIndex = 120;
        label1.Text = "Modbus Conf:";
        //
        // btnModbus
        //
        btnModbus.BackgroundImage = Belsator.Device.Properties.Resources.schreiben;
        btnModbus.BackgroundImageLayout = ImageLayout.Stretch;
        btnModbus.Enabled = true;
        btnModbus.Location = new Point(190, 273);
        btnModbus.Name = "btnModbus";
        btnModbus.Size = new Size(20, 20);
        btnModbus.TabIndex = 119;
        btnModbus.UseVisualStyleBackColor = true;
        //
        // FormDeviceList
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(520, 354);
        Controls.Add(nudBusAddrMin);
        Controls.Add(btnSelectAll);
        Controls.Add(lblBusAddrMax);
        Controls.Add(nudBusAddrMax);
        Controls.Add(statusStripFind);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Controls.Add(btnScann);
        Controls.Add(listViewDevs);
        Controls.Add(tbModbusSettings);
        Controls.Add(label1);
        Controls.Add(btnModbus);
        Controls.Add(cbBusAddrEnable);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormDeviceList";
        ShowIcon = false;
        Text = "BELSATOR Device Search";
        FormClosing += FormDeviceList_FormClosing;
        statusStripFind.ResumeLayout(false);
        statusStripFind.PerformLayout();
        ((ISupportInitialize)nudBusAddrMax).EndInit();
        ((ISupportInitialize)nudBusAddrMin).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
