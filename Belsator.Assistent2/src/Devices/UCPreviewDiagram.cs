/*
 * Shows a live mini chart of a Diagram's series and lets the user open the full diagram by
 * double-clicking it. The constructor copies the diagram's ChartLines into the chart, registers
 * the diagram's interval with each channel, records a start point, and starts a thread-pool timer.
 * On every tick the timer switches to the UI thread and passes the current time to the diagram.
 * Collection, refresh, rename and language events keep the chart, the channel list and the
 * captions in sync. InitiateClose undoes the channel registration and raises Close; Dispose stops
 * the timer, detaches the handlers and closes the diagram.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Views;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace Belsator.Assistent2.Devices
{
    public class UCPreviewDiagram : UserControl
    {
        /// <summary>
        /// Holds the "name; " list shown in tbChannels. It is cleared and refilled on each rename,
        /// so the text always ends with a separator.
        /// </summary>
        private readonly StringBuilder channels;
        private readonly Diagram diagram;
        private readonly Properties.Settings settings;
        private readonly System.Timers.Timer temp_caller;
        /// <summary>
        /// Holds 0 or 1 in a long so Interlocked can read and write it across the timer and UI
        /// threads.
        /// </summary>
        private long _timerElapsing;
        private System.Windows.Forms.Button btnDelete;
        private Chart chart1;
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label lblInterval;
        /// <summary>
        /// The last time passed to the diagram, so that two ticks landing on the same DateTime can
        /// be told apart.
        /// </summary>
        private DateTime lastTimeStamp;
        private TextBox tbChannels;

        public UCPreviewDiagram(Diagram diagram)
        {
            InitializeComponent();

            Name = diagram.Name + "_Preview";
            this.diagram = diagram;
            // AssistentChannel and AssistentTarget events are static, so they keep this control
            // reachable until Dispose removes the handlers.
            this.diagram.ChartLines.CollectionChanged += ChartLines_CollectionChanged;
            this.diagram.Refresh += Diagram_Refresh;
            AssistentChannel.NameChanged += AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged += AssistentChannel_NameChanged;

            this.temp_caller = new System.Timers.Timer();
            this.temp_caller.Elapsed += ReadTempEvent;
            this.temp_caller.AutoReset = true;
            // The diagram's interval becomes the tick period, for example 00:00:05 gives 5000 ms.
            this.temp_caller.Interval = this.diagram.Interval.TotalMilliseconds;

            this.channels = new StringBuilder();
            foreach (Series line in this.diagram.ChartLines)
            {
                this.chart1.Series.Add(line);
                this.channels.Append(line.Name);
                this.channels.Append("; ");
            }

            // Each channel is told the diagram name and interval. InitiateClose later removes the
            // entry by the same name, so the two calls must stay paired.
            foreach (AssistentChannel channel in this.diagram.Channels)
            {
                channel.OnMeasureTimeAdded(new System.Collections.Generic.KeyValuePair<string, TimeSpan>(this.diagram.Name, this.diagram.Interval));
            }

            this.settings = Properties.Settings.Default;
            this.settings.LanguageChanged += Settings_LanguageChanged;

            this.groupBox1.Text = Resources.DiagramCaption + " " + this.diagram.Name;
            this.tbChannels.Text = this.channels.ToString();
            this.lblInterval.Text = this.diagram.Interval.ToString(@"hh\:mm\:ss");
            // Sets StartDate and the first point before the timer starts, so the first tick always
            // comes after a known start.
            ReadTempStart();
            this.temp_caller.Start();
        }

        public event EventHandler Close;

        public event EventHandler<Diagram> Open;

        public bool TimerElapsing
        {
            // The stored value is 1 for true and 0 for false, because Convert.ToInt64(true) is 1.
            get => Interlocked.Read(ref this._timerElapsing) == 1;
            set => Interlocked.Exchange(ref this._timerElapsing, Convert.ToInt64(value));
        }

        /// <summary>
        /// Unregisters this diagram from every channel before raising Close, so channels stop
        /// carrying its measure time even if the listener keeps the control.
        /// </summary>
        public void InitiateClose()
        {
            foreach (AssistentChannel channel in this.diagram.Channels)
            {
                channel.OnMeasureTimeRemoved(this.diagram.Name);
            }
            OnClose(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is stopped before handlers are detached and the diagram is closed, so no
            // tick runs against a closed diagram.
            this.temp_caller.Stop();
            this.temp_caller.Close();
            this.diagram.ChartLines.CollectionChanged -= ChartLines_CollectionChanged;
            AssistentChannel.NameChanged -= AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged -= AssistentChannel_NameChanged;
            this.settings.LanguageChanged -= Settings_LanguageChanged;
            this.diagram.CloseDiagram();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        protected virtual void OnOpen(Belsator.Utilities.EventArgs<Diagram> e)
        {
            // The sender is the diagram's name string, not this control; listeners get the diagram
            // itself as the argument.
            Open?.Invoke(diagram.Name, e.Value);
        }

        private void AssistentChannel_NameChanged(object sender, EventArgs e)
        {
            // Rebuilds the list from ChartLines rather than from the channels, so the text shows
            // the current series names.
            this.channels.Clear();
            foreach (Series line in this.diagram.ChartLines)
            {
                this.channels.Append(line.Name);
                this.channels.Append("; ");
            }
            this.tbChannels.Text = this.channels.ToString();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (this.settings.AskBeforeClose)
            {
                var result = MessageCheckBox.ShowQuestion(Resources.DiagramTerminationQuestion,
                    Resources.DiagramCaption, Resources.SureQuestion, MessageBoxButtons.OKCancel,
                MessageCheckBoxIcon.Warning);

                if (result.DialogResult == DialogResult.OK)
                {
                    // Only OK closes the panel. The dialog's Value is negated and stored, and
                    // Cancel leaves the panel open with the setting unchanged.
                    this.settings.SetAskBeforeClosure(!result.Value);
                    InitiateClose();
                }
            }
            else
            {
                InitiateClose();
            }
        }

        private void ChangeLanguage(string lang)
        {
            // Reloads label1 and label2 from this control's resources for the new culture. The
            // group caption is rebuilt separately because it adds the diagram name.
            var resources = new ComponentResourceManager(typeof(UCPreviewDiagram));
            resources.ApplyResources(this.label2, this.label2.Name, new CultureInfo(lang));
            resources.ApplyResources(this.label1, this.label1.Name, new CultureInfo(lang));
            this.groupBox1.Text = Resources.DiagramCaption + " " + this.diagram.Name;
        }

        private void Chart1_DoubleClick(object sender, EventArgs e)
        {
            OnOpen(new Belsator.Utilities.EventArgs<Diagram>(diagram));
        }

        private void ChartLines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Old items are removed before new ones are added, so a Replace event, which carries
            // both lists, ends with only the new series. A Reset event carries neither list and
            // changes nothing here.
            if (e.OldItems != null)
            {
                foreach (Series item in e.OldItems)
                {
                    this.chart1.Series.Remove(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (Series item in e.NewItems)
                {
                    this.chart1.Series.Add(item);
                }
            }
        }

        private void Diagram_Refresh(object sender, EventArgs e)
        {
            // A full rebuild: the chart is cleared and refilled from ChartLines.
            this.chart1.Series.Clear();
            foreach (Series item in this.diagram.ChartLines)
            {
                this.chart1.Series.Add(item);
            }
        }
        private void ReadTempEvent(object objSender, ElapsedEventArgs e)
        {
            // Skips the tick while a previous one is still being handled on the UI thread.
            if (this.TimerElapsing)
                return;
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the timer thread waits until the UI thread has run the
                // body.
                this.Invoke(new EventHandler<ElapsedEventArgs>(this.ReadTempEvent), objSender, e);
            }
            else
            {
                try
                {
                    this.TimerElapsing = true;
                    this.diagram.EndDate = DateTime.Now;
                    // If the clock has not advanced since the last tick, 100 ms is added. For
                    // example, 10:00:00.000 twice in a row gives 10:00:00.000 and then
                    // 10:00:00.100.
                    if (this.diagram.EndDate.Equals(this.lastTimeStamp))
                    {
                        this.lastTimeStamp = this.diagram.EndDate.AddMilliseconds(100.0);
                    }
                    else
                    {
                        this.lastTimeStamp = this.diagram.EndDate;
                    }
                    // The time goes to the diagram as an OLE Automation date, a double counting
                    // days.
                    this.diagram.TryEnqueue(this.lastTimeStamp.ToOADate());
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex);
                }
                finally
                {
                    this.TimerElapsing = false;
                }
            }
        }

        private void ReadTempStart()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.ReadTempStart()));
            }
            else
            {
                try
                {
                    // EndDate starts equal to StartDate, so the range is empty until the first
                    // tick moves EndDate forward.
                    this.diagram.StartDate = DateTime.Now;
                    this.diagram.EndDate = this.diagram.StartDate;
                    this.diagram.TryEnqueue(this.diagram.StartDate.ToOADate());
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex);
                }
            }
        }

        private void Settings_LanguageChanged(object sender, string e) => ChangeLanguage(e);

        /// <summary>
        /// Axis labels are hidden for the small preview. The Y axis does not start at zero, so
        /// small changes in value still fill the height.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UCPreviewDiagram));
            ChartArea chartArea = new ChartArea();

            this.groupBox1 = new GroupBox();
            this.tbChannels = new TextBox();
            this.label2 = new Label();
            this.lblInterval = new Label();
            this.label1 = new Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.chart1 = new Chart();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.chart1)).BeginInit();
            SuspendLayout();

            this.groupBox1.Controls.Add(this.tbChannels);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblInterval);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.chart1);
            componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.tbChannels.Cursor = Cursors.Default;
            componentResourceManager.ApplyResources(this.tbChannels, "tbChannels");
            this.tbChannels.Name = "tbChannels";
            this.tbChannels.ReadOnly = true;
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            componentResourceManager.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackgroundImage = Properties.Resources.close_small;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += BtnDelete_Click;

            chartArea.AxisX.IntervalType = DateTimeIntervalType.Seconds;
            chartArea.AxisX.LabelStyle.Enabled = false;
            chartArea.AxisY.IsStartedFromZero = false;
            chartArea.AxisY.LabelStyle.Enabled = false;
            chartArea.Name = "ChartArea1";

            this.chart1.ChartAreas.Add(chartArea);
            componentResourceManager.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            this.chart1.DoubleClick += Chart1_DoubleClick;

            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.groupBox1);
            Name = "UCPreviewDiagram";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.chart1)).EndInit();
            ResumeLayout(false);
        }
    }
}
