/*
 * Shows one target module with name and serial labels, one UCChannelclass per channel in a flow
 * panel, and a context menu for settings, temperature mode, polling, sort order, hiding and
 * closing. Temperature polling runs on a System.Timers.Timer that Activate starts after opening
 * the COM port and Deactivate stops before closing it. The timer interval comes from vsl, a list
 * of named measure times. That list is fed by the static AssistentChannel
 * MeasureTimeAdded/MeasureTimeRemoved events and by the "main" entry that the update menu item
 * toggles. Sort and close requests leave the control through the ModulOrder and Close events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Properties;
using Belsator.Assistent2.Utilities;
using Belsator.Device.Views.Assistant;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Assistent2.Devices
{
    [ExcludeFromCodeCoverage]
    public partial class UCModuleclass : UserControl
    {
        #region Fields

        /// <summary>
        /// Polling interval in milliseconds, used both as the initial timer interval and as the
        /// measure time of the "main" entry.
        /// </summary>
        private const int defaultMeasureTime = 3000;

        private readonly AssistentTarget modul;
        private readonly Settings settings;
        private readonly Belsator.Utilities.Source source;
        private readonly System.Timers.Timer temp_caller;
        /// <summary>
        /// Named measure times whose changes drive the timer interval.
        /// </summary>
        private readonly Belsator.Assistent2.Utilities.ValueSortedList vsl;

        /// <summary>
        /// Guards ReadTempEvent so that only one temperature read runs at a time.
        /// </summary>
        private readonly object _locker = new object();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UCModuleclass"/> class.
        /// </summary>
        /// <param name="Modul">The module.</param>
        public UCModuleclass(AssistentTarget Modul)
        {
            InitializeComponent();

            this.source = new Belsator.Utilities.Source(nameof(UCModuleclass), "Modulanzeige");

            this.settings = Settings.Default;
            this.settings.LanguageChanged += this.Settings_LanguageChanged;
            this.Disposed += this.UCModuleclass_Disposed;

            this.modul = Modul;
            this.modul.VisibilityUpdated += this.Modul_VisibilityUpdated;

            // Visible follows the module's Visible property and is updated on property change.
            this.DataBindings.Add("Visible", this.modul, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);

            // A positive ModelNumber is appended with format D1, so ModelName "X" with number 3
            // gives "X 3". Only then is the sort menu enabled.
            if (this.modul.ModelNumber > 0)
            {
                this.lblModulname.Text = this.modul.ModelName + " " + this.modul.ModelNumber.ToString("D1");
                this.sortierenToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.lblModulname.Text = this.modul.ModelName;
            }

            this.lblSeriennummer.Text = this.modul.SerialNumber;

            foreach (var item in this.modul.ChannelList)
            {
                this.flowLayoutPanel1.Controls.Add(new UCChannelclass(item));
            }

            // These events are static, so this control receives measure time changes from every
            // channel of every module. The Disposed handler unsubscribes them.
            AssistentChannel.MeasureTimeAdded += this.AssistentChannel_MeasureTimeAdded;
            AssistentChannel.MeasureTimeRemoved += this.AssistentChannel_MeasureTimeRemoved;
            this.vsl = new ValueSortedList(defaultMeasureTime);

            // The timer is created stopped, and nothing is polled until Activate calls Start.
            this.temp_caller = new System.Timers.Timer();
            this.temp_caller.Elapsed += new System.Timers.ElapsedEventHandler(this.ReadTempEvent);
            this.temp_caller.AutoReset = true;
            this.temp_caller.Interval = defaultMeasureTime;
        }

        #endregion Constructors

        #region Events

        public event EventHandler Close;

        public event EventHandler<bool> ModulOrder;

        public event EventHandler<bool> VisibleChanged;

        #endregion Events

        #region Methods

        /// <summary>
        /// The port is opened and the active channels are queried before the timer begins calling
        /// GetTemperature.
        /// </summary>
        public void Activate()
        {
            this.modul.OpenComPort(this.source.Task);
            this.modul.GetActiveChannel();
            this.temp_caller.Start();
            this.Enabled = true;
        }

        /// <summary>
        /// Polling stops first, and then the port is closed under the same task name used to open
        /// it.
        /// </summary>
        public void Deactivate()
        {
            this.temp_caller.Stop();
            this.modul.CloseComPort(this.source.Task);
        }

        public void OnClose(EventArgs e)
        {
            this.Close?.Invoke(this, e);
        }

        public void OnVisibleChanged(Belsator.Utilities.EventArgs<bool> e)
        {
            this.VisibleChanged?.Invoke(this, e.Value);
        }

        /// <summary>
        /// Sets the sort order. Only used for initialization!
        /// </summary>
        /// <param name="order">if set to <c>true</c> [desc].</param>
        public void SetSortOrder(bool order)
        {
            // true checks the descending item, which matches ChangeModulOrder raising true for any
            // item other than sortModAsc.
            if (order)
            {
                this.sortModDesc.Checked = true;
            }
            else
            {
                this.sortModAsc.Checked = true;
            }
        }

        /// <summary>
        /// Formats the module as serial:model, with -number added only for a positive ModelNumber;
        /// serial "A1", model "X" and number 3 give "A1:X-3".
        /// </summary>
        public override string ToString()
        {
            if (this.modul.ModelNumber > 0)
            {
                return $"{this.modul.SerialNumber}:{this.modul.ModelName}-{this.modul.ModelNumber:D1}";
            }
            else
            {
                return $"{this.modul.SerialNumber}:{this.modul.ModelName}";
            }
        }

        protected virtual void OnModulOrder(Belsator.Utilities.EventArgs<bool> e)
        {
            this.ModulOrder?.Invoke(this, e.Value);
        }

        /// <summary>
        /// Keys already present are ignored. When Add returns true, the timer is restarted with the
        /// new time, so a 1.5 s TimeSpan sets Interval to 1500.
        /// </summary>
        private void AssistentChannel_MeasureTimeAdded(object sender, KeyValuePair<string, TimeSpan> e)
        {
            if (this.vsl.Select(x => x.Key).Any(x => x == e.Key)) return;
            if (vsl.Add(e))
            {
                this.temp_caller.Stop();
                this.temp_caller.Interval = e.Value.TotalMilliseconds;
                this.temp_caller.Start();
            }
        }

        /// <summary>
        /// Unknown keys are ignored. When Remove returns true, the timer is stopped and restarted
        /// with the returned time in milliseconds, but a returned int.MaxValue leaves polling
        /// stopped.
        /// </summary>
        private void AssistentChannel_MeasureTimeRemoved(object sender, string e)
        {
            if (!this.vsl.Select(x => x.Key).Any(x => x == e)) return;
            if (this.vsl.Remove(e, out int time))
            {
                this.temp_caller.Stop();
                if (time != int.MaxValue)
                {
                    this.temp_caller.Interval = time;
                    this.temp_caller.Start();
                }
            }
        }

        /// <summary>
        /// Reapplies localized resources for the given culture to the item and, through recursion,
        /// to each of its drop-down children.
        /// </summary>
        private void ChangeItemLanguage(ToolStripItem parent, string lang)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCModuleclass));
            resources.ApplyResources(parent, parent.Name, new System.Globalization.CultureInfo(lang));

            if (parent is ToolStripDropDownItem dropDown)
            {
                foreach (ToolStripItem item in dropDown.DropDownItems)
                {
                    this.ChangeItemLanguage(item, lang);
                }
            }
        }

        private void ChangeMenuLanguage(ContextMenuStrip parent, string lang)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCModuleclass));
            resources.ApplyResources(parent, parent.Name, new System.Globalization.CultureInfo(lang));

            foreach (ToolStripItem item in parent.Items)
            {
                this.ChangeItemLanguage(item, lang);
            }
        }

        /// <summary>
        /// Opens the channel list dialog modally with this control as owner. Any exception is
        /// logged and shown as an error instead of propagating.
        /// </summary>
        private void ChangeModulConfiguration(object sender, EventArgs e)
        {
            try
            {
                using (FormChannelList frm = new FormChannelList((IAssistentTarget)this.modul, (ILanguageSettings)this.settings))
                {
                    Logger.WriteMessage(this.source.Task, AssistentDict.OpenModulSettings);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(this.source.Stack(MethodBase.GetCurrentMethod().Name), Resources.LeiderError, ex.Message);
            }
        }

        private void ChangeModuleVisebility(object sender, EventArgs e)
        {
            HidingToolStripMenuItem.Add(this);
        }

        /// <summary>
        /// sortModAsc raises false, and any other sender raises true.
        /// </summary>
        private void ChangeModulOrder(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Name == "sortModAsc")
            {
                this.OnModulOrder(new Belsator.Utilities.EventArgs<bool>(false));
            }
            else
            {
                this.OnModulOrder(new Belsator.Utilities.EventArgs<bool>(true));
            }
        }

        /// <summary>
        /// liveTemp selects temperature mode false, and any other sender selects true.
        /// </summary>
        private void ChangeShownTemperature(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Name == "liveTemp")
            {
                this.modul.SetTemperaturMode(false);
            }
            else
            {
                this.modul.SetTemperaturMode(true);
            }
        }

        /// <summary>
        /// Toggles the "main" entry. Removing it goes through the same path that can stop polling,
        /// and adding it uses defaultMeasureTime.
        /// </summary>
        private void ChangeTemperatureUpdate(object sender, EventArgs e)
        {
            if (vsl.Contains("main"))
            {
                this.AssistentChannel_MeasureTimeRemoved(sender, "main");
            }
            else
            {
                this.AssistentChannel_MeasureTimeAdded(sender, new KeyValuePair<string, TimeSpan>("main", TimeSpan.FromMilliseconds(defaultMeasureTime)));
            }
        }

        /// <summary>
        /// Keeps the hiding menu list in step with the module's visibility: a visible module is
        /// removed from it and a hidden one is added.
        /// </summary>
        private void Modul_VisibilityUpdated(object sender, bool e)
        {
            if (e)
            {
                HidingToolStripMenuItem.Remove(this);
            }
            else
            {
                HidingToolStripMenuItem.Add(this);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread for each timer tick. TryEnter without a timeout returns at
        /// once, so a tick that arrives while the previous GetTemperature is still running is
        /// skipped instead of queued.
        /// </summary>
        private void ReadTempEvent(object objSender, ElapsedEventArgs e)
        {
            bool theLockWasTaken = false;
            try
            {
                Monitor.TryEnter(this._locker, ref theLockWasTaken);
                if (!theLockWasTaken)
                {
                    return;
                }
                this.modul.GetTemperature();
            }
            finally
            {
                if (theLockWasTaken)
                {
                    Monitor.Exit(_locker);
                }
            }
        }

        /// <summary>
        /// Reapplies the context menu texts for the new culture, then enables sorting again for a
        /// positive ModelNumber, as the constructor does.
        /// </summary>
        private void Settings_LanguageChanged(object sender, string e)
        {
            this.ChangeMenuLanguage(this.contextMenuStrip1, e);
            if (this.modul.ModelNumber > 0)
            {
                this.sortierenToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Closing is refused with an error message while vsl holds any entry. Otherwise the "main"
        /// entry is removed and Close is raised.
        /// </summary>
        private void TsmiClose_Click(object sender, EventArgs e)
        {
            if (!this.vsl.IsEmpty())
            {
                Logger.ShowError(this.source.Stack(MethodBase.GetCurrentMethod().Name), Resources.CloseModulError, Resources.CloseModulError);
                return;
            }
            this.AssistentChannel_MeasureTimeRemoved(sender, "main");
            this.OnClose(EventArgs.Empty);
        }

        /// <summary>
        /// Unhooks the static and settings events and disposes the timer, because the static
        /// subscriptions would otherwise keep this control reachable.
        /// </summary>
        private void UCModuleclass_Disposed(object sender, EventArgs e)
        {
            AssistentChannel.MeasureTimeAdded -= this.AssistentChannel_MeasureTimeAdded;
            AssistentChannel.MeasureTimeRemoved -= this.AssistentChannel_MeasureTimeRemoved;
            this.settings.LanguageChanged -= this.Settings_LanguageChanged;
            this.temp_caller.Dispose();
        }

        #endregion Methods
    }
}
