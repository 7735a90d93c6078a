/*
 * Two WinForms user controls run timer-driven work, one for a diagram preview and one for a
 * logging job. UCPreviewDiagram runs a System.Timers timer at the diagram's interval. On each tick
 * it stamps the current time into the diagram and passes it to diagram.TryEnqueue, and it keeps
 * chart1's Series matched to the diagram's ChartLines. UCLogJobclass is a producer/consumer pair:
 * a producer timer puts LogRows of channel temperatures into a BlockingCollection, and a
 * background task writes them through an Excel or text IExportLogger, retrying rows that fail. A
 * second one-second timer shows elapsed or remaining time, and StopLog cancels the consumer, waits
 * for it to drain and reports lost rows. Both controls register a measure time on their channels
 * at construction and remove it on close or stop, and subscribe to static name events and the
 * language event, which Dispose unsubscribes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Devices;
using Belsator.Assistent2.Properties;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.IO.Export;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;

using TMR = System.Timers;

namespace Belsator.Assistent2.Devices
{
    public partial class UCPreviewDiagram : UserControl
    {
        // Private Member
        // --------------
        private readonly StringBuilder channels;
        /// <summary>
        /// Model shown by this control: its ChartLines feed chart1, the timer drives its StartDate,
        /// EndDate and TryEnqueue, and Dispose calls its CloseDiagram.
        /// </summary>
        private readonly Diagram diagram;
        private readonly Settings settings;
        private readonly Source source;
        /// <summary>
        /// Auto-resetting timer at the diagram's interval; its Elapsed runs on a thread-pool
        /// thread, so ReadTempEvent has to marshal to the UI thread.
        /// </summary>
        private readonly TMR.Timer temp_caller;

        /// <summary>
        /// Holds 0 or 1 as a long so that Interlocked can read and write it from both the timer
        /// thread and the UI thread.
        /// </summary>
        private long _timerElapsing;
        /// <summary>
        /// Last stamp passed to TryEnqueue; a new stamp equal to it is moved forward so that two
        /// points do not share one time.
        /// </summary>
        private DateTime lastTimeStamp;

        // Constructor
        // -----------
        public UCPreviewDiagram(Diagram diagram) : base()
        {
            // Must run first, because chart1, tbChannels and the labels used below are created
            // there.
            InitializeComponent();

            Name = diagram.Name + "_Preview";
            source = new Source(nameof(UCPreviewDiagram), Name);
            this.diagram = diagram;
            // Keeps chart1.Series in step with later additions and removals of diagram series.
            this.diagram.ChartLines.CollectionChanged += ChartLines_CollectionChanged;
            this.diagram.Refresh += Diagram_Refresh;

            // These events are static, so they keep a reference to this control until Dispose
            // removes the handlers.
            AssistentChannel.NameChanged += AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged += AssistentChannel_NameChanged;

            // Timer
            temp_caller = new TMR.Timer();
            temp_caller.Elapsed += ReadTempEvent;

            // Intervall
            temp_caller.AutoReset = true;
            // The interval is in milliseconds, e.g. an interval of 00:00:05 gives 5000.
            temp_caller.Interval = this.diagram.Interval.TotalMilliseconds;

            // Daten anzeigen
            channels = new StringBuilder();
            // Every series is shown in chart1 and its name appended with a "; " separator, so
            // series A and B give "A; B; ".
            foreach (Series series in this.diagram.ChartLines)
            {
                chart1.Series.Add(series);
                channels.Append(series.Name);
                channels.Append("; ");
            }
            foreach (AssistentChannel channel in this.diagram.Channels)
            {
                // Registers this diagram's name and interval with each channel; InitiateClose
                // removes the entry under the same name.
                channel.OnMeasureTimeAdded(new KeyValuePair<string, TimeSpan>(this.diagram.Name, this.diagram.Interval));
            }

            // Einstellungen
            settings = Settings.Default;
            settings.LanguageChanged += Settings_LanguageChanged;

            // Steuerelemente
            groupBox1.Text = $"{Resources.DiagramCaption} {this.diagram.Name}";
            tbChannels.Text = channels.ToString();
            // The custom "hh" format shows only the hours component, so days are dropped: an
            // interval of 25 hours shows as 01:00:00.
            lblInterval.Text = this.diagram.Interval.ToString(@"hh\:mm\:ss");

            // Records the start and enqueues a first point at once, because the first timer tick
            // comes only one interval later.
            ReadTempStart();
            temp_caller.Start();
        }

        // Member
        // ------
        public event EventHandler Close;
        public event EventHandler<Diagram> Open;

        public bool TimerElapsing
        {
            // True is stored as 1 and false as 0; the getter reports true only for 1.
            set => Interlocked.Exchange(ref _timerElapsing, Convert.ToInt64(value));
            get => Interlocked.Read(ref _timerElapsing) == 1;
        }

        // Event closing
        // -------------
        public void InitiateClose()
        {
            // Removes this diagram's measure time from every channel, then raises Close. The timer
            // keeps running until Dispose stops it.
            foreach (AssistentChannel channel in diagram.Channels)
            {
                channel.OnMeasureTimeRemoved(diagram.Name);
            }
            OnClose(EventArgs.Empty);
        }

        // Destructor
        // ----------
        /// <summary>
        ///     Ressourcen bereinigen, die verwendet werden.
        /// </summary>
        /// <param name="disposing">
        ///     True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The timer is stopped and closed before the diagram is closed, so no new tick is
            // scheduled against a closed diagram.
            temp_caller.Stop();
            temp_caller.Close();
            diagram.ChartLines.CollectionChanged -= ChartLines_CollectionChanged;

            AssistentChannel.NameChanged -= AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged -= AssistentChannel_NameChanged;
            diagram.CloseDiagram();
            settings.LanguageChanged -= Settings_LanguageChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Events
        // ------
        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        protected virtual void OnOpen(EventArgs<Diagram> e)
        {
            // The sender passed to Open is the diagram's name, not this control.
            Open?.Invoke(diagram.Name, e.Value);
        }

        /// <summary>
        /// Rebuilds the channel list from the series names in the same "; " format the constructor
        /// uses.
        /// </summary>
        private void AssistentChannel_NameChanged(object sender, EventArgs e)
        {
            this.channels.Clear();
            foreach (Series series in diagram.ChartLines)
            {
                channels.Append(series.Name);
                channels.Append("; ");
            }
            tbChannels.Text = channels.ToString();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // With AskBeforeClose set, only OK closes the diagram and Cancel leaves it open;
            // without the setting it closes at once.
            if (settings.AskBeforeClose)
            {
                var dialogResult = MessageCheckBox.ShowQuestion(Resources.DiagramTerminationQuestion, Resources.DiagramCaption,
                    Resources.SureQuestion, MessageBoxButtons.OKCancel, MessageCheckBoxIcon.Exclamation);

                if (dialogResult.DialogResult == DialogResult.OK)
                {
                    // The dialog's checkbox value is stored negated through SetAskBeforeClosure.
                    settings.SetAskBeforeClosure(!dialogResult.Value);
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
            // Reloads the texts of label1 and label2 from this control's resources for the new
            // culture.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPreviewDiagram));
            resources.ApplyResources(label2, label2.Name, new System.Globalization.CultureInfo(lang));
            resources.ApplyResources(label1, label1.Name, new System.Globalization.CultureInfo(lang));
            // The caption combines a resource text with the diagram name, so it is rebuilt the
            // same way as in the constructor.
            this.groupBox1.Text = $"{Resources.DiagramCaption} {diagram.Name}";
        }

        private void Chart1_DoubleClick(object sender, EventArgs e)
        {
            OnOpen(new EventArgs<Diagram>(diagram));
        }

        /// <summary>
        /// Applies incremental changes, removals before additions, so a Replace that carries both
        /// lists is handled. A Reset carries neither list and changes nothing here; Diagram_Refresh
        /// resyncs in full.
        /// </summary>
        private void ChartLines_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Series series in e.OldItems)
                {
                    chart1.Series.Remove(series);
                }
            }
            if (e.NewItems != null)
            {
                foreach (Series series in e.NewItems)
                {
                    chart1.Series.Add(series);
                }
            }
        }

        /// <summary>
        /// Full resync: clears chart1 and adds every current series again in ChartLines order.
        /// </summary>
        private void Diagram_Refresh(object sender, EventArgs e)
        {
            chart1.Series.Clear();
            foreach (Series series in diagram.ChartLines)
            {
                chart1.Series.Add(series);
            }
        }

        /// <summary>
        ///     Die Temperatur setzen
        /// </summary>
        private void ReadTempEvent(object objSender, ElapsedEventArgs e)
        {
            // Skips a tick while an earlier one is still running. The flag is read here on the
            // timer thread but set on the UI thread inside the try.
            if (TimerElapsing) { return; }

            // Invoke blocks the timer thread until the UI thread has run this handler again, where
            // InvokeRequired is false.
            if (InvokeRequired)
            {
                this.Invoke(new EventHandler<ElapsedEventArgs>(ReadTempEvent), objSender, e);
                return;
            }

            try
            {
                TimerElapsing = true;
                diagram.EndDate = DateTime.Now;
                // DateTime equality is tick-exact. If the time now is T and the last stamp was
                // also T, the stamp sent is T plus 100 ms; EndDate itself stays T.
                if (diagram.EndDate.Equals(lastTimeStamp))
                {
                    lastTimeStamp = diagram.EndDate.AddMilliseconds(100);
                }
                else
                {
                    lastTimeStamp = diagram.EndDate;
                }
                Console.WriteLine(lastTimeStamp.ToString());
                // Passes the stamp as an OLE Automation date, a double counting days, which is the
                // numeric form chart X values use for DateTime.
                diagram.TryEnqueue(lastTimeStamp.ToOADate());
            }
            finally
            {
                // Clears the flag even when TryEnqueue throws, so later ticks are not skipped for
                // good.
                TimerElapsing = false;
            }
        }

        /// <summary>
        /// Sets StartDate and EndDate to the same moment and enqueues it as the first point. Errors
        /// are logged, not rethrown.
        /// </summary>
        private void ReadTempStart()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { ReadTempStart(); }));
                return;
            }

            try
            {
                diagram.StartDate = DateTime.Now;
                diagram.EndDate = diagram.StartDate;
                diagram.TryEnqueue(diagram.StartDate.ToOADate());
            }
            catch (Exception ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message);
            }
        }

        private void Settings_LanguageChanged(object sender, string e)
        {
            ChangeLanguage(e);
        }
    }

    public partial class UCLogJobclass : UserControl
    {
        // Private Member
        // --------------
        private const int defaultMarqueeAnimationSpeed = 60;

        private readonly StringBuilder channels;
        /// <summary>
        /// Excel or text writer picked by logJob.Type. The consumer treats a WriteLine result of 0
        /// as written and any other result as a row to retry.
        /// </summary>
        private readonly IExportLogger logger;
        private readonly LogJob logJob;
        /// <summary>
        /// One-second display timer; its handler is ConstEvent or TimedEvent, depending on the
        /// duration.
        /// </summary>
        private readonly TMR.Timer logJobTimer;
        /// <summary>
        /// Runs Consumer. Close paths use IsCompleted to tell whether the log is still running.
        /// </summary>
        private readonly Task processingTask;
        /// <summary>
        /// Auto-resetting producer timer at the job's interval; each tick adds one LogRow.
        /// </summary>
        private readonly TMR.Timer producerTimer;
        /// <summary>
        /// Created without a capacity, so Add does not block; it throws only after CompleteAdding.
        /// </summary>
        private readonly BlockingCollection<LogRow> queue;
        private readonly Settings settings;
        private readonly Source source;
        /// <summary>
        /// Cancelling it ends Consumer's first loop and starts the drain. StopLog and Dispose both
        /// cancel it.
        /// </summary>
        private readonly CancellationTokenSource stopFlag;
        /// <summary>
        /// Measures running time only, because PauseLog stops it and StartLog resumes it.
        /// </summary>
        private readonly Stopwatch watch;

        /// <summary>
        /// Gate for ReadTempEvent; ticks that overlap an unfinished one are dropped instead of
        /// waiting.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Rows that still failed during the drain; written on the consumer thread and read after
        /// processingTask.Wait.
        /// </summary>
        private int lostRows;

        // Constructor
        // -----------
        public UCLogJobclass(LogJob logJob) : base()
        {
            InitializeComponent();

            this.logJob = logJob;
            Name = this.logJob.Name;
            source = new Source(nameof(UCLogJobclass), Name);

            // Static events keep this control referenced until Dispose removes the handlers.
            AssistentChannel.NameChanged += AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged += AssistentChannel_NameChanged;

            // Daten anzeigen
            channels = new StringBuilder();
            // Builds the "; "-separated channel list and registers the job's name and interval
            // with each channel.
            foreach (AssistentChannel channel in this.logJob.Channels)
            {
                channels.Append(channel.Name);
                channels.Append("; ");
                channel.OnMeasureTimeAdded(new KeyValuePair<string, TimeSpan>(this.logJob.Name, this.logJob.Interval));
            }

            // Einstellungen
            settings = Settings.Default;
            settings.LanguageChanged += Settings_LanguageChanged;

            // Logger
            if (this.logJob.Type == LoggingFileType.Excel)
            {
                // Only LoggingFileType.Excel picks ExcelLogger; every other type gets TextLogger.
                logger = new ExcelLogger(settings, logJob.Name);
            }
            else
            {
                logger = new TextLogger(settings, logJob.Name);
            }
            // The column names come from logJob.Channels in the same order ReadTempEvent uses for
            // row values.
            logger.CreateLogFile(this.logJob.Name, this.logJob.Channels.Select(channel => channel.Name).ToList());

            // Producer
            watch = new Stopwatch();
            producerTimer = new TMR.Timer()
            {
                AutoReset = true,
                Interval = this.logJob.Interval.TotalMilliseconds,
            };
            producerTimer.Elapsed += ReadTempEvent;

            // Consumer
            logJobTimer = new TMR.Timer()
            {
                AutoReset = true,
                Interval = 1000
            };

            // Dauer
            if (this.logJob.Duration.Ticks == 0)
            {
                // A zero duration means an open-ended job: the bar runs as a marquee and
                // ConstEvent shows the elapsed time.
                logJobTimer.Elapsed += ConstEvent;
                progressBar1.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                logJobTimer.Elapsed += TimedEvent;
                // The maximum is the number of progress timer ticks in the duration, truncated by the
                // cast. For example, 10 min at the 1 s progress interval gives 600000 / 1000 = 600.
                progressBar1.Maximum = (int)(this.logJob.Duration.TotalMilliseconds / logJobTimer.Interval);
            }

            // Queue
            queue = new BlockingCollection<LogRow>();
            stopFlag = new CancellationTokenSource();
            // The consumer starts before StartLog and blocks on the empty queue until the first
            // row arrives.
            processingTask = Task.Run(() => { Consumer(); });

            // Steuerelemente
            groupBox1.Text = $"{Resources.LogJobCaption} {this.logJob.Name}";
            tbChannels.Text = channels.ToString();
            // Shows milliseconds as well, e.g. 00:00:00.500 for a half-second interval.
            lblInterval.Text = this.logJob.Interval.ToString(@"hh\:mm\:ss\.fff");
            lblEndDateTime.Text = this.logJob.Duration.ToString(@"hh\:mm\:ss");

            // Log starten
            StartLog();
        }

        // Member
        // ------
        public event EventHandler Close;

        /// <summary>
        /// Raises OnLostRowsChanged only when the value really changes, so setting 0 when the count
        /// is already 0 changes no UI.
        /// </summary>
        private int LostRows
        {
            set
            {
                if (lostRows != value)
                {
                    lostRows = value;
                    OnLostRowsChanged();
                }
            }
            get => lostRows;
        }

        /// <summary>
        /// Also shows a warning in errorPanel. OnLostRowsChanged uses the same panel and can
        /// replace or hide that warning.
        /// </summary>
        public void AssistentChannel_NameChanged(object sender, EventArgs e)
        {
            channels.Clear();
            foreach (AssistentChannel channel in logJob.Channels)
            {
                channels.Append(channel.Name);
                channels.Append("; ");
            }
            tbChannels.Text = channels.ToString();
            errorLabel.Text = Resources.ChannelNamesChanged;
            errorPanel.Visible = true;
        }

        // Event closing
        // -------------
        public void InitiateClose()
        {
            // Stops only a running job. StopLog waits for the consumer, so after a stop
            // IsCompleted is true and no second stop follows.
            if (!processingTask.IsCompleted)
            {
                StopLog("Abbruch!");
            }
            OnClose(EventArgs.Empty);
        }

        // PlayPause
        // --------
        public void PlayPause(object sender, EventArgs e)
        {
            // The producer timer's Enabled flag serves as the running state. After StopLog the
            // button is disabled, so a stopped job cannot resume.
            if (producerTimer.Enabled)
            {
                PauseLog();
            }
            else
            {
                StartLog();
            }
        }

        // Destructor
        // ----------
        /// <summary>
        ///     Ressourcen bereinigen, die verwendet werden.
        /// </summary>
        /// <param name="disposing">
        ///     True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes the static and settings events, stops and closes both timers, cancels
            // the consumer and disposes the job.
            AssistentChannel.NameChanged -= AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged -= AssistentChannel_NameChanged;
            settings.LanguageChanged -= Settings_LanguageChanged;
            logJobTimer.Stop();
            producerTimer.Stop();
            logJobTimer.Close();
            producerTimer.Close();
            stopFlag.Cancel();
            logJob.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Events
        // ------
        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        /// <summary>
        /// A finished job closes at once. A running job is stopped with "Abbruch!" when confirmed
        /// or when no question is asked, and Cancel returns without closing.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (!processingTask.IsCompleted)
            {
                if (settings.AskBeforeClose)
                {
                    var dialogResult = MessageCheckBox.ShowQuestion(Resources.LogJobTerminationQuestion, Resources.LogJobCaption,
                        Resources.SureQuestion, MessageBoxButtons.OKCancel, MessageCheckBoxIcon.Exclamation);

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        settings.SetAskBeforeClosure(!dialogResult.Value);
                        StopLog("Abbruch!");
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    StopLog("Abbruch!");
                }
            }
            OnClose(EventArgs.Empty);
        }

        private void BtnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the log file's folder in Explorer. Failures are shown to the user, not
                // thrown.
                System.Diagnostics.Process.Start("explorer.exe", System.IO.Path.GetDirectoryName(logger.FilePath));
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(nameof(BtnOpenFolder_Click)), Resources.LeiderError, ex.Message);
            }
        }

        private void ChangeLanguage(string lang)
        {
            // Reloads the texts of label1, label2 and label4 for the new culture.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLogJobclass));
            resources.ApplyResources(label2, label2.Name, new System.Globalization.CultureInfo(lang));
            resources.ApplyResources(label1, label1.Name, new System.Globalization.CultureInfo(lang));
            resources.ApplyResources(label4, label4.Name, new System.Globalization.CultureInfo(lang));
        }

        /// <summary>
        ///     Die verstrichene Zeit anzeigen
        /// </summary>
        private void ConstEvent(object objSender, ElapsedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ElapsedEventArgs>(ConstEvent), objSender, e);
                return;
            }

            try
            {
                // Running time without pauses, because the stopwatch is stopped while paused.
                lblEndDateTime.Text = watch.Elapsed.ToString(@"hh\:mm\:ss");
            }
            catch (Exception ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message);
            }
        }

        /// <summary>
        /// Runs on the pool thread. The token-aware enumeration blocks for rows and throws
        /// OperationCanceledException once stopFlag is cancelled.
        /// </summary>
        private void Consumer()
        {
            LostRows = 0;
            try
            {
                foreach (LogRow row in queue.GetConsumingEnumerable(stopFlag.Token))
                {
                    // A nonzero result stores that number on the row and adds it again at the end
                    // of the queue, then pauses up to one second before the next row.
                    int rowNumber = logger.WriteLine(row);
                    if (rowNumber != 0)
                    {
                        row.SetRowNumber(rowNumber);
                        queue.Add(row); // Zeile wieder einfügen
                        // Waiting on the token's handle returns early on cancel, so a stop during
                        // a retry pause is not delayed by a full second.
                        stopFlag.Token.WaitHandle.WaitOne(1000); // warten (1 Sek)
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // After CompleteAdding the enumeration without a token ends once the queue is
                // empty. Each remaining row gets one more try, and every failure counts as lost:
                // three rows left with one failing gives LostRows 1.
                queue.CompleteAdding();
                foreach (LogRow row in queue.GetConsumingEnumerable())
                {
                    if (logger.WriteLine(row) != 0)
                    {
                        LostRows++;
                    }
                }
            }
        }

        private void OnLostRowsChanged()
        {
            if (InvokeRequired)
            {
                // BeginInvoke posts the update, so the consumer does not wait for the UI thread.
                BeginInvoke(new Action(OnLostRowsChanged));
            }
            else
            {
                // A nonzero count shows MissedValues. Zero clears the text and hides the panel,
                // which also hides a channel-names warning.
                if (lostRows != 0)
                {
                    errorLabel.Text = Resources.MissedValues;
                    errorPanel.Visible = true;
                }
                else
                {
                    errorLabel.Text = string.Empty;
                    errorPanel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Stops both timers and the stopwatch, but the consumer keeps running, so rows already
        /// queued are still written. The progress value is kept, so a timed job resumes its count.
        /// </summary>
        private void PauseLog()
        {
            Logger.WriteMessage(source.Task, LoggingDict.Pause);

            logJobTimer.Stop();
            producerTimer.Stop();
            watch.Stop();
            if (logJob.Duration.Ticks == 0)
            {
                // Speed 0 freezes the marquee of an open-ended job; StartLog sets it back.
                progressBar1.MarqueeAnimationSpeed = 0;
            }
            btnPlayPause.BackgroundImage = Resources.abspielen;
            lblEndDateTime.Text = Resources.PauseString;
        }

        /// <summary>
        ///     Die Temperatur setzen
        /// </summary>
        private void ReadTempEvent(object objSender, ElapsedEventArgs e)
        {
            // TryEnter without a timeout sets gotLock to true only if it took the lock, and never
            // waits.
            var gotLock = false;

            try
            {
                Monitor.TryEnter(_locker, ref gotLock);
                // A tick that overlaps an unfinished one adds no row for that interval.
                if (!gotLock) { return; }

                // The row carries the tick time and one value per channel, in logJob.Channels
                // order, to match the file header.
                var row = new LogRow(DateTime.Now);
                foreach (var channel in logJob.Channels)
                {
                    row.Values.Add(channel.Temperatur);
                }

                queue.Add(row);
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(_locker);
                }
            }
        }

        private void Settings_LanguageChanged(object sender, string e)
        {
            ChangeLanguage(e);
        }

        /// <summary>
        /// Starts the display and producer timers and the stopwatch; the first row comes one
        /// interval after the start, not immediately.
        /// </summary>
        private void StartLog()
        {
            Logger.WriteMessage(source.Task, LoggingDict.Start);

            logJobTimer.Start();
            producerTimer.Start();
            watch.Start();
            if (logJob.Duration.Ticks == 0)
            {
                progressBar1.MarqueeAnimationSpeed = defaultMarqueeAnimationSpeed;
            }
            btnPlayPause.BackgroundImage = Resources.pause;
        }

        /// <summary>
        /// Order: stop the timers so no new rows come, remove the channel registrations, cancel,
        /// wait for the drain, then report losses. It runs on the UI thread, so the UI blocks until
        /// the drain ends.
        /// </summary>
        private void StopLog(string message)
        {
            Logger.WriteMessage(source.Task, LoggingDict.Stop, message);

            logJobTimer.Stop();
            producerTimer.Stop();
            watch.Stop();
            btnPlayPause.BackgroundImage = Resources.abspielen;
            btnPlayPause.Enabled = false;
            lblEndDateTime.Text = message;

            foreach (var channel in logJob.Channels)
            {
                channel.OnMeasureTimeRemoved(logJob.Name);
            }

            stopFlag.Cancel();
            // The wait lasts until the drain has ended, so the lost-row count below is complete.
            processingTask.Wait();

            if (LostRows != 0)
            {
                // Shows the RowsLost text followed by the count, e.g. with 3 lost rows the count 3
                // is appended.
                MessageCheckBox.ShowError(
                    Resources.RowsLost + LostRows.ToString(), Application.ProductName);
            }
        }

        /// <summary>
        ///     Die Restzeit und den Fortschritt anzeigen
        /// </summary>
        private void TimedEvent(object objSender, ElapsedEventArgs e)
        {
            // Marshals to the UI thread, as in ConstEvent, because the labels and progress bar are
            // touched below.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ElapsedEventArgs>(TimedEvent), objSender, e);
                return;
            }

            try
            {
                if(watch.Elapsed < logJob.Duration)
                {
                    // Elapsed minus duration is negative, but custom TimeSpan formats show no
                    // sign, so 2 minutes into a 10-minute job shows 00:08:00 remaining.
                    lblEndDateTime.Text = (watch.Elapsed - logJob.Duration).ToString(@"hh\:mm\:ss");
                    // Adds Step (1) per one-second tick, matching the tick-count Maximum set in
                    // the constructor.
                    progressBar1.PerformStep();
                }
                else if (logJobTimer.Enabled)
                {
                    // Reached once the elapsed time reaches the duration. The Enabled check lets
                    // only the first such tick stop the job, because StopLog stops this timer. The
                    // bar is filled explicitly since its Maximum was truncated.
                    progressBar1.Value = progressBar1.Maximum;
                    StopLog("Fertig!");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message);
            }
        }
    }
}
