/*
 * Shows one measuring module as a header (name, serial number, read-type indicator) above one
 * UCChannelclass per channel, with a context menu for module actions. A System.Timers.Timer calls
 * modul.GetTemperature repeatedly. Its interval is driven by the vsl list of named measuring
 * times, which the static channel events and the "main" entry of the temperature-update menu item
 * fill and empty. Lock events from channels that share this module's serial number disable the
 * read-type choices until every lock is released. Activate must be called to open the port and
 * start polling, and Deactivate closes and disposes the module.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Properties;
using Belsator.Assistent2.Utilities;
using Belsator.Device.Views.Assistant;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Belsator.Assistent2.Devices
{
  public class UCModuleclass : UserControl
  {
    #region Properties and variables
    /// <summary>
    /// Milliseconds; used as the starting timer interval and as the measuring time of the "main"
    /// entry.
    /// </summary>
    private const int defaultMeasureTime = 3000;
    /// <summary>
    /// Guards ReadTempEvent so that a tick which overlaps a running read is skipped instead of
    /// waiting.
    /// </summary>
    private readonly object _locker = new();
    private readonly AssistentTarget modul;
    private readonly Settings settings;
    private readonly System.Timers.Timer temp_caller;
    private readonly ValueSortedList vsl;
    /// <summary>
    /// Net count of lock minus unlock events for this module; the read-type items are enabled again
    /// only when it returns to zero.
    /// </summary>
    private int lockCounter;

    private IContainer components;
    private Panel panel1;
    private Label lblSeriennummer;
    private Label lblModulname;
    private FlowLayoutPanel flowLayoutPanel1;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem tsmiModuleSettings;
    private ToolStripMenuItem tempUpdate;
    private ToolStripMenuItem tsmiDisplayedValue;
    private RadioButtonToolStripMenuItem averagedTemp;
    private RadioButtonToolStripMenuItem liveTemp;
    private RadioButtonToolStripMenuItem edge;
    private RadioButtonToolStripMenuItem signal;
    private ToolStripMenuItem tsmiSort;
    private ToolStripMenuItem tsmiHide;
    private RadioButtonToolStripMenuItem sortModAsc;
    private RadioButtonToolStripMenuItem sortModDesc;
    private ToolStripMenuItem tsmiClose;
    private ToolStripMenuItem tsmiModulInfo;
    private RadioLabelGroup rlgModule;
    private ToolStripMenuItem tsmiRelaisInfo;
    #endregion

    #region Constructor

    public UCModuleclass(AssistentTarget Modul)
    {
      InitializeComponent();

      settings = Settings.Default;

      settings.LanguageChanged += Settings_LanguageChanged;

      modul = Modul;

      modul.VisibilityUpdated += Modul_VisibilityUpdated;

      // OnPropertyChanged writes the control's Visible back to modul.Visible as soon as it
      // changes.
      DataBindings.Add("Visible", modul, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
      // A module that the loaded profile hides starts in the list of hidden modules, as after
      // loading a profile from the menu (Modul_VisibilityUpdated).
      if (!modul.Visible)
        HidingToolStripMenuItem.Add(this);

      // Addressed modules show the address as two hex digits (address 10 gives "A0A"), and only
      // these get the sort menu.
      if (modul.ModuleAddress > 0)
      {
        lblModulname.Text = $"{modul.ModuleName} A{modul.ModuleAddress:X2}";
        tsmiSort.Enabled = true;
      }
      else
        lblModulname.Text = modul.ModuleName;

      lblSeriennummer.Text = modul.SerialNumber;

      foreach (AssistentChannel channel in modul.ChannelList)
      {
        flowLayoutPanel1.Controls.Add(new UCChannelclass(channel));
      }
      // These events are static, so this control receives them from every channel, including
      // channels of other modules.
      AssistentChannel.MeasureTimeAdded += AssistentChannel_MeasureTimeAdded;
      AssistentChannel.MeasureTimeRemoved += AssistentChannel_MeasureTimeRemoved;
      AssistentChannel.ReadTypeLockUpdated += AssistentChannel_ReadTypeLockUpdated;

      vsl = new(defaultMeasureTime);
      // The timer is configured here but starts only in Activate.
      temp_caller = new();
      temp_caller.Elapsed += ReadTempEvent;
      temp_caller.AutoReset = true;
      temp_caller.Interval = defaultMeasureTime;
      // The relay-info item and the process-signal option are offered only when this release check
      // passes; relay info is clickable only with relay hardware.
      if (modul.BelsatorRelease.CheckRelease(3, 1, 600))
      {
        tsmiRelaisInfo.Visible = true;

        if (modul.BelsatorHardware.Relay == RelayType.Relay)
          tsmiRelaisInfo.Enabled = true;

        signal.Enabled = true;
      }
    }

    /// <summary>
    /// Item1 is a serial number, Item2 the locked read type and Item3 true for lock, false for
    /// unlock. For example, two locks and one unlock leave the counter at 1, so all four options
    /// stay disabled and the lock image stays on.
    /// </summary>
    private void AssistentChannel_ReadTypeLockUpdated(object sender, Tuple<string, ReadType, bool> e)
    {
      if (modul.SerialNumber == e.Item1)
      {
        if (e.Item3)
          lockCounter++;
        else
          lockCounter--;

        if(lockCounter != 0)
        {
          switch (e.Item2)
          {
            case ReadType.Averaged:
              averagedTemp.Image = Resources.sperre;
              break;

            case ReadType.Live:
              liveTemp.Image = Resources.sperre;
              break;

            case ReadType.Gradient:
              edge.Image = Resources.sperre;
              break;

            case ReadType.Process:
              signal.Image = Resources.sperre;
              break;
          }

          averagedTemp.Enabled = false;
          liveTemp.Enabled = false;
          edge.Enabled = false;
          signal.Enabled = false;
        }
        else
        {
          averagedTemp.Image = null;
          averagedTemp.Enabled = true;
          liveTemp.Image = null;
          liveTemp.Enabled = true;
          edge.Image = null;
          edge.Enabled = true;
          signal.Image = null;
          signal.Enabled = modul.BelsatorRelease.CheckRelease(3, 1, 600);
        }
      }
    }
    #endregion

    #region Eventhandler

    public event EventHandler Close;

    public event EventHandler<bool> ModulOrder;

    public event EventHandler<bool> VisibleChanged;
    #endregion

    /// <summary>
    /// Bus address of the module; UCPort sorts its modules by it.
    /// </summary>
    public byte ModuleAddress => modul.ModuleAddress;

    #region public methods

    /// <summary>
    /// The port is opened and the active channel read before the timer starts, so the first tick
    /// finds an open port.
    /// </summary>
    public void Activate()
    {
      modul.OpenComPort();

      modul.GetActiveChannel();

      temp_caller.Start();

      Enabled = true;
    }

    /// <summary>
    /// Pass true for the last module to close the COM port; otherwise it is closed silently. Either
    /// way the module is disposed afterwards.
    /// </summary>
    public void Deactivate(bool last)
    {
      temp_caller.Stop();

      if (last)
        modul.CloseComPort();
      else
        modul.SilentClose();

      modul.Dispose();
    }

    public void OnClose(EventArgs e)
    {
      Close?.Invoke(this, e);
    }

    public void OnVisibleChanged(EventArgs<bool> e)
    {
      // This VisibleChanged hides the control's, so the Visible binding hears no change of the
      // control; the module's target is told here (a profile saves it).
      modul.Visible = e.Value;
      VisibleChanged?.Invoke(this, e.Value);
    }

    /// <summary>
    /// true checks descending, matching ChangeModulOrder, which raises true for every item except
    /// sortModAsc.
    /// </summary>
    public void SetSortOrder(bool order)
    {
      if (order)
        sortModDesc.Checked = true;
      else
        sortModAsc.Checked = true;
    }

    /// <summary>
    /// The module number takes precedence over the address. For example, number 2 gives
    /// "serial:name-M2", and without a number address 0x1F gives "serial:name-A1F".
    /// </summary>
    public override string ToString()
    {
      if (modul.ModuleAddress > 0)
      {
        if (modul.ModuleNumber > 0)
        {
          return $"{modul.SerialNumber}:{modul.ModuleName}-M{modul.ModuleNumber:D1}";
        }
        else
        {
          return $"{modul.SerialNumber}:{modul.ModuleName}-A{modul.ModuleAddress:X2}";
        }
      }
      else
        return $"{modul.SerialNumber}:{modul.ModuleName}";
    }
    #endregion

    #region protected methods

    protected virtual void OnModulOrder(EventArgs<bool> e)
    {
      ModulOrder?.Invoke(this, e.Value);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      // The channel events are static: a closed module would start polling its closed port again
      // with the next diagram or log job.
      if (disposing)
      {
        AssistentChannel.MeasureTimeAdded -= AssistentChannel_MeasureTimeAdded;
        AssistentChannel.MeasureTimeRemoved -= AssistentChannel_MeasureTimeRemoved;
        AssistentChannel.ReadTypeLockUpdated -= AssistentChannel_ReadTypeLockUpdated;
        settings.LanguageChanged -= Settings_LanguageChanged;
        temp_caller.Stop();
        temp_caller.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion

    #region Event subscribers

    /// <summary>
    /// A key that is already listed is ignored, so repeating an add never restarts the timer. When
    /// vsl.Add reports true, the timer is stopped and started with this entry's milliseconds, so
    /// the next tick waits one full new interval.
    /// </summary>
    private void AssistentChannel_MeasureTimeAdded(object sender, KeyValuePair<string, TimeSpan> e)
    {
      if (vsl.Select(x => x.Key).Any(x => x == e.Key))
        return;

      Logger.WriteDebug(AssistentDict.AddMeasureTime(e.Key, e.Value.TotalMilliseconds, modul.SerialNumber));

      if (vsl.Add(e))
      {
        temp_caller.Stop();
        temp_caller.Interval = e.Value.TotalMilliseconds;

        temp_caller.Start();
      }
    }

    /// <summary>
    /// When Remove reports a change, polling stops. It restarts with the returned interval unless
    /// that is int.MaxValue, in which case the timer stays stopped until a time is added.
    /// </summary>
    private void AssistentChannel_MeasureTimeRemoved(object sender, string e)
    {
      if (string.IsNullOrEmpty(e))
        return;

      if (vsl.Remove(e, out var newShortestPossibleIdleTime))
      {
        temp_caller.Stop();

        if (newShortestPossibleIdleTime != int.MaxValue)
        {
          temp_caller.Interval = newShortestPossibleIdleTime;

          temp_caller.Start();
        }
      }
    }

    /// <summary>
    /// Applies the resources for this item's name and culture, then recurses into its drop-down
    /// items so that nested entries such as the read-type options are translated too.
    /// </summary>
    private void ChangeItemLanguage(ToolStripItem parent, string lang)
    {
      var info = new ComponentResourceManager(typeof(UCModuleclass));

      info.ApplyResources(parent, parent.Name, new CultureInfo(lang));

      if ((parent is ToolStripDropDownItem item))
      {
        foreach (ToolStripItem child in item.DropDownItems)
        {
          ChangeItemLanguage(child, lang);
        }
      }
    }

    private void ChangeMenuLanguage(ContextMenuStrip parent, string lang)
    {
      var info = new ComponentResourceManager(typeof(UCModuleclass));

      info.ApplyResources(parent, parent.Name, new CultureInfo(lang));

      foreach (ToolStripItem child in parent.Items
          )
      {
        ChangeItemLanguage(child, lang);
      }
    }

    /// <summary>
    /// The dialog is disposed by the using declaration; any exception is shown to the user instead
    /// of propagating.
    /// </summary>
    private void ChangeModulConfiguration(object sender, EventArgs e)
    {
      try
      {
        using FormBindingChannelList flbcl = new(modul, settings);

        Logger.WriteMessage(AssistentDict.OpenModulSettings(modul.SerialNumber));

        flbcl.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Logger.ShowError(Resources.LeiderError, ex);
      }
    }

    private void ChangeModuleVisebility(object sender, EventArgs e)
    {
      HidingToolStripMenuItem.Add(this);
    }

    private void ChangeModulOrder(object sender, EventArgs e)
    {
      if ((sender as ToolStripMenuItem).Name == nameof(sortModAsc))
        OnModulOrder(new(false));
      else
        OnModulOrder(new(true));
    }

    /// <summary>
    /// The menu item's Tag string ("1", "2", "4" or "8") is parsed and cast to ReadType, then sent
    /// to the module and shown in the header indicator.
    /// </summary>
    private void ChangeReadType(object sender, EventArgs e)
    {
      var toSetReadtype = (ReadType)Int32.Parse((sender as ToolStripMenuItem).Tag.ToString());
      modul.SetReadType(toSetReadtype);

      rlgModule.ActiveType = toSetReadtype;
    }

    /// <summary>
    /// Toggles the "main" measuring time: if it is present it is removed, which stops polling when
    /// no other entry remains; otherwise it is added with the default 3000 ms.
    /// </summary>
    private void ChangeTemperatureUpdate(object sender, EventArgs e)
    {
      if(vsl.Contains("main"))
      {
        AssistentChannel_MeasureTimeRemoved(sender, "main");
        return;
      }

      AssistentChannel_MeasureTimeAdded(sender, new("main",TimeSpan.FromMilliseconds(defaultMeasureTime)));
    }

    private void Modul_VisibilityUpdated(object sender, bool e)
    {
      if (e)
      {
        HidingToolStripMenuItem.Remove(this);
      }
      else
        HidingToolStripMenuItem.Add(this);
    }

    /// <summary>
    /// TryEnter without a timeout returns at once. A tick that arrives while GetTemperature still
    /// runs is therefore dropped, and the lock is released only if it was taken.
    /// </summary>
    private void ReadTempEvent(object objSender, ElapsedEventArgs e)
    {
      var lockTaken = false;

      try
      {
        Monitor.TryEnter(_locker, ref lockTaken);

        if (!lockTaken)
          return;

        modul.GetTemperature();
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(_locker);
      }
    }

    /// <summary>
    /// Reapplies the resources of the whole context menu for the new culture, then re-enables
    /// sorting for addressed modules as the constructor does.
    /// </summary>
    private void Settings_LanguageChanged(object sender, string e)
    {
      ChangeMenuLanguage(contextMenuStrip1, e);

      if (modul.ModuleAddress > 0)
        tsmiSort.Enabled = true;
    }

    /// <summary>
    /// Closing is refused while any measuring time is listed. The thrown OutOfRangeException is
    /// caught below, and its message is shown to the user.
    /// </summary>
    private void TsmiClose_Click(object sender, EventArgs e)
    {
      try
      {
        if (!vsl.IsEmpty())
          throw new OutOfRangeException(nameof(vsl), vsl.Count, Resources.CloseModulError);

        AssistentChannel_MeasureTimeRemoved(sender, "main");

        OnClose(EventArgs.Empty);
      }
      catch (OutOfRangeException ex)
      {
        Logger.ShowError(ex.Message, ex);
      }
      catch(Exception ex)
      {
        Logger.ShowError(Resources.CloseModulError, ex);
      }
    }

    private void TsmiModulInfo_Click(object sender, EventArgs e)
    {
      try
      {
        DeviceInfoBox.ShowDeviceInfo(modul.SerialNumber, modul.ModuleName, modul.ChannelCnt, modul.DevType, modul.BelsatorHardware);
      }
      catch (Exception ex)
      {
        Logger.ShowError(Resources.LeiderError, ex);
      }
    }

    /// <summary>
    /// Logs the same settings-open message as ChangeModulConfiguration before showing the relay
    /// dialog.
    /// </summary>
    private void TsmiRelaisInfo_Click(object sender, EventArgs e)
    {
      try
      {
        using FormRelayInfo flri = new(modul);

        Logger.WriteMessage(AssistentDict.OpenModulSettings(modul.SerialNumber));

        flri.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Logger.ShowError(Resources.LeiderError, ex);
      }
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds the header panel, the context menu and the channel flow panel. averagedTemp starts
    /// checked, matching rlgModule's initial Averaged type, and tempUpdate starts checked.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(UCModuleclass));
      panel1 = new Panel();
      contextMenuStrip1 = new ContextMenuStrip(components);
      tsmiModuleSettings = new ToolStripMenuItem();
      tsmiModulInfo = new ToolStripMenuItem();
      tsmiRelaisInfo = new ToolStripMenuItem();
      tempUpdate = new ToolStripMenuItem();
      tsmiDisplayedValue = new ToolStripMenuItem();
      tsmiSort = new ToolStripMenuItem();
      tsmiHide = new ToolStripMenuItem();
      tsmiClose = new ToolStripMenuItem();
      lblSeriennummer = new Label();
      lblModulname = new Label();
      flowLayoutPanel1 = new FlowLayoutPanel();
      averagedTemp = new RadioButtonToolStripMenuItem();
      liveTemp = new RadioButtonToolStripMenuItem();
      edge = new RadioButtonToolStripMenuItem();
      signal = new RadioButtonToolStripMenuItem();
      sortModAsc = new RadioButtonToolStripMenuItem();
      sortModDesc = new RadioButtonToolStripMenuItem();
      rlgModule = new RadioLabelGroup();
      panel1.SuspendLayout();
      contextMenuStrip1.SuspendLayout();
      SuspendLayout();
      //
      // panel1
      //
      panel1.ContextMenuStrip = contextMenuStrip1;
      panel1.Controls.Add(rlgModule);
      panel1.Controls.Add(lblSeriennummer);
      panel1.Controls.Add(lblModulname);
      resources.ApplyResources(panel1, "panel1");
      panel1.Name = "panel1";
      //
      // contextMenuStrip1
      //
      contextMenuStrip1.Items.AddRange(new ToolStripItem[]
      {
        tsmiModuleSettings,
        tsmiModulInfo,
        tsmiRelaisInfo,
        tempUpdate,
        tsmiDisplayedValue,
        tsmiSort,
        tsmiHide,
        tsmiClose
      });
      contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
      //
      // tsmiModuleSettings
      //
      tsmiModuleSettings.Image = Resources.einstellen;
      tsmiModuleSettings.Name = "tsmiModuleSettings";
      resources.ApplyResources(tsmiModuleSettings, "tsmiModuleSettings");
      tsmiModuleSettings.Click += ChangeModulConfiguration;
      //
      // tsmiModulInfo
      //
      tsmiModulInfo.Image = Resources.info_medium;
      tsmiModulInfo.Name = "tsmiModulInfo";
      resources.ApplyResources(tsmiModulInfo, "tsmiModulInfo");
      tsmiModulInfo.Click += TsmiModulInfo_Click;
      //
      // tsmiRelaisInfo
      //
      resources.ApplyResources(tsmiRelaisInfo, "tsmiRelaisInfo");
      tsmiRelaisInfo.Image = Resources.relay_small;
      tsmiRelaisInfo.Name = "tsmiRelaisInfo";
      tsmiRelaisInfo.Visible = false;
      tsmiRelaisInfo.Enabled = false;
      tsmiRelaisInfo.Click += TsmiRelaisInfo_Click;
      //
      // tempUpdate
      //
      tempUpdate.Checked = true;
      tempUpdate.CheckOnClick = true;
      tempUpdate.CheckState = CheckState.Checked;
      tempUpdate.Name = "tempUpdate";
      resources.ApplyResources(tempUpdate, "tempUpdate");
      tempUpdate.Click += ChangeTemperatureUpdate;
      //
      // tsmiDisplayedValue
      //
      tsmiDisplayedValue.DropDownItems.AddRange(new ToolStripItem[]
      {
        averagedTemp,
        liveTemp,
        edge,
        signal
      });
      tsmiDisplayedValue.Image = Resources.thermometer;
      tsmiDisplayedValue.Name = "tsmiDisplayedValue";
      resources.ApplyResources(tsmiDisplayedValue, "tsmiDisplayedValue");
      //
      // tsmiSort
      //
      tsmiSort.DropDownItems.AddRange(new ToolStripItem[]
      {
        sortModAsc,
        sortModDesc
      });
      resources.ApplyResources(tsmiSort, "tsmiSort");
      tsmiSort.Image = Resources.sort;
      tsmiSort.Name = "tsmiSort";
      tsmiSort.Enabled = false;
      //
      // tsmiHide
      //
      tsmiHide.Image = Resources.ausblenden;
      tsmiHide.Name = "tsmiHide";
      resources.ApplyResources(tsmiHide, "tsmiHide");
      tsmiHide.Click += ChangeModuleVisebility;
      //
      // tsmiClose
      //
      tsmiClose.Image = Resources.power;
      tsmiClose.Name = "tsmiClose";
      resources.ApplyResources(tsmiClose, "tsmiClose");
      tsmiClose.Click += TsmiClose_Click;
      //
      // lblSeriennummer
      //
      resources.ApplyResources(lblSeriennummer, "lblSeriennummer");
      lblSeriennummer.Name = "lblSeriennummer";
      //
      // lblModulname
      //
      resources.ApplyResources(lblModulname, "lblModulname");
      lblModulname.Name = "lblModulname";
      //
      // flowLayoutPanel1
      //
      resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      //
      // averagedTemp
      //
      averagedTemp.Checked = true;
      averagedTemp.CheckOnClick = true;
      averagedTemp.CheckState = CheckState.Checked;
      averagedTemp.Name = "averagedTemp";
      resources.ApplyResources(averagedTemp, "averagedTemp");
      averagedTemp.Tag = "1";
      averagedTemp.Click += ChangeReadType;
      //
      // liveTemp
      //
      liveTemp.CheckOnClick = true;
      liveTemp.Name = "liveTemp";
      resources.ApplyResources(liveTemp, "liveTemp");
      liveTemp.Tag = "2";
      liveTemp.Click += ChangeReadType;
      //
      // edge
      //
      edge.CheckOnClick = true;
      edge.Name = "edge";
      resources.ApplyResources(edge, "edge");
      edge.Tag = "4";
      edge.Click += ChangeReadType;
      //
      // signal
      //
      signal.CheckOnClick = true;
      resources.ApplyResources(signal, "signal");
      signal.Name = "signal";
      signal.Enabled = false;
      signal.Tag = "8";
      signal.Click += ChangeReadType;
      //
      // sortModAsc
      //
      sortModAsc.CheckOnClick = true;
      sortModAsc.Image = Resources.activupperlimit;
      sortModAsc.Name = "sortModAsc";
      resources.ApplyResources(sortModAsc, "sortModAsc");
      sortModAsc.Click += ChangeModulOrder;
      //
      // sortModDesc
      //
      sortModDesc.CheckOnClick = true;
      sortModDesc.Image = Resources.activlowerlimit;
      sortModDesc.Name = "sortModDesc";
      resources.ApplyResources(sortModDesc, "sortModDesc");
      sortModDesc.Click += ChangeModulOrder;
      //
      // rlgModule
      //
      rlgModule.ActiveType = ReadType.Averaged;
      resources.ApplyResources(rlgModule, "rlgModule");
      rlgModule.Name = "rlgModule";
      //
      // UCModuleclass
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Control;
      Controls.Add(flowLayoutPanel1);
      Controls.Add(panel1);
      Name = "UCModuleclass";
      panel1.ResumeLayout(false);
      contextMenuStrip1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
