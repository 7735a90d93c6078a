/*
 * Main window that finds measuring devices on serial ports, wraps each one in an AssistentTarget
 * shown inside a UCPort panel, and hosts diagrams and log jobs built from the targets' channels.
 * The constructor sets up settings, logging, culture and add-ins, may load a saved profile, and
 * may then start an automatic ASCII or Modbus scan. Each scan runs one BackgroundFinderBase per
 * qualifying port and keeps it in listScanPorts. The finders' DeviceFound and PortScanReady events
 * are marshalled to the UI thread, where targets are added to AssistentTargets and portDevices,
 * and the menu is re-enabled once listScanPorts is empty. Profiles apply saved DeviceProfile data
 * to targets by serial number, and closing the form shuts down open diagram previews and log jobs.
 */
using Belsator.AssistantHostViews;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Devices;
using Belsator.Assistent2.Ports;
using Belsator.Assistent2.Properties;
using Belsator.Assistent2.Utilities;
using Belsator.Device.Models;
using Belsator.Device.Utilities;
using Belsator.Device.Views.Assistant;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.AddIn.Hosting;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
    /// <summary>
    /// The designer fields and InitializeComponent are declared in this class, so the constructor
    /// must call InitializeComponent before it touches menu items, statusStrip or flowLayoutPanel1.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Diagram preview controls keyed by control Name. Entries are added in NewDiagram_Click
        /// and removed in Preview_Close. The count controls the close prompt, the diagram menu
        /// separator and whether the add-in dialogs may open.
        /// </summary>
        private readonly Dictionary<string, UCPreviewDiagram> AssistentDiagrams;
        /// <summary>
        /// Log job controls keyed by control Name. Dictionary.Add throws ArgumentException on a
        /// duplicate name, and the catch in NewLogJob_Click reports it.
        /// </summary>
        private readonly Dictionary<string, UCLogJobclass> AssistentLogJob;
        /// <summary>
        /// Every target currently known, whether found by a scan or chosen in single-port search.
        /// The same list instance is handed to the channel, log job, diagram and add-in dialogs.
        /// </summary>
        private readonly List<IAssistentTarget> AssistentTargets;
        /// <summary>
        /// Add-in tokens found at startup. RestoreAddIns reads them to show menu entries again, and
        /// the plugin info dialog lists them.
        /// </summary>
        private readonly List<AddInToken> AssistentTokens;
        private readonly Settings settings;
        /// <summary>
        /// Running finders keyed by serial port name. An entry is removed only in
        /// PortDeviceIsReady, after marshalling to the UI thread, and an empty dictionary means no
        /// scan is in progress.
        /// </summary>
        private readonly ConcurrentDictionary<string, BackgroundFinderBase> listScanPorts = new ConcurrentDictionary<string, BackgroundFinderBase>();
        private readonly Source source;
        /// <summary>
        /// Map from port name to PortDeviceBase, bound to the status strip. It is refreshed from
        /// SerialPort.GetPortNames before each search and updated with AddOrUpdate when targets are
        /// created.
        /// </summary>
        private readonly ObservableDictionary portDevices;
        /// <summary>
        /// Profile from the last successful load, or null if none was loaded. Targets created later
        /// look up their DeviceProfile in it by serial number.
        /// </summary>
        private Profile actualProfile;
        #region AddInLoader
        /// <summary>
        /// Shows add-in menu entries again after a language change. It matches token names by
        /// substring, so any name containing "Calibration" or "Spectrum" shows the matching item.
        /// Add-ins are not activated again here; the entries are only set visible.
        /// </summary>
        private void RestoreAddIns()
        {
            try
            {
                // Deferred LINQ query; it is evaluated by the foreach below.
                IEnumerable<string> names = AssistentTokens.Select(ait => ait.Name);
                foreach (string name in names)
                {
                    if (name.Contains("Calibration"))
                    {
                        tsmiKalibration.Visible = true;
                    }
                    if (name.Contains("Spectrum"))
                    {
                        tsmiSpektrum.Visible = true;
                    }
                }
                // At least one token enables the add-ins menu. Zero tokens leave its Enabled state
                // unchanged.
                if (AssistentTokens.Count != 0)
                {
                    tsmiAddIns.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.AddInError, ex.Message);
            }
        }
        /// <summary>
        /// Finds add-ins under a Pipeline folder in the current working directory, using the
        /// System.AddIn pipeline store. Each of the two host views is searched only when its
        /// host-view DLL exists in the working directory. For each, the first matching token is
        /// kept and activated with full trust, and the menu entry's visibility follows the add-in's
        /// IsWorking result.
        /// </summary>
        private void InitializeAddIns()
        {
            try
            {
                string assemblePath = Path.Combine(Environment.CurrentDirectory, "Pipeline");
                if (Directory.Exists(assemblePath))
                {
                    // AddInStore.Update rebuilds the pipeline cache and returns warnings as
                    // strings. They are logged, and loading continues.
                    string[] pipelineErrors = AddInStore.Update(assemblePath);
                    foreach (string error in pipelineErrors)
                    {
                        Logger.WriteWarning(source.Task, error);
                    }
                    // File.Exists with a relative name resolves against the current directory, the
                    // same base used for the Pipeline folder.
                    if (File.Exists("KalibrationListHostView.dll"))
                    {
                        Collection<AddInToken> tokens = AddInStore.FindAddIns(typeof(IKalibrationList), assemblePath);
                        if (tokens.Count != 0)
                        {
                            // Only the first token is used, even when several add-ins match the
                            // host view.
                            AddInToken token = tokens.First();
                            AssistentTokens.Add(token);
                            Logger.WriteAddIn(token.Name, token.Version, token.Publisher);
                            // The activated instance is used only for the IsWorking check and is
                            // not stored in a field.
                            IKalibrationList addIn = token.Activate<IKalibrationList>(AddInSecurityLevel.FullTrust);
                            tsmiKalibration.Visible = addIn.IsWorking();
                        }
                        else
                        {
                            Logger.WriteMessage(source.Task, AssistentDict.NoKalib);
                        }
                    }
                    if (File.Exists("SpektrumListHostView.dll"))
                    {
                        Collection<AddInToken> tokens = AddInStore.FindAddIns(typeof(ISpektrumList), assemblePath);
                        if (tokens.Count != 0)
                        {
                            AddInToken token = tokens.First();
                            AssistentTokens.Add(token);
                            Logger.WriteAddIn(token.Name, token.Version, token.Publisher);
                            ISpektrumList addIn = token.Activate<ISpektrumList>(AddInSecurityLevel.FullTrust);
                            tsmiSpektrum.Visible = addIn.IsWorking();
                        }
                        else
                        {
                            Logger.WriteMessage(source.Task, AssistentDict.NoSpektrum);
                        }
                    }
                }
                // Without tokens the add-ins menu stays in its designer state and only a message
                // is logged.
                if (AssistentTokens.Count != 0)
                {
                    tsmiAddIns.Enabled = true;
                }
                else
                {
                    Logger.WriteMessage(source.Task, AssistentDict.NoAddIns);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.AddInError, ex.Message);
            }
        }
        #endregion
        #region Main
        /// <summary>
        /// The order of steps matters. Logging is initialised before the first message. The thread
        /// culture is set before InitializeComponent, so its resource lookups use the configured
        /// language. The collections are created before InitializeAddIns, which adds to
        /// AssistentTokens.
        /// </summary>
        public FormMain()
        {
            settings = Settings.Default;
            settings.ProfileRemoved += Settings_ProfileRemoved;
            source = new Source(nameof(FormMain), "Hauptprogramm");
            Logger.Initialization(LoggingType.File_Only, Application.ProductName, settings);
            Logger.WriteMessage(source.Task, AssistentDict.StartAssistent);
            Logger.WriteMessage(source.Task, AssistentDict.SetLanguage, settings.CultureInfo);
            // The CultureInfo constructor throws CultureNotFoundException for an unknown name, and
            // nothing here catches it, so such a setting stops the form from being created.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(settings.CultureInfo);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.CultureInfo);
            InitializeComponent();
            settings.LanguageChanged += Settings_LanguageChanged;
            // Static event on the finder base class. FMain_FormClosing removes the subscription
            // and adds it back if closing is cancelled.
            BackgroundFinderBase.PathsChanged += BackgroundFinderBase_PathsChanged;
            Text = Application.ProductName;
            // Binds the load-profile drop-down to the settings' profile collection, so saved and
            // removed profiles appear in the menu.
            loadProfileTSMI.Initialize(settings.Profiles);
            portDevices = new ObservableDictionary();
            statusStrip.BindPortDevices(portDevices);
            // The status strip's button stops a running scan through StopSearch_Click.
            statusStrip.Button.Click += StopSearch_Click;
            AssistentTargets = new List<IAssistentTarget>();
            AssistentTokens = new List<AddInToken>();
            AssistentDiagrams = new Dictionary<string, UCPreviewDiagram>();
            AssistentLogJob = new Dictionary<string, UCLogJobclass>();
            InitializeAddIns();
            if (settings.ShowHelpInfo)
            {
                // Adds the shared help box on top of the other controls. Searches hide it, and it
                // is made visible only when no auto search runs.
                HelpBox help = HelpBoxCarrier.GetInstance;
                Controls.Add(help);
                help.BringToFront();
            }
            // When the auto-load fails, the stored profile name is cleared, so the next start does
            // not try that name again.
            if (settings.AutoLoad && !string.IsNullOrEmpty(settings.ActualProfile))
            {
                using (XmlFileReader reader = new XmlFileReader())
                {
                    if (!reader.TryLoadProfile(settings.SysPath, settings.ActualProfile, out actualProfile))
                    {
                        settings.SetProfile(string.Empty);
                        Logger.WriteMessage(source.Task, AssistentDict.EmptyProfile);
                    }
                    else
                    {
                        Logger.WriteMessage(source.Task, AssistentDict.LoadProfile, settings.ActualProfile);
                    }
                }
            }
            // The handle is created first so finder reports are marshalled.
            if (!IsHandleCreated)
                CreateHandle();
            // Auto search calls the click handlers directly with a null sender and null args.
            // Neither search handler reads those parameters.
            switch (settings.AutoSearchType)
            {
                case AutoSearchType.ASCII:
                    TsmiAsciiSearch_Click(null, null);
                    break;
                case AutoSearchType.Modbus:
                    TsmiModbusSearch_Click(null, null);
                    break;
                // With no auto search configured, the help box is shown if the help setting is on.
                default:
                    if (settings.ShowHelpInfo)
                    {
                        HelpBoxCarrier.SetVisible(true);
                    }
                    break;
            }
        }
        #endregion
        #region Events
        #region AssistentTarget
        /// <summary>
        /// Opens the channel settings dialog over the live target list. Any exception from it is
        /// reported through Logger.ShowError and does not propagate.
        /// </summary>
        public void EinstellungenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormChannelList form = new FormChannelList(AssistentTargets, settings))
                {
                    Logger.WriteMessage(source.Task, AssistentDict.OpenModulSettings);
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Raised by a target when it closes, and removes it from AssistentTargets. If the sender
        /// is not an AssistentTarget, the as-cast gives null and List.Remove returns false without
        /// a change.
        /// </summary>
        private void At_Close(object sender, EventArgs e)
        {
            AssistentTarget target = sender as AssistentTarget;
            AssistentTargets.Remove(target);
        }
        #region ProfileLo
        /// <summary>
        /// Each drop-down item's text is a profile name. The item matching Resources.EmptyProfile
        /// clears the stored profile name and resets every target instead of reading a file. A real
        /// profile is applied to each target whose serial number it contains; other targets keep
        /// their state. A failed load throws InvalidOperationException so that the shared catch
        /// shows ProfileLoadError.
        /// </summary>
        private void LoadProfileTSMI_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Text;
            try
            {
                // string.Equals(string) compares ordinally against the localized resource text, so
                // the match depends on the current UI language.
                if (name.Equals(Resources.EmptyProfile))
                {
                    Logger.WriteMessage(source.Task, AssistentDict.LoadProfile, Resources.EmptyProfile);
                    settings.SetProfile(string.Empty);
                    foreach (IAssistentTarget at in AssistentTargets)
                    {
                        at.Reset();
                    }
                    return; 
                }
                using (XmlFileReader reader = new XmlFileReader())
                {
                    if (reader.TryLoadProfile(settings.SysPath, name, out actualProfile))
                    {
                        Logger.WriteMessage(source.Task, AssistentDict.LoadProfile, name);
                        // The name is stored in settings only after the file loaded successfully.
                        settings.SetProfile(name);
                        foreach (IAssistentTarget at in AssistentTargets)
                        {
                            if (actualProfile.TryGetDeviceProfile(at.SerialNumber, out DeviceProfile deviceProfile))
                            {
                                at.Set(deviceProfile);
                            }
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.ProfileLoadError, ex.Message);
            }
        }
        #endregion ProfileLo
        #endregion AssistentTarget
        #region LogJobs
        /// <summary>
        /// Builds a log job from the dialog's name, file type, interval, duration and selected
        /// channel. It then shows the job as a control in the panel and records it by control Name,
        /// so the job can later remove itself through its Close event.
        /// </summary>
        public void NewLogJob_Click(object sender, EventArgs e)
        {
            try
            {
                using (NewLogJob form = new NewLogJob(AssistentTargets))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, AssistentDict.AddLogJob, form.LogJobName);
                        UCLogJobclass logJobControl = new UCLogJobclass(new LogJob(form.LogJobName,
                                                                            form.FileType,
                                                                            form.Interval,
                                                                            form.Duration,
                                                                            form.SelectedChannel));
                        logJobControl.Close += LogJobControl_Close;
                        flowLayoutPanel1.Controls.Add(logJobControl);
                        // This runs after the control was already added to the panel, so a
                        // duplicate Name throws here with the control still shown, and the catch
                        // only reports it.
                        AssistentLogJob.Add(logJobControl.Name, logJobControl);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Reverses NewLogJob_Click: it removes the dictionary entry, removes the control from the
        /// panel by key, and disposes it. Both removals use the control's Name, so the dictionary
        /// key and the panel key must be the same string.
        /// </summary>
        private void LogJobControl_Close(object sender, EventArgs e)
        {
            try
            {
                UCLogJobclass logControl = sender as UCLogJobclass;
                Logger.WriteMessage(source.Task, AssistentDict.CloseLogJob, logControl.Name);
                AssistentLogJob.Remove(logControl.Name);
                flowLayoutPanel1.Controls.RemoveByKey(logControl.Name);
                logControl.Dispose();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        #endregion LogJobs
        #region Diagrams
        /// <summary>
        /// Creates a Diagram model plus a preview control for the panel and a menu entry, both
        /// opening the model through OpenDiagram. The model and the preview have separate Close
        /// events: Diagram_Close removes the menu entry and disposes the model, and Preview_Close
        /// removes the panel control and the dictionary entry.
        /// </summary>
        private void NewDiagram_Click(object sender, EventArgs e)
        {
            try
            {
                using (NewDiagram form = new NewDiagram(AssistentTargets))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, AssistentDict.AddDiagram, form.DiagramName);
                        Diagram Diagram = new Diagram(form.DiagramName, form.Interval, form.SelectedChannel);
                        Diagram.Close += Diagram_Close;
                        Logger.WriteMessage(source.Task, AssistentDict.AddDiagramPreview, form.DiagramName + "_Preview");
                        UCPreviewDiagram PreviewControl = new UCPreviewDiagram(Diagram);
                        PreviewControl.Open += OpenDiagram;
                        PreviewControl.Close += Preview_Close;
                        flowLayoutPanel1.Controls.Add(PreviewControl);
                        // Diagram_Close later removes this entry with RemoveByKey, which finds it
                        // only if the entry's Name equals the diagram's Name.
                        diagramsTSMItem.DropDownItems.Add(new DiagramToolStripMenuItem(Diagram, OpenDiagram));
                        // The separator is shown as soon as one diagram entry follows it in the
                        // menu.
                        toolStripSeparator1.Visible = true;
                        AssistentDiagrams.Add(PreviewControl.Name, PreviewControl);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Opens FormDataView modally. The dialog is given no targets and no diagrams from this
        /// form.
        /// </summary>
        private void LadeDiagrammToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormDataView form = new FormDataView())
                {
                    Logger.WriteMessage(source.Task, AssistentDict.OpenDataView);
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Shared by the preview controls and the diagram menu entries. The full diagram dialog is
        /// shown modally without an owner, and after it closes RefreshPreview is called on the same
        /// Diagram.
        /// </summary>
        public void OpenDiagram(object sender, Diagram dia)
        {
            try
            {
                using (FormDiagram form = new FormDiagram(dia))
                {
                    Logger.WriteMessage(source.Task, AssistentDict.OpenDiagram);
                    form.ShowDialog();
                }
                dia.RefreshPreview();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Handles the model's Close: it removes the menu entry by diagram name and disposes the
        /// model. The separator is hidden only when AssistentDiagrams is empty, and that dictionary
        /// is emptied by Preview_Close, not by this handler.
        /// </summary>
        private void Diagram_Close(object sender, EventArgs e)
        {
            try
            {
                Diagram dia = sender as Diagram;
                Logger.WriteMessage(source.Task, AssistentDict.CloseDiagram, dia.Name);
                diagramsTSMItem.DropDownItems.RemoveByKey(dia.Name);
                dia.Dispose();
                if (AssistentDiagrams.Count == 0)
                {
                    toolStripSeparator1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }

        /// <summary>
        /// The dictionary entry is removed first, so AssistentDiagrams.Count already excludes this
        /// preview. Then the control is removed from the panel by key and disposed.
        /// </summary>
        private void Preview_Close(object sender, EventArgs e)
        {
            try
            {
                UCPreviewDiagram preview = sender as UCPreviewDiagram;
                Logger.WriteMessage(source.Task, AssistentDict.CloseDiagramPreview, preview.Name);
                AssistentDiagrams.Remove(preview.Name);
                flowLayoutPanel1.Controls.RemoveByKey(preview.Name);
                preview.Dispose();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        #endregion Diagrams
        #region Miscellaneous
        #region Ports
        /// <summary>
        /// Finder callback, which may arrive on a worker thread. Invoke re-enters the method on the
        /// UI thread and blocks the caller until it returns. The target receives the saved
        /// DeviceProfile for its serial number when a profile is loaded and contains that serial
        /// number; otherwise it uses defaults.
        /// </summary>
        private void DeviceFound(object sender, BelsaTorItem item)
        {
            if (InvokeRequired)
            {
                // Invoke needs the window handle, which the constructor creates before any auto
                // search can raise this event.
                Invoke(new EventHandler<BelsaTorItem>(DeviceFound), sender, item);
            }
            else
            {
                AssistentTarget at;
                if (actualProfile != null)
                {
                    if (actualProfile.TryGetDeviceProfile(item.SerialNum, out DeviceProfile deviceProfile))
                    {
                        at = new AssistentTarget(item, settings, deviceProfile);
                    }
                    else
                    {
                        at = new AssistentTarget(item, settings);
                    }
                }
                else
                {
                    at = new AssistentTarget(item, settings);
                }
                at.Close += At_Close;
                AssistentTargets.Add(at);
                // First throws InvalidOperationException when no UCPort in the panel has the
                // target's port name.
                UCPort port = flowLayoutPanel1.Controls.OfType<UCPort>()
                                                       .First(c => c.PortName == at.PortName);
                UCModuleclass module = new UCModuleclass(at);
                port.Add(module);
                // Records the target under its port name and communication type in the map that
                // the status strip displays.
                portDevices.AddOrUpdate(item.PortName, item.ComType, at);
            }
        }
        /// <summary>
        /// Marshals to the UI thread like DeviceFound, then removes the closing UCPort from the
        /// panel and its port from portDevices.
        /// </summary>
        private void Port_Close(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(Port_Close), sender, e);
            }
            else
            {
                UCPort port = sender as UCPort;
                flowLayoutPanel1.Controls.Remove(port);
                portDevices.Remove(port.PortName);
            }
        }
        /// <summary>
        /// PortScanReady handler. msg is the port name, which is the key in listScanPorts and also
        /// the panel control key. When portDevices.NotInitialized returns true for that port, the
        /// panel control and the finder are disposed; otherwise the port's UCPort is activated.
        /// When the last finder has reported, the menu is enabled again and the progress controls
        /// are hidden.
        /// </summary>
        private void PortDeviceIsReady(object sender, string msg)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler<string>(PortDeviceIsReady), sender, msg);
            }
            else
            {
                // TryRemove turns a repeated report for the same port into a no-op, apart from the
                // emptiness check below.
                if (listScanPorts.TryRemove(msg, out BackgroundFinderBase temp))
                {
                    if (portDevices.NotInitialized(msg))
                    {
                        Control portControl = flowLayoutPanel1.Controls[msg];
                        flowLayoutPanel1.Controls.RemoveByKey(msg);
                        // The key indexer returns null when no control has that name, which is the
                        // case for ports scanned without a UCPort, hence the null-conditional
                        // Dispose.
                        portControl?.Dispose();
                        temp.Dispose();
                    }
                    else
                    {
                        Logger.WriteMessage(source.Task, PortDict.ActivatePort, msg);
                        // This branch requires a UCPort named after the port; First throws
                        // otherwise.
                        var port = flowLayoutPanel1.Controls.OfType<UCPort>().First(c => c.PortName == msg);
                        port.Activate();
                    }
                }
                // Checked on every report, including one for a port that was already removed, so
                // the UI is restored as soon as the dictionary is empty.
                if (listScanPorts.IsEmpty)
                {
                    SetEnableUI(true);
                    statusStrip.Button.Visible = false;
                    statusStrip.ProgressBar.Visible = false;
                }
            }
            
        }
        #endregion Ports
        /// <summary>
        /// The progress value is the sum of NumTrue() over all TotalPaths entries, while Maximum is
        /// the sum of their Count values set when the finders were created. For example, entries
        /// returning 3 and 5 give a Value of 8. A ProgressBar throws ArgumentOutOfRangeException if
        /// Value exceeds Maximum.
        /// </summary>
        private void BackgroundFinderBase_PathsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<EventArgs>(BackgroundFinderBase_PathsChanged), sender, e);
            }
            else
            {
                statusStrip.ProgressBar.Value = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.NumTrue());
            }
        }
        /// <summary>
        /// Reapplies localized resources to one menu item, then recursively to its drop-down
        /// children, using FormMain's resources and the given culture name. Resources are looked up
        /// by item Name, so items added at runtime without matching resource keys are left as they
        /// are.
        /// </summary>
        private void ChangeItemLanguage(ToolStripItem parent, string lang)
        {
            // A new resource manager is created on each recursive call.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            resources.ApplyResources(parent, parent.Name, new CultureInfo(lang));
            if (parent is ToolStripDropDownItem subParent)
            {
                foreach (ToolStripItem item in subParent.DropDownItems)
                {
                    ChangeItemLanguage(item, lang);
                }
            }
        }
        /// <summary>
        /// Starts the recursion at the menu strip itself, then walks every top-level item.
        /// </summary>
        private void ChangeMenuLanguage(MenuStrip parent, string lang)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            resources.ApplyResources(parent, parent.Name, new CultureInfo(lang));
            foreach (ToolStripItem item in parent.Items)
            {
                ChangeItemLanguage(item, lang);
            }
        }
        /// <summary>
        /// ToList copies the values first, so handlers that remove entries from these dictionaries
        /// while the loop runs do not invalidate the enumeration.
        /// </summary>
        private void ClosingRoutine()
        {
            foreach (UCPreviewDiagram preview in AssistentDiagrams.Values.ToList())
            {
                preview.InitiateClose();
            }
            foreach (UCLogJobclass logjob in AssistentLogJob.Values.ToList())
            {
                logjob.InitiateClose();
            }
        }
        /// <summary>
        /// Unsubscribes from the static progress event first, and restores the subscription if the
        /// user cancels. The question appears only when a diagram or log job is open and
        /// AskBeforeClose is set. Otherwise open items are closed without asking, or nothing is
        /// closed when there are none.
        /// </summary>
        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            BackgroundFinderBase.PathsChanged -= BackgroundFinderBase_PathsChanged;
            if (AssistentDiagrams.Count != 0 || AssistentLogJob.Count != 0)
            {
                if (settings.AskBeforeClose)
                {
                    DialogBooleanResult result = MessageCheckBox.ShowQuestion(Resources.ApplicationTerminationQuestion,
                                                                              Resources.ApplicationTerminationCaption,
                                                                              Resources.SureQuestion);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        // A true Value from the dialog's checkbox stores AskBeforeClose as false,
                        // so later closes skip the question.
                        settings.SetAskBeforeClosure(!result.Value);
                        ClosingRoutine();
                    }
                    else
                    {
                        // Setting Cancel keeps the form open, and the return also skips the close
                        // message in the log.
                        e.Cancel = true;
                        BackgroundFinderBase.PathsChanged += BackgroundFinderBase_PathsChanged;
                        return;
                    }
                }
                else
                {
                    ClosingRoutine();
                }
            }
            Logger.WriteMessage(source.Task, GeneralDict.Close);
        }
        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormAbout form = new FormAbout())
            {
                form.ShowDialog(this);
            }
        }
        /// <summary>
        /// The calibration dialog refuses to open while any diagram or log job exists. The
        /// InProcessException goes to the general catch, which passes its message as the detail
        /// text.
        /// </summary>
        private void KalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (AssistentLogJob.Count != 0 || AssistentDiagrams.Count != 0)
                {
                    throw new InProcessException(Resources.Ruhemodus);
                }
                using (Plugins.FormKalibrationList form = new Plugins.FormKalibrationList(AssistentTargets))
                {
                    form.ShowDialog(this);
                }
            }
            catch (ArgumentOutOfRangeException aex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), aex.Message, aex.Message);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }

        /// <summary>
        /// Opens the configuration dialog modally. Any exception is reported, not rethrown.
        /// </summary>
        private void OptionenTSMItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormConfig form = new FormConfig())
                {
                    Logger.WriteMessage(source.Task, AssistentDict.OpenSettings);
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }

        /// <summary>
        /// Asks for a profile name, offering the existing ones. It then writes
        /// SysPath/&lt;name&gt;&lt;extension from LoggingFileType.Xml.Description()&gt; with
        /// XmlSerializer, one DeviceProfile per target holding serial number, visibility and
        /// channel names. Finally it adds the name to the settings and selects it.
        /// </summary>
        private void SaveProfileTSMI_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> profiles = settings.Profiles.Cast<string>().ToList();
                DialogStringResult result = StringSelectionDialog.Show(Resources.ProfileString, profiles);
                if (result.DialogResult == DialogResult.OK)
                {
                    string path = Path.Combine(settings.SysPath, string.Concat(result.Value, LoggingFileType.Xml.Description()));
                    Logger.WriteMessage(source.Task, AssistentDict.SaveProfile, result.Value);
                    // StreamWriter with only a path overwrites an existing file of the same name.
                    using (TextWriter textWriter = new StreamWriter(path))
                    {
                        var serialize = new System.Xml.Serialization.XmlSerializer(typeof(Profile));
                        Profile profile = new Profile(result.Value);
                        // A foreach typed as AssistentTarget casts each IAssistentTarget, so any
                        // other implementation in the list would throw InvalidCastException.
                        foreach (AssistentTarget at in AssistentTargets)
                        {
                            DeviceProfile deviceProfile = new DeviceProfile(at.SerialNumber, at.Visible);
                            deviceProfile.AddRange(at.ChannelList.Select(x => x.Name).ToList());
                            profile.Add(deviceProfile);
                        }
                        serialize.Serialize(textWriter, profile);
                    }
                    // Runs only after the file was written; an exception during writing skips it
                    // and leaves the profile list unchanged.
                    settings.AddAndSetProfile(result.Value);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.ProfileSaveError, ex.Message);
            }
        }
        /// <summary>
        /// Refreshes the port list, then sends the InterCom broadcast register with the given value
        /// on every port of type ASCII. Ports of other types are skipped. TsmiInterComOn passes 1
        /// and TsmiInterComOff passes 0.
        /// </summary>
        private void SetInterCom(byte value)
        {
            try
            {
                RefreshSerialPorts();
                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(source.Task, PortDict.NoPorts);
                    return;
                }
                Logger.WriteMessage(source.Task, DeviceDict.SetIntercom, value.ToString());
                foreach (PortDeviceBase port in portDevices.Values)
                {
                    if (port.Type == PortUsingType.ASCII)
                    {
                        ModbusBroadcast.SendBroadcast(port.SerialPort, BroadcastRegister.InterCom, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Relocalizes the menu first, because RestoreAddIns and the separator check must run after
        /// ChangeMenuLanguage has reapplied the designer resources to those items.
        /// </summary>
        private void Settings_LanguageChanged(object sender, string e)
        {
            ChangeMenuLanguage(menuStrip, e);
            RestoreAddIns();
            if (AssistentDiagrams.Count != 0)
            {
                toolStripSeparator1.Visible = true;
            }
            VisibleModulTSMItem.Update();
            loadProfileTSMI.Update();
        }
        /// <summary>
        /// When settings report that the profile was removed, every current target is reset. The
        /// failure of any single Reset stops the loop and is reported.
        /// </summary>
        private void Settings_ProfileRemoved(object sender, EventArgs e)
        {
            try
            {
                Logger.WriteMessage(source.Task, AssistentDict.EmptyProfile);
                foreach (IAssistentTarget at in AssistentTargets)
                {
                    at.Reset();
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Syncs portDevices with the port names the system currently reports.
        /// </summary>
        private void RefreshSerialPorts()
        {
            portDevices.RefreshDictionary(SerialPort.GetPortNames());
        }
        /// <summary>
        /// Only the menu is disabled during a scan. The stop button sits in the status strip and
        /// stays usable.
        /// </summary>
        private void SetEnableUI(bool value)
        {
            menuStrip.Enabled = value;
        }
        /// <summary>
        /// Disables the button against repeated clicks and asks each running finder to stop.
        /// Re-enabling the menu is left to PortDeviceIsReady.
        /// </summary>
        private void StopSearch_Click(object sender, EventArgs e)
        {
            (sender as ToolStripButton).Enabled = false;
            foreach (BackgroundFinderBase finder in listScanPorts.Values)
            {
                finder.StopPortScan();
            }
        }
        /// <summary>
        /// ASCII search: it resets the progress controls, then creates an AsciiBackgroundFinder per
        /// port. ASCII ports also get a UCPort panel. Modbus_Both ports are scanned without a
        /// panel, and only when BusAdrEnable is set. Ports of other types are skipped. Maximum is
        /// recomputed from TotalPaths after each finder is constructed and before that finder
        /// starts.
        /// </summary>
        private void TsmiAsciiSearch_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshSerialPorts();
                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(source.Task, PortDict.NoPorts);
                    return;
                }
                SetEnableUI(false);
                if (settings.ShowHelpInfo)
                {
                    HelpBoxCarrier.SetVisible(false);
                }
                // TotalPaths is static and shared between scans, so it is cleared before the new
                // finders are created.
                BackgroundFinderBase.TotalPaths.Clear();
                // Value and Maximum both start at 0, and Maximum grows as finders are added.
                statusStrip.ProgressBar.Value = 0;
                statusStrip.ProgressBar.Maximum = 0;
                statusStrip.Button.Enabled = true;
                statusStrip.Button.Visible = true;
                statusStrip.ProgressBar.Visible = true;
                Logger.WriteMessage(source.Task, DeviceDict.StartScan);
                foreach (PortDeviceBase serialport in portDevices.Values)
                {
                    switch (serialport.Type)
                    {
                        case PortUsingType.ASCII:
                            Device.Models.Assistant.AsciiBackgroundFinder asciifinder = new Device.Models.Assistant.AsciiBackgroundFinder(serialport, settings);
                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count);
                            asciifinder.DeviceFound += DeviceFound;
                            asciifinder.PortScanReady += PortDeviceIsReady;
                            UCPort uccom = new UCPort(serialport.SerialPort);
                            uccom.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(uccom);
                            // Keyed by port name, which matches the msg later passed to
                            // PortDeviceIsReady.
                            listScanPorts.GetOrAdd(serialport.SerialPort, asciifinder);
                            asciifinder.StartPortScan();
                            break;
                        case PortUsingType.Modbus_Both:
                            if (settings.BusAdrEnable)
                            {
                                Device.Models.Assistant.AsciiBackgroundFinder asciimixfinder = new Device.Models.Assistant.AsciiBackgroundFinder(serialport, settings);
                                statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count);
                                asciimixfinder.DeviceFound += DeviceFound;
                                asciimixfinder.PortScanReady += PortDeviceIsReady;
                                listScanPorts.GetOrAdd(serialport.SerialPort, asciimixfinder);
                                asciimixfinder.StartPortScan();
                            }
                            break;
                    }
                }
                // When no finder was started, no PortScanReady will arrive, so the menu is
                // re-enabled here.
                if (listScanPorts.Count == 0)
                {
                    SetEnableUI(true);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.ScanError, ex.Message);
            }
        }
        /// <summary>
        /// Mirrors the ASCII search but uses ModbusBackgroundFinder. Ports typed ASCII get a UCPort
        /// panel, Modbus_Only ports are scanned without one, and Modbus_Both ports are not scanned
        /// by this search.
        /// </summary>
        private void TsmiModbusSearch_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshSerialPorts();
                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(source.Task, PortDict.NoPorts);
                    return;
                }
                SetEnableUI(false);
                if (settings.ShowHelpInfo)
                {
                    HelpBoxCarrier.SetVisible(false);
                }
                BackgroundFinderBase.TotalPaths.Clear();
                statusStrip.ProgressBar.Value = 0;
                statusStrip.ProgressBar.Maximum = 0;
                statusStrip.Button.Enabled = true;
                statusStrip.Button.Visible = true;
                statusStrip.ProgressBar.Visible = true;
                Logger.WriteMessage(source.Task, DeviceDict.StartScan);
                foreach (PortDeviceBase serialport in portDevices.Values)
                {
                    switch (serialport.Type)
                    {
                        case PortUsingType.ASCII:
                            Device.Models.Assistant.ModbusBackgroundFinder finder = new Device.Models.Assistant.ModbusBackgroundFinder(serialport, settings);
                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count);
                            finder.DeviceFound += DeviceFound;
                            finder.PortScanReady += PortDeviceIsReady;
                            UCPort uccom = new UCPort(serialport.SerialPort);
                            uccom.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(uccom);
                            listScanPorts.GetOrAdd(serialport.SerialPort, finder);
                            finder.StartPortScan();
                            break;
                        case PortUsingType.Modbus_Only:
                            Device.Models.Assistant.ModbusBackgroundFinder mixfinder = new Device.Models.Assistant.ModbusBackgroundFinder(serialport, settings);
                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.Count);
                            mixfinder.DeviceFound += DeviceFound;
                            mixfinder.PortScanReady += PortDeviceIsReady;
                            listScanPorts.GetOrAdd(serialport.SerialPort, mixfinder);
                            mixfinder.StartPortScan();
                            break;
                    }
                }
                if (listScanPorts.Count == 0)
                {
                    SetEnableUI(true);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.ScanError, ex.Message);
            }
        }
        /// <summary>
        /// Broadcasts InterCom value 0 to the ASCII ports.
        /// </summary>
        private void TsmiInterComOff_Click(object sender, EventArgs e)
        {
            SetInterCom(0);
        }
        /// <summary>
        /// Broadcasts InterCom value 1 to the ASCII ports.
        /// </summary>
        private void TsmiInterComOn_Click(object sender, EventArgs e)
        {
            SetInterCom(1);
        }
        /// <summary>
        /// No finder reports for a device chosen here, so the port is activated directly. An
        /// existing UCPort for the port is reused, otherwise a new one is added. Targets created
        /// here subscribe to At_Close, as scanned ones do.
        /// </summary>
        private void TsmiSinglePortSearch_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshSerialPorts();
                if (settings.ShowHelpInfo)
                {
                    HelpBoxCarrier.SetVisible(false);
                }
                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(source.Task, PortDict.NoPorts);
                    return;
                }
                using (FormSingleDevice form = new FormSingleDevice(portDevices.Values.ToList(), settings))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        AssistentTarget at;
                        BelsaTorItem item = form.Device;
                        if (actualProfile != null)
                        {
                            if (actualProfile.TryGetDeviceProfile(item.SerialNum, out DeviceProfile deviceProfile))
                            {
                                at = new AssistentTarget(item, settings, deviceProfile);
                            }
                            else
                            {
                                at = new AssistentTarget(item, settings);
                            }
                        }
                        else
                        {
                            at = new AssistentTarget(item, settings);
                        }
                        at.Close += At_Close;
                        AssistentTargets.Add(at);
                        portDevices.AddOrUpdate(item.PortName, item.ComType, at);
                        UCPort port = flowLayoutPanel1.Controls.OfType<UCPort>().FirstOrDefault(c => c.PortName == at.PortName);
                        if (port != null)
                        {
                            UCModuleclass module = new UCModuleclass(at);
                            port.Add(module);
                            port.Activate();
                        }
                        else
                        {
                            UCPort newport = new UCPort(at.PortName);
                            newport.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(newport);
                            UCModuleclass module = new UCModuleclass(at);
                            newport.Add(module);
                            newport.Activate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Same guard and error handling as the calibration handler, applied to the spectrum add-in
        /// dialog.
        /// </summary>
        private void TsmiSpektrum_Click(object sender, EventArgs e)
        {
            try
            {
                if (AssistentLogJob.Count != 0 || AssistentDiagrams.Count != 0)
                {
                    throw new InProcessException(Resources.Ruhemodus);
                }
                using (Plugins.FormSpektrumList form = new Plugins.FormSpektrumList(AssistentTargets))
                {
                    form.ShowDialog(this);
                }
            }
            catch (ArgumentOutOfRangeException aex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), aex.Message, aex.Message);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Properties.Resources.LeiderError, ex.Message);
            }
        }
        /// <summary>
        /// Shows the add-in tokens collected at startup.
        /// </summary>
        private void TsmiInfo_Click(object sender, EventArgs e)
        {
            using (Plugins.FormAboutPlugins form = new Plugins.FormAboutPlugins(AssistentTokens))
            {
                form.ShowDialog(this);
            }
        }
        #endregion 
        #endregion Events
        #region Designer
        /// <summary>
        /// Container for components constructed with it, currently loadProfileTSMI. It is disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem DeviceTSMItem;
        private ToolStripMenuItem hilfeToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        /// <summary>
        /// Custom status strip that exposes the scan progress bar and stop button, and is bound to
        /// portDevices in the constructor.
        /// </summary>
        private PortDeviceStatusStrip statusStrip;
        private ToolStripMenuItem SearchTSMItem;
        private ToolStripMenuItem diagramsTSMItem;
        private ToolStripMenuItem logJobsTSMItem;
        private ToolStripMenuItem newLogJobTSMI;
        private ToolStripMenuItem NewDiagram;
        private ToolStripMenuItem EinstellungenTSMItem;
        private ToolStripMenuItem optionenTSMItem;
        private FlowLayoutPanel flowLayoutPanel1;
        private HidingToolStripMenuItem VisibleModulTSMItem;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem profileTSMI;
        /// <summary>
        /// Custom menu item bound to settings.Profiles. Its DropDownItemClicked is handled by
        /// LoadProfileTSMI_DropDownItemClicked, which treats each item's text as a profile name.
        /// </summary>
        private ObservableCollectionToolStripMenuItem loadProfileTSMI;
        private ToolStripMenuItem saveProfileTSMI;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem noneTSMI;
        private ToolStripMenuItem ladeDiagrammToolStripMenuItem;
        private ToolStripMenuItem tsmiSinglePortSearch;
        private ToolStripMenuItem tsmiAsciiSearch;
        private ToolStripMenuItem tsmiModbusSearch;
        private ToolStripMenuItem tsmiErweitert;
        private ToolStripMenuItem tsmiModbusBroadcast;
        private ToolStripMenuItem tsmiInterComOn;
        private ToolStripMenuItem tsmiInterComOff;
        private ToolStripMenuItem tsmiAddIns;
        private ToolStripMenuItem tsmiKalibration;
        private ToolStripMenuItem tsmiSpektrum;
        private ToolStripMenuItem tsmiInfo;

        /// <summary>
        /// Disposes the designer container. Controls in the Controls collection are disposed by the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu tree and wires the click handlers, with layout suspended while items are
        /// added. Every item gets a Name, because ChangeItemLanguage later looks up each item's
        /// resources by that Name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            menuStrip = new MenuStrip();
            DeviceTSMItem = new ToolStripMenuItem();
            SearchTSMItem = new ToolStripMenuItem();
            tsmiSinglePortSearch = new ToolStripMenuItem();
            tsmiAsciiSearch = new ToolStripMenuItem();
            tsmiModbusSearch = new ToolStripMenuItem();
            EinstellungenTSMItem = new ToolStripMenuItem();
            profileTSMI = new ToolStripMenuItem();
            saveProfileTSMI = new ToolStripMenuItem();
            tsmiErweitert = new ToolStripMenuItem();
            tsmiModbusBroadcast = new ToolStripMenuItem();
            tsmiInterComOn = new ToolStripMenuItem();
            tsmiInterComOff = new ToolStripMenuItem();
            diagramsTSMItem = new ToolStripMenuItem();
            this.NewDiagram = new ToolStripMenuItem();
            ladeDiagrammToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            logJobsTSMItem = new ToolStripMenuItem();
            newLogJobTSMI = new ToolStripMenuItem();
            tsmiAddIns = new ToolStripMenuItem();
            tsmiKalibration = new ToolStripMenuItem();
            tsmiSpektrum = new ToolStripMenuItem();
            tsmiInfo = new ToolStripMenuItem();
            hilfeToolStripMenuItem = new ToolStripMenuItem();
            optionenTSMItem = new ToolStripMenuItem();
            infoToolStripMenuItem = new ToolStripMenuItem();
            toolStripTextBox1 = new ToolStripTextBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            statusStrip = new PortDeviceStatusStrip();
            VisibleModulTSMItem = new HidingToolStripMenuItem();
            loadProfileTSMI = new ObservableCollectionToolStripMenuItem(components);
            toolStripSeparator2 = new ToolStripSeparator();
            noneTSMI = new ToolStripMenuItem();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip
            // 
            menuStrip.BackColor = SystemColors.ControlLightLight;
            menuStrip.Items.AddRange(new ToolStripItem[] {
                DeviceTSMItem,
                diagramsTSMItem,
                logJobsTSMItem,
                tsmiAddIns,
                hilfeToolStripMenuItem,
                toolStripTextBox1});
            resources.ApplyResources(menuStrip, "menuStrip");
            menuStrip.Name = "menuStrip";
            // 
            // DeviceTSMItem
            // 
            DeviceTSMItem.DropDownItems.AddRange(new ToolStripItem[] {
                SearchTSMItem,
                EinstellungenTSMItem,
                VisibleModulTSMItem,
                profileTSMI,
                tsmiErweitert});
            DeviceTSMItem.Name = "DeviceTSMItem";
            resources.ApplyResources(DeviceTSMItem, "DeviceTSMItem");
            // 
            // SearchTSMItem
            // 
            SearchTSMItem.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiSinglePortSearch,
                tsmiAsciiSearch,
                tsmiModbusSearch});
            SearchTSMItem.Image = Resources.suche;
            SearchTSMItem.Name = "SearchTSMItem";
            resources.ApplyResources(SearchTSMItem, "SearchTSMItem");
            // 
            // tsmiSinglePortSearch
            // 
            tsmiSinglePortSearch.Image = Resources.suche_einzel;
            tsmiSinglePortSearch.Name = "tsmiSinglePortSearch";
            resources.ApplyResources(tsmiSinglePortSearch, "tsmiSinglePortSearch");
            tsmiSinglePortSearch.Click += TsmiSinglePortSearch_Click;
            // 
            // tsmiAsciiSearch
            // 
            tsmiAsciiSearch.Image = Resources.Ascii_Icon;
            tsmiAsciiSearch.Name = "tsmiAsciiSearch";
            resources.ApplyResources(tsmiAsciiSearch, "tsmiAsciiSearch");
            tsmiAsciiSearch.Click += TsmiAsciiSearch_Click;
            // 
            // tsmiModbusSearch
            // 
            tsmiModbusSearch.Image = Resources.Modbus_Icon;
            tsmiModbusSearch.Name = "tsmiModbusSearch";
            resources.ApplyResources(tsmiModbusSearch, "tsmiModbusSearch");
            tsmiModbusSearch.Click += TsmiModbusSearch_Click;
            // 
            // EinstellungenTSMItem
            // 
            EinstellungenTSMItem.Image = Resources.einstellen;
            EinstellungenTSMItem.Name = "EinstellungenTSMItem";
            resources.ApplyResources(EinstellungenTSMItem, "EinstellungenTSMItem");
            EinstellungenTSMItem.Click += EinstellungenBtn_Click;
            // 
            // profileTSMI
            // 
            profileTSMI.DropDownItems.AddRange(new ToolStripItem[] {
                loadProfileTSMI,
                saveProfileTSMI});
            profileTSMI.Image = Resources.nutzer;
            profileTSMI.Name = "profileTSMI";
            resources.ApplyResources(profileTSMI, "profileTSMI");
            // 
            // saveProfileTSMI
            // 
            saveProfileTSMI.Image = Resources.save;
            saveProfileTSMI.Name = "saveProfileTSMI";
            resources.ApplyResources(saveProfileTSMI, "saveProfileTSMI");
            saveProfileTSMI.Click += SaveProfileTSMI_Click;
            // 
            // tsmiErweitert
            // 
            tsmiErweitert.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiModbusBroadcast});
            tsmiErweitert.Image = Resources.mehr;
            tsmiErweitert.Name = "tsmiErweitert";
            resources.ApplyResources(tsmiErweitert, "tsmiErweitert");
            // 
            // tsmiModbusBroadcast
            // 
            tsmiModbusBroadcast.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiInterComOn,
                tsmiInterComOff});
            tsmiModbusBroadcast.Image = Resources.broadcast;
            tsmiModbusBroadcast.Name = "tsmiModbusBroadcast";
            resources.ApplyResources(tsmiModbusBroadcast, "tsmiModbusBroadcast");
            // 
            // tsmiInterComOn
            // 
            tsmiInterComOn.Name = "tsmiInterComOn";
            resources.ApplyResources(tsmiInterComOn, "tsmiInterComOn");
            tsmiInterComOn.Click += TsmiInterComOn_Click;
            // 
            // tsmiInterComOff
            // 
            tsmiInterComOff.Name = "tsmiInterComOff";
            resources.ApplyResources(tsmiInterComOff, "tsmiInterComOff");
            tsmiInterComOff.Click += TsmiInterComOff_Click;
            // 
            // diagramsTSMItem
            // 
            diagramsTSMItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.NewDiagram,
                ladeDiagrammToolStripMenuItem,
                toolStripSeparator1});
            diagramsTSMItem.Name = "diagramsTSMItem";
            resources.ApplyResources(diagramsTSMItem, "diagramsTSMItem");
            // 
            // NewDiagram
            // 
            this.NewDiagram.Image = Resources.adddiagram2;
            this.NewDiagram.Name = "NewDiagram";
            resources.ApplyResources(this.NewDiagram, "NewDiagram");
            this.NewDiagram.Click += NewDiagram_Click;
            // 
            // ladeDiagrammToolStripMenuItem
            // 
            ladeDiagrammToolStripMenuItem.Image = Resources.loaddiagram;
            ladeDiagrammToolStripMenuItem.Name = "ladeDiagrammToolStripMenuItem";
            resources.ApplyResources(ladeDiagrammToolStripMenuItem, "ladeDiagrammToolStripMenuItem");
            ladeDiagrammToolStripMenuItem.Click += LadeDiagrammToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // logJobsTSMItem
            // 
            logJobsTSMItem.DropDownItems.AddRange(new ToolStripItem[] {
                newLogJobTSMI});
            logJobsTSMItem.Name = "logJobsTSMItem";
            resources.ApplyResources(logJobsTSMItem, "logJobsTSMItem");
            // 
            // newLogJobTSMI
            // 
            newLogJobTSMI.Image = Resources.addlog;
            newLogJobTSMI.Name = "newLogJobTSMI";
            resources.ApplyResources(newLogJobTSMI, "newLogJobTSMI");
            newLogJobTSMI.Click += NewLogJob_Click;
            // 
            // tsmiAddIns
            // 
            tsmiAddIns.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiKalibration,
                tsmiSpektrum,
                tsmiInfo});
            resources.ApplyResources(tsmiAddIns, "tsmiAddIns");
            tsmiAddIns.Name = "tsmiAddIns";
            // 
            // tsmiKalibration
            // 
            tsmiKalibration.Image = Resources.calib;
            tsmiKalibration.Name = "tsmiKalibration";
            resources.ApplyResources(tsmiKalibration, "tsmiKalibration");
            tsmiKalibration.Click += KalibrationToolStripMenuItem_Click;
            // 
            // tsmiSpektrum
            // 
            tsmiSpektrum.Image = Resources.spectrum;
            tsmiSpektrum.Name = "tsmiSpektrum";
            resources.ApplyResources(tsmiSpektrum, "tsmiSpektrum");
            tsmiSpektrum.Click += TsmiSpektrum_Click;
            // 
            // tsmiInfo
            // 
            tsmiInfo.Image = Resources.about_plugin;
            tsmiInfo.Name = "tsmiInfo";
            resources.ApplyResources(tsmiInfo, "tsmiInfo");
            tsmiInfo.Click += TsmiInfo_Click;
            // 
            // hilfeToolStripMenuItem
            // 
            hilfeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                optionenTSMItem,
                infoToolStripMenuItem});
            hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            resources.ApplyResources(hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            // 
            // optionenTSMItem
            // 
            optionenTSMItem.Image = Resources.optionen;
            optionenTSMItem.Name = "optionenTSMItem";
            resources.ApplyResources(optionenTSMItem, "optionenTSMItem");
            optionenTSMItem.Click += OptionenTSMItem_Click;
            // 
            // infoToolStripMenuItem
            // 
            infoToolStripMenuItem.Image = Resources.about;
            infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(infoToolStripMenuItem, "infoToolStripMenuItem");
            infoToolStripMenuItem.Click += InfoToolStripMenuItem_Click;
            // 
            // toolStripTextBox1
            // 
            toolStripTextBox1.Alignment = ToolStripItemAlignment.Right;
            toolStripTextBox1.BackColor = SystemColors.ControlLightLight;
            toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(toolStripTextBox1, "toolStripTextBox1");
            toolStripTextBox1.ForeColor = Color.FromArgb(220, 12, 21);
            toolStripTextBox1.Name = "toolStripTextBox1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // statusStrip
            // 
            statusStrip.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(statusStrip, "statusStrip");
            statusStrip.Name = "statusStrip";
            // 
            // VisibleModulTSMItem
            // 
            resources.ApplyResources(VisibleModulTSMItem, "VisibleModulTSMItem");
            VisibleModulTSMItem.Image = Resources.ausblenden;
            VisibleModulTSMItem.Name = "VisibleModulTSMItem";
            // 
            // loadProfileTSMI
            // 
            loadProfileTSMI.DropDownItems.AddRange(new ToolStripItem[] {
                toolStripSeparator2,
                noneTSMI});
            resources.ApplyResources(loadProfileTSMI, "loadProfileTSMI");
            loadProfileTSMI.Image = Resources.ordner;
            loadProfileTSMI.Name = "loadProfileTSMI";
            loadProfileTSMI.DropDownItemClicked += LoadProfileTSMI_DropDownItemClicked;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // noneTSMI
            // 
            noneTSMI.Name = "noneTSMI";
            resources.ApplyResources(noneTSMI, "noneTSMI");
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            Name = "FormMain";
            FormClosing += FMain_FormClosing;
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
