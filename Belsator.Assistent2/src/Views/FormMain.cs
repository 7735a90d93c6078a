/*
 * Main window that collects the modules found on serial ports and manages the diagrams and log
 * jobs built on them. A search handler refreshes the port list and starts one background finder
 * per usable port, and it registers each finder in listScanPorts. The finders report on worker
 * threads through DeviceFound, PortScanReady and the static PathsChanged event, and each handler
 * marshals itself onto the UI thread with Invoke before it touches controls. Each found module
 * becomes an AssistentTarget, held in AssistentTargets and shown inside its port's UCPort. The
 * loaded Profile in actualProfile supplies per-module settings when targets are created and when a
 * profile is chosen from the menu. Closing the form asks the open diagram previews and log jobs to
 * stop.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Devices;
using Belsator.Assistent2.Ports;
using Belsator.Assistent2.Properties;
using Belsator.Assistent2.Utilities;
using Belsator.Device.Models;
using Belsator.Device.Models.Assistant;
using Belsator.Device.Models.Modbus;
using Belsator.Device.Properties;
using Belsator.Device.Utilities;
using Belsator.Device.Views;
using Belsator.Device.Views.Assistant;
using Belsator.Device.Views.Kalibration;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Logging.Enums;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Belsator.Assistent2.Views
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Sets up logging, culture, menus and collections in a fixed order, then optionally loads
        /// the last profile and starts an automatic search. The search runs last because
        /// DeviceFound needs the collections, the status strip binding and actualProfile to be
        /// ready.
        /// </summary>
        public FormMain()
        {
            // The settings field is assigned first because every later step reads it.
            // ProfileUnload is subscribed before any profile can be loaded or cleared.
            settings = Assistent2.Properties.Settings.Default;
            settings.ProfileUnload += Settings_ProfileUnload;
            // Logger.Init must run before the first WriteMessage, so both log lines below depend
            // on this call.
            Logger.Init(LogTarget.File, settings);
            Logger.WriteMessage(AssistentDict.StartAssistent);
            Logger.WriteMessage(AssistentDict.SetLanguage(settings.CultureInfo));
            // Both cultures are set before InitializeComponent, because the designer code reads
            // texts and layout through ComponentResourceManager, which picks the resource set from
            // CurrentUICulture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(settings.CultureInfo);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.CultureInfo);

            InitializeComponent();

            // LanguageChanged is subscribed after InitializeComponent because its handler rewrites
            // menu items that only exist once the designer code has run.
            settings.LanguageChanged += Settings_LanguageChanged;

            // PathsChanged is a static event on BackgroundFinderBase, so this form must remove its
            // handler itself; FMain_FormClosing does that.
            BackgroundFinderBase.PathsChanged += BackgroundFinderBase_PathsChanged;

            Text = Application.ProductName;

            // Profileladung vorbereiten
            loadProfileTSMI.Initialize(settings.Profiles);

            // StatusStrip binden
            portDevices = new ObservableDictionary();
            // The status strip is bound to portDevices, so later AddOrUpdate, Remove and
            // RefreshDictionary calls on the dictionary drive what the strip shows.
            statusStrip.BindPortDevices(portDevices);
            // The status strip button is the stop control for a running scan; the scan handlers
            // show and enable it, and PortDeviceIsReady hides it.
            statusStrip.Button.Click += StopSearch_Click;

            // Auflistungen vorbereiten
            AssistentTargets = new List<IAssistentTarget>();
            // Diagram previews and log-job controls are keyed by their control Name, and the Close
            // handlers remove them by that same key.
            AssistentDiagrams = new Dictionary<string, UCPreviewDiagram>();
            AssistentLogJob = new Dictionary<string, UCLogJobclass>();

            // The help box is a single shared instance, added to this form and brought in front of
            // the panel. Later calls only toggle it through HelpBoxCarrier.SetVisible.
            if (settings.ShowHelpInfo)
            {
                HelpBox helpBox = HelpBoxCarrier.GetInstance;
                Controls.Add(helpBox);
                helpBox.BringToFront();
            }

            // Zuletzt verwendetes Profil laden
            if (settings.AutoLoad && !string.IsNullOrEmpty(settings.ActualProfile))
            {
                // The last profile is only tried when AutoLoad is on and a name is stored. A
                // failed load clears the stored name, so the next start does not try the same file
                // again.
                using (XmlFileReader reader = new XmlFileReader())
                {
                    if (reader.TryLoadProfile(settings.SysPath, settings.ActualProfile, out actualProfile))
                    {
                        Logger.WriteMessage(AssistentDict.LoadProfile(settings.ActualProfile));
                    }
                    else
                    {
                        settings.SetProfile(string.Empty);
                        Logger.WriteMessage(AssistentDict.EmptyProfile);
                    }
                }
            }

            // The handlers are called directly with null arguments; neither search handler reads
            // sender or e. If neither search type is chosen, the help box is shown instead of
            // starting a scan. The handle is created first so finder reports are marshalled.
            if (!IsHandleCreated)
                CreateHandle();
            switch (settings.AutoSearchType)
            {
                case AutoSearchType.Ascii:
                    TsmiAsciiSearch_Click(null, null);
                    break;

                case AutoSearchType.Modbus:
                    TsmiModbusSearch_Click(null, null);
                    break;

                // Hilfebox anzeigen
                default:
                    if (settings.ShowHelpInfo)
                    {
                        HelpBoxCarrier.SetVisible(true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Both dictionaries stay non-empty while any diagram or log job is open.
        /// FMain_FormClosing, KalibrationToolStripMenuItem_Click and TsmiSpektrum_Click check their
        /// counts to decide whether to prompt or refuse.
        /// </summary>
        private readonly Dictionary<string, UCPreviewDiagram> AssistentDiagrams;
        private readonly Dictionary<string, UCLogJobclass> AssistentLogJob;
        /// <summary>
        /// ConcurrentDictionary mit allen <see cref="BackgroundFinderBase"/>-Klassen, deren Portscan noch läuft.
        /// </summary>
        private readonly ConcurrentDictionary<string, BackgroundFinderBase> listScanPorts = new ConcurrentDictionary<string, BackgroundFinderBase>();
        /// <summary>
        /// Enthält alle aktuell gefundenen Belsator-Assistent-Module
        /// </summary>
        private readonly List<IAssistentTarget> AssistentTargets;
        /// <summary>
        /// Application settings shared with every dialog opened from here. It also supplies the
        /// profile list, the system path for profile files and the behaviour flags checked below.
        /// </summary>
        private readonly Assistent2.Properties.Settings settings;
        /// <summary>
        /// Klasse, in dern alle offenen Ports gehalten werden.
        /// </summary>
        private readonly ObservableDictionary portDevices;
        /// <summary>
        /// Aktuelles Profil als Klassenvariable
        /// </summary>
        private Profile actualProfile;

        //UI
        /// <summary>
        /// Methode, die im Zuge des Öffnen eines neuen Einstellungsfensters ausgeführt wird.
        /// </summary>
        public void EinstellungenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The local name settings hides the field here, so the field is passed explicitly
                // as this.settings.
                using (var settings = new FormBindingChannelList(AssistentTargets, this.settings))
                {
                    Logger.WriteMessage(AssistentDict.OpenModulSettings());
                    settings.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        public void NewLogJob_Click(object sender, EventArgs e)
        {

            try
            {
                // On OK the dialog's name, type, interval, duration and selected channels become a
                // LogJob wrapped in a UCLogJobclass. The control goes into the panel and into
                // AssistentLogJob under its Name.
                using (NewLogJob newLogJob = new NewLogJob(AssistentTargets))
                {
                    if (newLogJob.ShowDialog(this) == DialogResult.OK)
                    {
                        Logger.WriteMessage(AssistentDict.AddLogJob(newLogJob.LogJobName));
                        UCLogJobclass newControl = new UCLogJobclass(new LogJob(
                                newLogJob.LogJobName, newLogJob.LogJobType,
                                newLogJob.Interval, newLogJob.Duration, newLogJob.GetSelectedChannel()));

                        // Close is wired before the control is shown so LogJobControl_Close can
                        // later take it out of the panel and the dictionary.
                        newControl.Close += LogJobControl_Close;
                        flowLayoutPanel1.Controls.Add(newControl);
                        AssistentLogJob.Add(newControl.Name, newControl);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// Opens the full diagram modally for the Diagram shared with its preview. It is used both
        /// by UCPreviewDiagram.Open and by the entries in the diagram menu.
        /// </summary>
        public void OpenDiagram(object sender, Assistent.Diagram dia)
        {
            try
            {
                using (FormDiagram f = new FormDiagram(dia))
                {
                    Logger.WriteMessage(AssistentDict.OpenDiagram);
                    f.ShowDialog();
                }

                // Runs only after the modal dialog returns, so the preview is redrawn with
                // whatever the full view changed on the shared Diagram.
                dia.RefreshPreview();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        //Events
        void BackgroundFinderBase_PathsChanged(object sender, EventArgs e)
        {
            // Finders raise this event from their own threads, so the call is re-posted to the UI
            // thread before the progress bar is touched.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<EventArgs>(BackgroundFinderBase_PathsChanged), sender, e);
                return;
            }

            // Progress is the number of finished paths summed over all ports, against a Maximum
            // set when the scan starts. Example: two ports with 10 paths each, 3 and 5 done, give
            // Value 8 of Maximum 20.
            statusStrip.ProgressBar.Value = BackgroundFinderBase.TotalPaths.Sum(x => x.Value.NumTrue());
        }

        /// <summary>
        /// Methode zum Überschreiben der Resource-Strings aller Controls des Form.
        /// </summary>
        /// <param name="parent">Element übergeben</param>
        private void ChangeItemLanguage(ToolStripItem parent, string lang)
        {
            // Re-reads the texts for this item from the form's resources in the requested culture,
            // then recurses into drop-down children so nested submenus of any depth are translated
            // as well.
            new ComponentResourceManager(typeof(FormMain)).ApplyResources(parent, parent.Name, new CultureInfo(lang));

            if (parent is ToolStripDropDownItem drop)
            {
                foreach (ToolStripItem item in drop.DropDownItems)
                {
                    ChangeItemLanguage(item, lang);
                }
            }
        }

        /// <summary>
        /// Startet die Überschreibung der Texte eines gesamten MenuStrips.
        /// </summary>
        /// <param name="parent">MenuStrip</param>
        private void ChangeMenuLanguage(MenuStrip parent, string lang)
        {
            // The strip itself is translated first, then each top-level item, and
            // ChangeItemLanguage walks down from each of those.
            new ComponentResourceManager(typeof(FormMain)).ApplyResources(parent, parent.Name, new CultureInfo(lang));

            foreach (ToolStripItem item in parent.Items)
            {
                ChangeItemLanguage(item, lang);
            }
        }

        /// <summary>
        /// Methode zum initiieren des Schließvorgangs.
        /// </summary>
        private void ClosingRoutine()
        {
            //Austritt angehaltener Threads
            foreach (UCPreviewDiagram item in AssistentDiagrams.Values.ToList())
            {
                // ToList iterates over a copy of the values, so the dictionaries may change while
                // InitiateClose runs without breaking the loop. Diagrams are closed before log
                // jobs.
                item.InitiateClose();
            }

            foreach (UCLogJobclass item in AssistentLogJob.Values.ToList())
            {
                item.InitiateClose();
            }
        }

        //Events

        private void Diagram_Close(object sender, EventArgs e)
        {
            try
            {
                // Fired by the Diagram model. Its Name is also the key of its menu entry, so the
                // entry added in NewDiagram_Click is removed here before the model is disposed.
                Assistent.Diagram diagram = sender as Assistent.Diagram;
                Logger.WriteMessage(AssistentDict.CloseDiagram(diagram.Name));
                diagramsTSMItem.DropDownItems.RemoveByKey(diagram.Name);
                diagram.Dispose();

                // AssistentDiagrams is emptied by Preview_Close, not here, so the separator is
                // hidden only when no preview entries remain.
                if (AssistentDiagrams.Count == 0)
                {
                    toolStripSeparator1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// Eventhandler, bevor geschlossen wird.
        /// </summary>
        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Deregistrieren
            BackgroundFinderBase.PathsChanged -= BackgroundFinderBase_PathsChanged;

            //Prüfroutine
            if (AssistentDiagrams.Count != 0 || AssistentLogJob.Count != 0)
            {
                if (settings.AskBeforeClose)
                {
                    DialogBooleanResult result = MessageCheckBox.ShowQuestion(
                        Resources.ApplicationTerminationQuestion,
                        Resources.ApplicationTerminationCaption,
                        Resources.SureQuestion,
                        MessageBoxButtons.OKCancel,
                        MessageCheckBoxIcon.Information);

                    if (result.DialogResult == DialogResult.OK)
                    {
                        // result.Value is the checkbox in the dialog: ticking it turns
                        // AskBeforeClose off for later runs.
                        settings.SetAskBeforeClosure(!result.Value);
                        ClosingRoutine();
                    }
                    else
                    {
                        // Cancelling keeps the form open, so the PathsChanged handler removed
                        // above must be subscribed again or the progress bar would stop updating.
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

            Logger.WriteMessage(GeneralDict.Close);
        }

        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormAbout about = new FormAbout())
            {
                about.ShowDialog(this);
            }
        }

        private void KalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Calibration is refused while any log job or diagram is open. The
                // OutOfRangeException carries the Ruhemodus text, and the catch below shows it as
                // the message instead of the generic error.
                if (AssistentLogJob.Count != 0)
                {
                    throw new OutOfRangeException("AssistentLogJob.Count", AssistentLogJob.Count, Resources.Ruhemodus);
                }
                if (AssistentDiagrams.Count != 0)
                {
                    throw new OutOfRangeException("AssistentDiagrams.Count", AssistentDiagrams.Count, Resources.Ruhemodus);
                }

                using (FormKalibrationList f = new FormKalibrationList(AssistentTargets, settings))
                {
                    f.ShowDialog(this);
                }
            }
            catch (OutOfRangeException ex)
            {
                Logger.ShowError(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void LadeDiagrammToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormDataView formDiagrammLaden = new FormDataView())
                {
                    Logger.WriteMessage(AssistentDict.OpenDataView);
                    formDiagrammLaden.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void LoadProfileTSMI_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu entry's visible text is the profile name; the entry whose text equals
            // Resources.EmptyProfile means no profile.
            string name = e.ClickedItem.Text;

            try
            {
                // Choosing no profile clears the stored name and puts every current module back to
                // its defaults through Reset.
                if (name.Equals(Resources.EmptyProfile))
                {
                    Logger.WriteMessage(AssistentDict.EmptyProfile);
                    settings.SetProfile(string.Empty);

                    foreach (var item in AssistentTargets)
                    {
                        item.Reset();
                    }
                }
                else
                {
                    using (XmlFileReader reader = new XmlFileReader())
                    {
                        // The profile file is read from SysPath under the chosen name. Only
                        // modules whose serial number appears in the profile get Set; the others
                        // keep their current state.
                        if (reader.TryLoadProfile(this.settings.SysPath, name, out actualProfile))
                        {
                            Logger.WriteMessage(AssistentDict.LoadProfile(name));
                            settings.SetProfile(name);

                            foreach (var item in AssistentTargets)
                            {
                                if (actualProfile.TryGetDeviceProfile(item.SerialNumber, out var profile))
                                    item.Set(profile);
                            }
                        }
                        else
                        {
                            // A failed load is turned into an exception so the catch below reports
                            // it with the profile-load error text.
                            throw new InvalidOperationException();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.ProfileLoadError, ex);
            }
        }

        private void LogJobControl_Close(object sender, EventArgs e)
        {
            try
            {
                // Undoes NewLogJob_Click: the control is removed from AssistentLogJob and from the
                // panel by its Name, then disposed.
                UCLogJobclass diag = sender as UCLogJobclass;
                Logger.WriteMessage(AssistentDict.CloseLogJob(diag.Name));
                AssistentLogJob.Remove(diag.Name);
                flowLayoutPanel1.Controls.RemoveByKey(diag.Name);
                diag.Dispose();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void NewDiagram_Click(object sender, EventArgs e)
        {
            try
            {
                // On OK builds a Diagram model, a UCPreviewDiagram in the panel and a menu entry,
                // all for the same Diagram. Diagram_Close and Preview_Close later tear these down
                // separately.
                using (NewDiagram newDia = new NewDiagram(AssistentTargets))
                {
                    if (newDia.ShowDialog(this) == DialogResult.OK)
                    {
                        Logger.WriteMessage(AssistentDict.AddDiagram(newDia.DiagramName));
                        Assistent.Diagram dia = new Assistent.Diagram(newDia.DiagramName, newDia.DiagramType,
                                                                        newDia.Interval, newDia.GetSelectedChannel());

                        // The model's Close removes the menu entry, while the preview's Close
                        // removes the panel control and dictionary entry.
                        dia.Close += new EventHandler(Diagram_Close);

                        Logger.WriteMessage(AssistentDict.AddDiagramPreview(newDia.DiagramName + "_Preview"));
                        UCPreviewDiagram pDia = new UCPreviewDiagram(dia);
                        pDia.Open += new EventHandler<Assistent.Diagram>(OpenDiagram);
                        pDia.Close += new EventHandler(Preview_Close);

                        flowLayoutPanel1.Controls.Add(pDia);
                        // The menu entry receives OpenDiagram, so it opens the same modal view as
                        // the preview's Open event.
                        diagramsTSMItem.DropDownItems.Add(new DiagramToolStripMenuItem(dia, OpenDiagram));

                        // The separator in the diagram menu is shown once at least one diagram
                        // entry sits below it.
                        toolStripSeparator1.Visible = true;
                        AssistentDiagrams.Add(pDia.Name, pDia);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void OptionenTSMItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormConfig formKonfiguration = new FormConfig())
                {
                    Logger.WriteMessage(AssistentDict.OpenSettings);
                    formKonfiguration.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void Preview_Close(object sender, EventArgs e)
        {
            try
            {
                // Undoes the preview part of NewDiagram_Click. Removing the dictionary entry here
                // lets Diagram_Close and FMain_FormClosing see the lower count.
                UCPreviewDiagram diag = sender as UCPreviewDiagram;
                Logger.WriteMessage(AssistentDict.CloseDiagramPreview(diag.Name));
                AssistentDiagrams.Remove(diag.Name);
                flowLayoutPanel1.Controls.RemoveByKey(diag.Name);
                diag.Dispose();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void SaveProfileTSMI_Click(object sender, EventArgs e)
        {
            try
            {
                // The name dialog is offered the known profile names. Picking an existing one
                // writes over that profile's file, because StreamWriter on a path replaces the
                // file.
                DialogStringResult result = StringSelectionDialog.Show(Resources.ProfileString, settings.Profiles.Cast<string>().ToList());
                if (result.DialogResult == DialogResult.OK)
                {
                    // Example: the name Lab gives SysPath combined with Lab plus the extension
                    // from LoggingFileType.ProfileFile.Description().
                    string path = Path.Combine(settings.SysPath, result.Value + LoggingFileType.ProfileFile.Description());

                    Logger.WriteMessage(AssistentDict.SaveProfile(result.Value));
                    using (TextWriter writer = new StreamWriter(path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                        Profile newProfile = new Profile(result.Value);

                        // Each current module adds one DeviceProfile holding its serial number,
                        // its visibility and the names of its channels in ChannelList order.
                        foreach (IAssistentTarget item in AssistentTargets)
                        {
                            DeviceProfile deviceProfile = new DeviceProfile(item.SerialNumber, item.Visible);
                            deviceProfile.AddRange(item.ChannelList.Select(x => x.Name).ToList());
                            newProfile.Add(deviceProfile);
                        }
                        serializer.Serialize(writer, newProfile);
                    }

                    // The name is only added to the list and made current after the file has been
                    // written. If serialization throws, the list stays unchanged.
                    settings.AddAndSetProfile(result.Value);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.ProfileSaveError, ex);
            }
        }

        /// <summary>
        /// Setzen oder löschen des gemeinsamen Intercom Parameters.
        /// </summary>
        /// <param name="value">Wert</param>
        private void SetInterCom(byte value)
        {
            try
            {
                // The port list is refreshed first so only currently existing serial ports are
                // used, and an empty list ends here after logging.
                RefreshSerialPorts();

                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(PortDict.NoPorts);
                    return;
                }

                Logger.WriteMessage(BroadcastDict.SetIntercom(value == 1));

                foreach (PortDeviceBase port in portDevices.Values)
                {
                    if (port.Type == PortUsingType.Free)
                    {
                        ModbusBroadcast.SendBroadcast(port.SerialPort, BroadcastRegister.Intercom, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// Wenn die Sprache im MainSettings-Fenster geändert wurde,
        /// dann werden die beiden Menubars andere Texte anzeigen,
        /// und die DiagramPreview ebenfalls.
        /// </summary>
        private void Settings_LanguageChanged(object sender, string language)
        {
            // Reapplying resources can restore the designer state of the menu items. The separator
            // is therefore shown again when diagrams exist, and the two custom menu items are
            // updated afterwards.
            ChangeMenuLanguage(menuStrip, language);

            if (AssistentDiagrams.Count != 0)
                toolStripSeparator1.Visible = true;

            VisibleModulTSMItem.Update();
            loadProfileTSMI.Update();
        }

        /// <summary>
        /// Alles initialisierte wird auf null gesetzt, das geladene Profil wird "entfernt"
        /// - und das Profil erhält den aktuellen Zustand
        /// </summary>
        private void Settings_ProfileUnload(object sender, string profileName)
        {
            try
            {
                // Raised by the settings when a profile is unloaded; every current module is put
                // back to its defaults, just like choosing no profile in the menu.
                Logger.WriteMessage(AssistentDict.UnloadProfile(profileName));

                foreach (IAssistentTarget item in AssistentTargets)
                {
                    item.Reset();
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// The button is disabled so the stop request is only sent once, and every running finder
        /// is told to stop. The menu is re-enabled later in PortDeviceIsReady, once listScanPorts
        /// is empty.
        /// </summary>
        private void StopSearch_Click(object sender, EventArgs e)
        {
            (sender as ToolStripButton).Enabled = false;

            foreach (BackgroundFinderBase context in listScanPorts.Values)
            {
                context.StopPortScan();
            }
        }

        private void TsmiInterComOff_Click(object sender, EventArgs e)
        {
            SetInterCom(0);
        }

        private void TsmiInterComOn_Click(object sender, EventArgs e)
        {
            SetInterCom(1);
        }

        private void TsmiSpektrum_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as KalibrationToolStripMenuItem_Click: the spectrum tool only opens
                // while no log job and no diagram is active.
                if (AssistentLogJob.Count != 0)
                {
                    throw new OutOfRangeException("AssistentLogJob.Count", AssistentLogJob.Count, Resources.Ruhemodus);
                }
                if (AssistentDiagrams.Count != 0)
                {
                    throw new OutOfRangeException("AssistentDiagrams.Count", AssistentDiagrams.Count, Resources.Ruhemodus);
                }

                using (FormSpektrumList f = new FormSpektrumList(AssistentTargets, settings))
                {
                    f.ShowDialog(this);
                }
            }
            catch (OutOfRangeException ex)
            {
                Logger.ShowError(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void TsmiLoadSpectrum_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSpectrumView formSpectrumView = new FormSpectrumView(settings))
                {
                    Logger.WriteMessage(AssistentDict.OpenSpecView);
                    formSpectrumView.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void TsmiSearchUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormUpdate update = new FormUpdate())
                {
                    update.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void TsmiVersion_Click(object sender, EventArgs e)
        {
            using (FormVersion about = new FormVersion())
            {
                about.ShowDialog(this);
            }
        }

        private void ModbusIDSetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the ports and passes every known port device to the broadcast dialog.
            // Unlike SetInterCom, ports of all types are passed on, not only Free ones.
            try
            {
                RefreshSerialPorts();

                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(PortDict.NoPorts);
                    return;
                }

                using (FormSingleModbusBroadcast f = new FormSingleModbusBroadcast(portDevices.Values.ToList()))
                {
                    f.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }
    }

    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, which holds components created with it
            // such as loadProfileTSMI, then lets the base form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.DeviceTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSinglePortSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAsciiSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModbusSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.EinstellungenTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VisibleModulTSMItem = new HidingToolStripMenuItem();
            this.profileTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProfileTSMI = new Belsator.Assistent2.Controls.ObservableCollectionToolStripMenuItem(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.noneTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProfileTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiErweitert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModbusBroadcast = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInterComOn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInterComOff = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusIDSetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramsTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.ladeDiagrammToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.logJobsTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newLogJobTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddIns = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpektrum = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenTSMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSearchUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.statusStrip = new Belsator.Assistent2.Controls.PortDeviceStatusStrip();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeviceTSMItem,
            this.diagramsTSMItem,
            this.logJobsTSMItem,
            this.tsmiAddIns,
            this.hilfeToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // DeviceTSMItem
            // 
            resources.ApplyResources(this.DeviceTSMItem, "DeviceTSMItem");
            this.DeviceTSMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SearchTSMItem,
            this.EinstellungenTSMItem,
            this.VisibleModulTSMItem,
            this.profileTSMI,
            this.tsmiErweitert});
            this.DeviceTSMItem.Name = "DeviceTSMItem";
            // 
            // SearchTSMItem
            // 
            resources.ApplyResources(this.SearchTSMItem, "SearchTSMItem");
            this.SearchTSMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSinglePortSearch,
            this.tsmiAsciiSearch,
            this.tsmiModbusSearch});
            this.SearchTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.suche;
            this.SearchTSMItem.Name = "SearchTSMItem";
            // 
            // tsmiSinglePortSearch
            // 
            resources.ApplyResources(this.tsmiSinglePortSearch, "tsmiSinglePortSearch");
            this.tsmiSinglePortSearch.Image = global::Belsator.Assistent2.Properties.Resources.suche_einzel;
            this.tsmiSinglePortSearch.Name = "tsmiSinglePortSearch";
            this.tsmiSinglePortSearch.Click += new System.EventHandler(this.TsmiSinglePortSearch_Click);
            // 
            // tsmiAsciiSearch
            // 
            resources.ApplyResources(this.tsmiAsciiSearch, "tsmiAsciiSearch");
            this.tsmiAsciiSearch.Image = global::Belsator.Assistent2.Properties.Resources.Ascii_Icon;
            this.tsmiAsciiSearch.Name = "tsmiAsciiSearch";
            this.tsmiAsciiSearch.Click += new System.EventHandler(this.TsmiAsciiSearch_Click);
            // 
            // tsmiModbusSearch
            // 
            resources.ApplyResources(this.tsmiModbusSearch, "tsmiModbusSearch");
            this.tsmiModbusSearch.Image = global::Belsator.Assistent2.Properties.Resources.Modbus_Icon;
            this.tsmiModbusSearch.Name = "tsmiModbusSearch";
            this.tsmiModbusSearch.Click += new System.EventHandler(this.TsmiModbusSearch_Click);
            // 
            // EinstellungenTSMItem
            // 
            resources.ApplyResources(this.EinstellungenTSMItem, "EinstellungenTSMItem");
            this.EinstellungenTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.einstellen;
            this.EinstellungenTSMItem.Name = "EinstellungenTSMItem";
            this.EinstellungenTSMItem.Click += new System.EventHandler(this.EinstellungenBtn_Click);
            // 
            // VisibleModulTSMItem
            // 
            resources.ApplyResources(this.VisibleModulTSMItem, "VisibleModulTSMItem");
            this.VisibleModulTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.ausblenden;
            this.VisibleModulTSMItem.Name = "VisibleModulTSMItem";
            // 
            // profileTSMI
            // 
            resources.ApplyResources(this.profileTSMI, "profileTSMI");
            this.profileTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadProfileTSMI,
            this.saveProfileTSMI});
            this.profileTSMI.Image = global::Belsator.Assistent2.Properties.Resources.nutzer;
            this.profileTSMI.Name = "profileTSMI";
            // 
            // loadProfileTSMI
            // 
            resources.ApplyResources(this.loadProfileTSMI, "loadProfileTSMI");
            this.loadProfileTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.noneTSMI});
            this.loadProfileTSMI.Image = global::Belsator.Assistent2.Properties.Resources.ordner;
            this.loadProfileTSMI.Name = "loadProfileTSMI";
            this.loadProfileTSMI.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.LoadProfileTSMI_DropDownItemClicked);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // noneTSMI
            // 
            resources.ApplyResources(this.noneTSMI, "noneTSMI");
            this.noneTSMI.Name = "noneTSMI";
            // 
            // saveProfileTSMI
            // 
            resources.ApplyResources(this.saveProfileTSMI, "saveProfileTSMI");
            this.saveProfileTSMI.Image = global::Belsator.Assistent2.Properties.Resources.save;
            this.saveProfileTSMI.Name = "saveProfileTSMI";
            this.saveProfileTSMI.Click += new System.EventHandler(this.SaveProfileTSMI_Click);
            // 
            // tsmiErweitert
            // 
            resources.ApplyResources(this.tsmiErweitert, "tsmiErweitert");
            this.tsmiErweitert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModbusBroadcast});
            this.tsmiErweitert.Image = global::Belsator.Assistent2.Properties.Resources.mehr;
            this.tsmiErweitert.Name = "tsmiErweitert";
            // 
            // tsmiModbusBroadcast
            // 
            resources.ApplyResources(this.tsmiModbusBroadcast, "tsmiModbusBroadcast");
            this.tsmiModbusBroadcast.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInterComOn,
            this.tsmiInterComOff,
            this.modbusIDSetzenToolStripMenuItem});
            this.tsmiModbusBroadcast.Image = global::Belsator.Assistent2.Properties.Resources.broadcast;
            this.tsmiModbusBroadcast.Name = "tsmiModbusBroadcast";
            // 
            // tsmiInterComOn
            // 
            resources.ApplyResources(this.tsmiInterComOn, "tsmiInterComOn");
            this.tsmiInterComOn.Image = global::Belsator.Assistent2.Properties.Resources.intercom_on;
            this.tsmiInterComOn.Name = "tsmiInterComOn";
            this.tsmiInterComOn.Click += new System.EventHandler(this.TsmiInterComOn_Click);
            // 
            // tsmiInterComOff
            // 
            resources.ApplyResources(this.tsmiInterComOff, "tsmiInterComOff");
            this.tsmiInterComOff.Image = global::Belsator.Assistent2.Properties.Resources.intercom_off;
            this.tsmiInterComOff.Name = "tsmiInterComOff";
            this.tsmiInterComOff.Click += new System.EventHandler(this.TsmiInterComOff_Click);
            // 
            // modbusIDSetzenToolStripMenuItem
            // 
            resources.ApplyResources(this.modbusIDSetzenToolStripMenuItem, "modbusIDSetzenToolStripMenuItem");
            this.modbusIDSetzenToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.bcsend;
            this.modbusIDSetzenToolStripMenuItem.Name = "modbusIDSetzenToolStripMenuItem";
            this.modbusIDSetzenToolStripMenuItem.Click += new System.EventHandler(this.ModbusIDSetzenToolStripMenuItem_Click);
            // 
            // diagramsTSMItem
            // 
            resources.ApplyResources(this.diagramsTSMItem, "diagramsTSMItem");
            this.diagramsTSMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewDiagram,
            this.ladeDiagrammToolStripMenuItem,
            this.tsmiLoadSpectrum,
            this.toolStripSeparator1});
            this.diagramsTSMItem.Name = "diagramsTSMItem";
            // 
            // NewDiagram
            // 
            resources.ApplyResources(this.NewDiagram, "NewDiagram");
            this.NewDiagram.Image = global::Belsator.Assistent2.Properties.Resources.adddiagram2;
            this.NewDiagram.Name = "NewDiagram";
            this.NewDiagram.Click += new System.EventHandler(this.NewDiagram_Click);
            // 
            // ladeDiagrammToolStripMenuItem
            // 
            resources.ApplyResources(this.ladeDiagrammToolStripMenuItem, "ladeDiagrammToolStripMenuItem");
            this.ladeDiagrammToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.loaddiagram;
            this.ladeDiagrammToolStripMenuItem.Name = "ladeDiagrammToolStripMenuItem";
            this.ladeDiagrammToolStripMenuItem.Click += new System.EventHandler(this.LadeDiagrammToolStripMenuItem_Click);
            // 
            // tsmiLoadSpectrum
            // 
            resources.ApplyResources(this.tsmiLoadSpectrum, "tsmiLoadSpectrum");
            this.tsmiLoadSpectrum.Image = global::Belsator.Assistent2.Properties.Resources.loadspectrum;
            this.tsmiLoadSpectrum.Name = "tsmiLoadSpectrum";
            this.tsmiLoadSpectrum.Click += new System.EventHandler(this.TsmiLoadSpectrum_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // logJobsTSMItem
            // 
            resources.ApplyResources(this.logJobsTSMItem, "logJobsTSMItem");
            this.logJobsTSMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLogJobTSMI});
            this.logJobsTSMItem.Name = "logJobsTSMItem";
            // 
            // newLogJobTSMI
            // 
            resources.ApplyResources(this.newLogJobTSMI, "newLogJobTSMI");
            this.newLogJobTSMI.Image = global::Belsator.Assistent2.Properties.Resources.addlog;
            this.newLogJobTSMI.Name = "newLogJobTSMI";
            this.newLogJobTSMI.Click += new System.EventHandler(this.NewLogJob_Click);
            // 
            // tsmiAddIns
            // 
            resources.ApplyResources(this.tsmiAddIns, "tsmiAddIns");
            this.tsmiAddIns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKalibration,
            this.tsmiSpektrum});
            this.tsmiAddIns.Name = "tsmiAddIns";
            // 
            // tsmiKalibration
            // 
            resources.ApplyResources(this.tsmiKalibration, "tsmiKalibration");
            this.tsmiKalibration.Image = global::Belsator.Assistent2.Properties.Resources.calib;
            this.tsmiKalibration.Name = "tsmiKalibration";
            this.tsmiKalibration.Click += new System.EventHandler(this.KalibrationToolStripMenuItem_Click);
            // 
            // tsmiSpektrum
            // 
            resources.ApplyResources(this.tsmiSpektrum, "tsmiSpektrum");
            this.tsmiSpektrum.Image = global::Belsator.Assistent2.Properties.Resources.spectrum;
            this.tsmiSpektrum.Name = "tsmiSpektrum";
            this.tsmiSpektrum.Click += new System.EventHandler(this.TsmiSpektrum_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionenTSMItem,
            this.toolStripSeparator3,
            this.tsmiVersion,
            this.tsmiSearchUpdate,
            this.toolStripSeparator4,
            this.infoToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            // 
            // optionenTSMItem
            // 
            resources.ApplyResources(this.optionenTSMItem, "optionenTSMItem");
            this.optionenTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.optionen;
            this.optionenTSMItem.Name = "optionenTSMItem";
            this.optionenTSMItem.Click += new System.EventHandler(this.OptionenTSMItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsmiVersion
            // 
            resources.ApplyResources(this.tsmiVersion, "tsmiVersion");
            this.tsmiVersion.Name = "tsmiVersion";
            this.tsmiVersion.Click += new System.EventHandler(this.TsmiVersion_Click);
            // 
            // tsmiSearchUpdate
            // 
            resources.ApplyResources(this.tsmiSearchUpdate, "tsmiSearchUpdate");
            this.tsmiSearchUpdate.Name = "tsmiSearchUpdate";
            this.tsmiSearchUpdate.Click += new System.EventHandler(this.TsmiSearchUpdate_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // infoToolStripMenuItem
            // 
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.about;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItem_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // pbLogo
            // 
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbLogo.BackgroundImage = global::Belsator.Assistent2.Properties.Resources.logo;
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusStrip.Name = "statusStrip";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem DeviceTSMItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        /// <summary>
        /// Custom status strip bound to portDevices in the constructor; its Button stops a scan and
        /// its ProgressBar shows scan progress.
        /// </summary>
        private Belsator.Assistent2.Controls.PortDeviceStatusStrip statusStrip;
        private System.Windows.Forms.ToolStripMenuItem SearchTSMItem;
        private System.Windows.Forms.ToolStripMenuItem diagramsTSMItem;
        private System.Windows.Forms.ToolStripMenuItem logJobsTSMItem;
        private System.Windows.Forms.ToolStripMenuItem newLogJobTSMI;
        private System.Windows.Forms.ToolStripMenuItem NewDiagram;
        private System.Windows.Forms.ToolStripMenuItem EinstellungenTSMItem;
        private System.Windows.Forms.ToolStripMenuItem optionenTSMItem;
        /// <summary>
        /// Hosts one UCPort per scanned port along with the diagram previews and log-job controls,
        /// all looked up here by control Name or port name.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Belsator.Assistent2.Controls.HidingToolStripMenuItem VisibleModulTSMItem;
        /// <summary>
        /// Separator in the diagram menu between the fixed entries and the per-diagram entries; it
        /// is visible only while diagrams exist.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem profileTSMI;
        /// <summary>
        /// Filled from settings.Profiles in the constructor; its clicked entries are handled by
        /// LoadProfileTSMI_DropDownItemClicked.
        /// </summary>
        private Belsator.Assistent2.Controls.ObservableCollectionToolStripMenuItem loadProfileTSMI;
        private System.Windows.Forms.ToolStripMenuItem saveProfileTSMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem noneTSMI;
        private System.Windows.Forms.ToolStripMenuItem ladeDiagrammToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSinglePortSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmiAsciiSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmiModbusSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmiErweitert;
        private System.Windows.Forms.ToolStripMenuItem tsmiModbusBroadcast;
        private System.Windows.Forms.ToolStripMenuItem tsmiInterComOn;
        private System.Windows.Forms.ToolStripMenuItem tsmiInterComOff;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddIns;
        private System.Windows.Forms.ToolStripMenuItem tsmiKalibration;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpektrum;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadSpectrum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiSearchUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.ToolStripMenuItem modbusIDSetzenToolStripMenuItem;

        //More Events

        private void DeviceFound(object sender, BelsatorItem item)
        {
            // Called by a finder on its own thread for each module it finds, so the call is
            // re-posted to the UI thread first.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<BelsatorItem>(DeviceFound), sender, item);
                return;
            }

            AssistentTarget target;
            // If the loaded profile holds an entry for this serial number, the new target starts
            // with those settings; otherwise it starts with defaults.
            if (actualProfile != null && actualProfile.TryGetDeviceProfile(item.SerialNum, out DeviceProfile deviceProfile))
            {
                target = new AssistentTarget(item, settings, deviceProfile);
            }
            else
            {
                target = new AssistentTarget(item, settings);
            }

            target.Close += Target_Close;
            AssistentTargets.Add(target);

            // Records the target under its port name and communication type in portDevices, which
            // the status strip shows.
            portDevices.AddOrUpdate(item.PortName, item.ComType, target);

            // The module control goes into the UCPort created for this port when the scan started.
            // First expects exactly that control to be present in the panel.
            flowLayoutPanel1.Controls
                                .OfType<UCPort>()
                                .First(c => c.PortName == target.PortName)
                                .Add(new UCModuleclass(target));
        }

        private void Target_Close(object sender, EventArgs e) // refreshed automatisch die Liste
        {
            AssistentTarget target = sender as AssistentTarget;

            AssistentTargets.Remove(target); // selbe Obj-Adr
        }

        private void Port_Close(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(Port_Close), sender, e);
                return;
            }

            // Fired by a UCPort. The control leaves the panel and its port leaves portDevices, so
            // the next RefreshSerialPorts and scan treat the port as unknown again.
            var port = (sender as UCPort);

            flowLayoutPanel1.Controls.Remove(port);

            portDevices.Remove(port.PortName);
        }

        /// <summary>
        /// Methode, die über den EventHandler ausgelöst wird.
        /// Wenn ein Worker den Port updated oder cancelt, wird der UCPort im UI aktualisiert, entfernt oder der Port aktiviert.
        /// </summary>
        /// <param name="sender">Worker</param>
        /// <param name="msg">Port</param>
        private void PortDeviceIsReady(object sender, string msg)
        {
            // msg is the port name the finder reports when it is done or cancelled. Like the other
            // finder events, it is re-posted to the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<string>(PortDeviceIsReady), sender, msg);
                return;
            }

            // TryRemove means each port is handled only once, even if a finder reported twice.
            if (listScanPorts.TryRemove(msg, out BackgroundFinderBase finder))
            {
                // A port where nothing was initialized has its UCPort and its finder removed and
                // disposed; a port with modules keeps the finder reference out of the list and has
                // its UCPort activated.
                if (portDevices.NotInitialized(msg))
                {
                    var ucport = flowLayoutPanel1.Controls[msg];
                    flowLayoutPanel1.Controls.RemoveByKey(msg);
                    ucport?.Dispose();
                    finder.Dispose();
                }
                else
                {
                    Logger.WriteMessage(PortDict.ActivatePort(msg));
                    flowLayoutPanel1.Controls
                                       .OfType<UCPort>()
                                       .First(c => c.PortName == msg)
                                       .Activate();
                }
            }

            // The last finished port ends the scan: the menu comes back and the stop button and
            // progress bar are hidden.
            if (listScanPorts.IsEmpty)
            {
                SetEnableUI(true);

                statusStrip.Button.Visible = false;
                statusStrip.ProgressBar.Visible = false;
            }
        }

        private void RefreshSerialPorts()
        {
            //Aktualisiert die ObservableDictionary "portDevices" und entfernt nicht existierende serielle Ports
            portDevices.RefreshDictionary(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Setzt die Eigenschaft "Enabled" des kompletten menuStrip.
        /// </summary>
        /// <param name="value">Wert</param>
        private void SetEnableUI(bool value)
        {
            // Disabling the whole menu strip during a scan blocks every menu action, including a
            // second search, until PortDeviceIsReady enables it again.
            menuStrip.Enabled = value;
        }

        // Remote Scan Events
        private void TsmiAsciiSearch_Click(object sender, EventArgs e)
        {
            // Starts one ASCII finder per usable port. Free ports get a visible UCPort, while
            // Optima ports are only scanned when BusAdrEnable is set and get no UCPort of their
            // own.
            try
            {
                RefreshSerialPorts();

                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(PortDict.NoPorts);
                    return;
                }

                SetEnableUI(false);

                if (settings.ShowHelpInfo)
                {
                    HelpBoxCarrier.SetVisible(false);
                }
                // The static path table is cleared so progress counts only the ports of this scan,
                // and the bar restarts from 0 of 0.
                BackgroundFinderBase.TotalPaths.Clear();

                statusStrip.ProgressBar.Value = 0;
                statusStrip.ProgressBar.Maximum = 0;
                statusStrip.Button.Enabled = true;
                statusStrip.Button.Visible = true;
                statusStrip.ProgressBar.Visible = true;

                AsciiBackgroundFinder finder;

                foreach (PortDeviceBase port in portDevices.Values)
                {
                    switch (port.Type)
                    {
                        case PortUsingType.Free:
                            finder = new AsciiBackgroundFinder(port, settings);

                            // Maximum is recomputed after each finder is created, so after the
                            // loop it covers the paths of every port started. Example: three ports
                            // with 8 paths each end at 24.
                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths
                                                                                        .Sum(x => x.Value.Count);

                            //Eventhandler
                            finder.DeviceFound += DeviceFound;
                            finder.PortScanReady += PortDeviceIsReady;

                            var ucport = new UCPort(port.SerialPort);
                            ucport.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(ucport);
                            // The finder is keyed by port name and registered before
                            // StartPortScan, so PortDeviceIsReady can find and remove it when it
                            // reports back.
                            listScanPorts.GetOrAdd(port.SerialPort, finder);

                            finder.StartPortScan();
                            break;

                        case PortUsingType.Optima:
                            if (settings.BusAdrEnable)
                            {
                                finder = new AsciiBackgroundFinder(port, settings);

                                statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths
                                                                                        .Sum(x => x.Value.Count);
                                finder.DeviceFound += DeviceFound;
                                finder.PortScanReady += PortDeviceIsReady;

                                listScanPorts.GetOrAdd(port.SerialPort, finder);

                                finder.StartPortScan();
                            }
                            break;
                    }
                }

                // If no port qualified, no finder will ever report back, so the menu is re-enabled
                // here instead.
                if (listScanPorts.IsEmpty)
                {
                    SetEnableUI(true);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.ScanError, ex);
            }
        }

        /// <summary>
        /// Same flow as TsmiAsciiSearch_Click but with Modbus finders. Free ports get a UCPort, and
        /// PcbTC ports are always scanned without one.
        /// </summary>
        private void TsmiModbusSearch_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshSerialPorts();

                if (portDevices.Values.Count == 0)
                {
                    Logger.WriteMessage(PortDict.NoPorts);
                    return;
                }

                SetEnableUI(false);

                if (settings.ShowHelpInfo)
                {
                    HelpBoxCarrier.SetVisible(false);
                }
                // Progress restarts for this scan alone, as in the ASCII search.
                BackgroundFinderBase.TotalPaths.Clear();

                statusStrip.ProgressBar.Value = 0;
                statusStrip.ProgressBar.Maximum = 0;
                statusStrip.Button.Enabled = true;
                statusStrip.Button.Visible = true;
                statusStrip.ProgressBar.Visible = true;

                ModbusBackgroundFinder finder;

                foreach (PortDeviceBase port in portDevices.Values)
                {
                    switch (port.Type)
                    {
                        case PortUsingType.Free:
                            finder = new ModbusBackgroundFinder(port, settings);

                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths
                                                                                        .Sum(x => x.Value.Count);

                            //Eventhandler
                            finder.DeviceFound += DeviceFound;
                            finder.PortScanReady += PortDeviceIsReady;

                            var ucport = new UCPort(port.SerialPort);
                            ucport.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(ucport);
                            // Registered under the port name before the scan starts, matching the
                            // key PortDeviceIsReady removes.
                            listScanPorts.GetOrAdd(port.SerialPort, finder);

                            finder.StartPortScan();
                            break;

                        case PortUsingType.PcbTC:
                            finder = new ModbusBackgroundFinder(port, settings);

                            statusStrip.ProgressBar.Maximum = BackgroundFinderBase.TotalPaths
                                                                                        .Sum(x => x.Value.Count);

                            //Eventhandler
                            finder.DeviceFound += DeviceFound;
                            finder.PortScanReady += PortDeviceIsReady;

                            listScanPorts.GetOrAdd(port.SerialPort, finder);

                            finder.StartPortScan();
                            break;
                    }
                }

                // With no Free or PcbTC port nothing was started, so the menu is turned back on
                // here.
                if (listScanPorts.IsEmpty)
                {
                    SetEnableUI(true);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.ScanError, ex);
            }
        }

        /// <summary>
        /// Lets the user find a single module through a dialog instead of a background scan. The
        /// result is added synchronously, so no finder, progress bar or menu lock is involved.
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
                    Logger.WriteMessage(PortDict.NoPorts);
                    return;
                }

                using (FormSingleDevice finder = new FormSingleDevice(portDevices.Values.ToList(), settings))
                {
                    if (finder.ShowDialog(this) == DialogResult.OK)
                    {
                        BelsatorItem device = finder.Device;
                        AssistentTarget target;
                        // The profile lookup works as in DeviceFound: settings stored for this
                        // serial number are applied, otherwise the target starts with defaults.
                        if (actualProfile != null && actualProfile.TryGetDeviceProfile(device.SerialNum, out DeviceProfile deviceProfile))
                        {
                            target = new AssistentTarget(device, settings, deviceProfile);
                        }
                        else
                        {
                            target = new AssistentTarget(device, settings);
                        }

                        target.Close += Target_Close;
                        AssistentTargets.Add(target);
                        portDevices.AddOrUpdate(device.PortName, device.ComType, target);

                        // An existing UCPort for the port is reused, so a second module on the
                        // same port lands in the same control; otherwise a new one is created with
                        // the same Close handling as in a scan.
                        var ucport = flowLayoutPanel1.Controls
                                                        .OfType<UCPort>()
                                                        .FirstOrDefault(c => c.PortName == target.PortName);
                        if (ucport != null)
                        {
                            ucport.Add(new UCModuleclass(target));
                            // Activate is called directly here because no finder will report this
                            // port through PortDeviceIsReady.
                            ucport.Activate();
                        }
                        else
                        {
                            ucport = new UCPort(target.PortName);
                            ucport.Close += Port_Close;
                            flowLayoutPanel1.Controls.Add(ucport);
                            ucport.Add(new UCModuleclass(target));
                            ucport.Activate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }
    }
}
