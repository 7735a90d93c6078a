/*
 * Records the values of a set of channels to a log file at a fixed interval until the job is
 * stopped, or until its Duration has elapsed. A thread-pool producer timer takes a timestamped
 * snapshot of all channel values and adds it to a BlockingCollection. A background Consumer task
 * writes each row through Writer, counting failed writes as lost rows. A one-second UI timer
 * updates either the elapsed time or the progress bar, and a Stopwatch measures running time
 * without pauses. StopLog stops the timers, cancels the consumer and lets it drain what is left in
 * the queue.
 */
using Belsator.Assistent2.IO;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Assistent2.Utilities;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Views;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Timers;
using System.Collections.Generic;
using Belsator.Dictionaries;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using Timer = System.Timers.Timer;
using Belsator.Utilities;

namespace Belsator.Assistent2.Devices
{
    public class UCLogJobclass : UserControl
    {
        private const int defaultMarqueeAnimationSpeed = 60;
        /// <summary>
        /// Lets a producer tick that starts while another is still reading skip its row instead of
        /// waiting.
        /// </summary>
        private readonly object _locker = new object();
        private readonly StringBuilder channels;
        private readonly Writer logger;
        private readonly LogJob logJob;
        private readonly Timer logJobTimer;
        private readonly Task processingTask;
        private readonly Timer producerTimer;
        /// <summary>
        /// Shared by the producer timer, which adds rows, and the Consumer task, which takes them;
        /// it is the only hand-off between the two threads.
        /// </summary>
        private readonly BlockingCollection<LogJobRow> queue;
        private readonly Properties.Settings settings;
        private readonly CancellationTokenSource stopFlag;
        /// <summary>
        /// Measures only running time: PauseLog stops it and StartLog resumes it without a reset.
        /// </summary>
        private readonly Stopwatch watch;
        private Button btnDelete;
        private Button btnOpenFolder;
        private Button btnPlayPause;
        private IContainer components;
        private Panel errorPanel;
        private Label errorLabel;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label lblEndDateTime;
        private Label lblInterval;
        /// <summary>
        /// Changed only through LostRows, so every change updates the error panel.
        /// </summary>
        private int lostRows;
        private ProgressBar progressBar1;
        private TextBox tbChannels;

        public UCLogJobclass(LogJob logJob)
        {
            InitializeComponent();
            this.logJob = logJob;
            Name = this.logJob.Name;
            AssistentChannel.NameChanged += AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged += AssistentChannel_NameChanged;

            this.channels = new StringBuilder();
            foreach (AssistentChannel channel in this.logJob.Channels)
            {
                this.channels.Append(channel.Name);
                this.channels.Append("; ");
                // Registers the job's name and interval with each channel; StopLog removes it by
                // the same name.
                channel.OnMeasureTimeAdded(new KeyValuePair<string, TimeSpan>(this.logJob.Name, this.logJob.Interval));
            }

            this.settings = Properties.Settings.Default;
            this.settings.LanguageChanged += Settings_LanguageChanged;

            this.logger = new Writer(this.settings, logJob.Type);
            // The file is created once with the channel names as they are now. A later rename
            // changes only the displayed list and the warning.
            this.logger.CreateLogFile(this.logJob.Name, this.logJob.Channels.Select(channel => channel.Name).ToList());

            this.watch = new Stopwatch();

            this.producerTimer = new Timer
            {
                AutoReset = true,
                Interval = this.logJob.Interval.TotalMilliseconds,
            };
            this.producerTimer.Elapsed += ReadTempEvent;

            this.logJobTimer = new Timer
            {
                AutoReset = true,
                Interval = 1000
            };

            // A zero Duration means an open-ended job: the one-second timer shows elapsed time and
            // the bar runs as a marquee.
            if (this.logJob.Duration.Ticks == 0)
            {
                this.logJobTimer.Elapsed += ConstEvent;
                this.progressBar1.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                this.logJobTimer.Elapsed += TimedEvent;
                // The bar's maximum is the expected number of rows. For example, 00:10:00 at
                // 00:00:00.500 gives 600000 / 500 = 1200.
                this.progressBar1.Maximum = (int)(this.logJob.Duration.TotalMilliseconds / this.logJob.Interval.TotalMilliseconds);
            }

            this.queue = new BlockingCollection<LogJobRow>();
            this.stopFlag = new CancellationTokenSource();
            // The consumer starts before StartLog, so the first rows are taken as soon as they are
            // queued.
            this.processingTask = Task.Run(() => Consumer());

            this.groupBox1.Text = Resources.LogJobCaption + " " + this.logJob.Name;
            this.tbChannels.Text = channels.ToString();
            this.lblInterval.Text = this.logJob.Interval.ToString(@"hh\:mm\:ss\.fff");
            this.lblEndDateTime.Text = this.logJob.Duration.ToString(@"hh\:mm\:ss");
            // Logging starts right away; the play/pause button is only needed for pausing and
            // resuming.
            StartLog();
        }

        public event EventHandler Close;

        private int LostRows
        {
            get => this.lostRows;
            // The event fires only on a real change. For example, going from 0 to 1 shows the
            // warning and setting 0 again hides it.
            set
            {
                if (this.lostRows != value)
                {
                    this.lostRows = value;
                    OnLostRowsChanged();
                }
            }
        }

        public void AssistentChannel_NameChanged(object sender, EventArgs e)
        {
            channels.Clear();
            foreach (AssistentChannel channel in this.logJob.Channels)
            {
                channels.Append(channel.Name);
                channels.Append("; ");
            }
            this.tbChannels.Text = channels.ToString();
            // Shown as a warning because the log file keeps the names given when it was created.
            this.errorLabel.Text = Resources.ChannelNamesChanged;
            this.errorPanel.Visible = true;
        }

        public void InitiateClose()
        {
            // The task finishes only after StopLog has cancelled it and the queue is empty, so an
            // unfinished task means the job is still live and needs stopping first.
            if (!this.processingTask.IsCompleted)
            {
                StopLog("Abbruch!");
            }
            OnClose(System.EventArgs.Empty);
        }

        public void PlayPause(object sender, EventArgs e)
        {
            // producerTimer.Enabled stands for the running state. After StopLog the button is
            // disabled, so a stopped job cannot be restarted.
            if (this.producerTimer.Enabled)
            {
                PauseLog();
            }
            else
            {
                StartLog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            AssistentChannel.NameChanged -= AssistentChannel_NameChanged;
            AssistentTarget.ChannelNamesChanged -= AssistentChannel_NameChanged;
            this.settings.LanguageChanged -= Settings_LanguageChanged;
            // The control owns the LogJob and disposes it along with itself.
            this.logJob.Dispose();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void OnClose(System.EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // A finished job closes without asking; a live one asks first, if the setting says so.
            // Cancel returns before Close is raised.
            if (!this.processingTask.IsCompleted)
            {
                if (this.settings.AskBeforeClose)
                {
                    var result = MessageCheckBox.ShowQuestion(Resources.LogJobTerminationQuestion, Resources.LogJobCaption, Resources.SureQuestion, MessageBoxButtons.OKCancel, MessageCheckBoxIcon.Warning);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        this.settings.SetAskBeforeClosure(!result.Value);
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
            OnClose(System.EventArgs.Empty);
        }

        private void BtnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens Explorer on the folder that holds the log file; any failure is shown to
                // the user.
                Process.Start("explorer.exe", Path.GetDirectoryName(this.logger.FilePath));
            }
            catch (Exception ex)
            {
                Logging.Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        private void ChangeLanguage(string lang)
        {
            var resources = new ComponentResourceManager(typeof(UCLogJobclass));
            // Reloads label1, label2 and label4 from this control's resources for the new culture.
            resources.ApplyResources(this.label2, this.label2.Name, new CultureInfo(lang));
            resources.ApplyResources(this.label1, this.label1.Name, new CultureInfo(lang));
            resources.ApplyResources(this.label4, this.label4.Name, new CultureInfo(lang));
        }

        private void ConstEvent(object objSender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ElapsedEventArgs>(ConstEvent), objSender, e);
            }
            else
            {
                try
                {
                    // Shows running time only, because the stopwatch is stopped while the job is
                    // paused.
                    this.lblEndDateTime.Text = this.watch.Elapsed.ToString(@"hh\:mm\:ss");
                }
                catch (Exception ex)
                {
                    Logging.Logger.WriteError(ex);
                }
            }
        }

        private void Consumer()
        {
            // Runs on the worker thread; the setter marshals any panel update to the UI thread.
            LostRows = 0;
            try
            {
                // Blocks until a row arrives or the token is cancelled. Cancelling throws
                // OperationCanceledException out of the loop.
                foreach (LogJobRow k in this.queue.GetConsumingEnumerable(this.stopFlag.Token))
                {
                    if (!this.logger.WriteLine(k))
                    {
                        LostRows++;
                        Task.Delay(1000).Wait();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // No rows are accepted after this. The enumeration without a token returns the
                // rows still queued and then ends because adding is complete.
                this.queue.CompleteAdding();
                foreach (var k in this.queue.GetConsumingEnumerable())
                {
                    if (!this.logger.WriteLine(k))
                    {
                        LostRows++;
                        Task.Delay(1000);
                    }
                }
            }
        }

        private void OnLostRowsChanged()
        {
            // LostRows changes on the consumer thread, so the panel update is marshalled to the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.OnLostRowsChanged));
            }
            else
            {
                if (this.lostRows != 0)
                {
                    this.errorLabel.Text = Resources.MissedValues;
                    this.errorPanel.Visible = true;
                }
                else
                {
                    this.errorLabel.Text = string.Empty;
                    this.errorPanel.Visible = false;
                }
            }
        }

        private void PauseLog()
        {
            Logging.Logger.WriteMessage(LogJobDict.Pause(this.logJob.Name));
            // Both timers and the stopwatch are stopped together, so no rows are produced and
            // paused time is not counted.
            this.logJobTimer.Stop();
            this.producerTimer.Stop();
            this.watch.Stop();
            if (this.logJob.Duration.Ticks == 0)
            {
                // A marquee speed of 0 freezes the animation while paused.
                this.progressBar1.MarqueeAnimationSpeed = 0;
            }
            this.btnPlayPause.BackgroundImage = Resources.abspielen;
            this.lblEndDateTime.Text = Resources.PauseString;
        }

        private void ReadTempEvent(object objSender, ElapsedEventArgs e)
        {
            bool lockTaken = false;
            try
            {
                // Does not block: if the previous tick still holds the lock, this tick returns
                // without adding a row.
                Monitor.TryEnter(_locker, ref lockTaken);
                if (!lockTaken)
                    return;

                // One row holds the current time plus one value per channel, in the order of
                // logJob.Channels.
                var j = new LogJobRow(DateTime.Now);
                foreach (AssistentChannel channel in this.logJob.Channels)
                {
                    j.Values.Add(channel.Value);
                }
                // StopLog stops this timer before the queue is completed, because adding to a
                // completed BlockingCollection throws.
                this.queue.Add(j);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_locker);
            }
        }

        private void Settings_LanguageChanged(object sender, string e) => ChangeLanguage(e);

        private void StartLog()
        {
            // Also called on resume. The stopwatch continues from its paused value rather than
            // restarting.
            Logging.Logger.WriteMessage(LogJobDict.Start(this.logJob.Name));
            this.logJobTimer.Start();
            this.producerTimer.Start();
            this.watch.Start();
            if (this.logJob.Duration.Ticks == 0)
            {
                this.progressBar1.MarqueeAnimationSpeed = defaultMarqueeAnimationSpeed;
            }
            this.btnPlayPause.BackgroundImage = Resources.pause;
        }

        private void StopLog(string message)
        {
            Logging.Logger.WriteMessage(LogJobDict.Stop(this.logJob.Name, message));
            // Timers stop first, so no new rows arrive while the consumer is cancelled and drains
            // the queue.
            this.logJobTimer.Stop();
            this.producerTimer.Stop();
            this.watch.Stop();
            this.btnPlayPause.BackgroundImage = Resources.abspielen;
            this.btnPlayPause.Enabled = false;
            this.lblEndDateTime.Text = message;
            foreach (AssistentChannel channel in this.logJob.Channels)
            {
                channel.OnMeasureTimeRemoved(this.logJob.Name);
            }
            this.stopFlag.Cancel();
            // The wait lasts until the drain has ended, so the count shown is complete.
            this.processingTask.Wait();
            if (LostRows != 0)
            {
                MessageCheckBox.ShowError(Resources.RowsLost + LostRows.ToString(), Application.ProductName);
            }
        }

        private void TimedEvent(object objSender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ElapsedEventArgs>(TimedEvent), objSender, e);
            }
            else
            {
                try
                {
                    // The job runs until the stopwatch reaches Duration. For example, with
                    // 00:10:00 and no pauses, it stops on the first tick at or after ten minutes
                    // of running time.
                    if (this.watch.Elapsed < this.logJob.Duration)
                    {
                        this.lblEndDateTime.Text = (this.watch.Elapsed - this.logJob.Duration).ToString(@"hh\:mm\:ss");
                        this.progressBar1.Value = (int)(this.watch.Elapsed.TotalMilliseconds / this.logJob.Interval.TotalMilliseconds);
                    }
                    else if (this.logJobTimer.Enabled)
                    {
                        // The bar is filled explicitly, because the number of steps taken may not
                        // reach Maximum exactly.
                        this.progressBar1.Value = this.progressBar1.Maximum;
                        StopLog("Fertig!");
                    }
                }
                catch (Exception ex)
                {
                    Logging.Logger.WriteError(ex);
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UCLogJobclass));

            this.groupBox1 = new GroupBox();
            this.errorPanel = new Panel();
            this.errorLabel = new Label();
            this.btnOpenFolder = new Button();
            this.tbChannels = new TextBox();
            this.label2 = new Label();
            this.lblInterval = new Label();
            this.label1 = new Label();
            this.lblEndDateTime = new Label();
            this.label4 = new Label();
            this.btnPlayPause = new Button();
            this.progressBar1 = new ProgressBar();
            this.btnDelete = new Button();
            this.groupBox1.SuspendLayout();
            this.errorPanel.SuspendLayout();
            SuspendLayout();

            this.groupBox1.Controls.Add(this.errorPanel);
            this.groupBox1.Controls.Add(this.btnOpenFolder);
            this.groupBox1.Controls.Add(this.tbChannels);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblInterval);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblEndDateTime);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnPlayPause);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.btnDelete);
            componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            
            this.errorPanel.BackgroundImage = Resources.error_small;
            componentResourceManager.ApplyResources(this.errorPanel, "errorPanel");
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Name = "errorPanel";

            componentResourceManager.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.Name = "errorLabel";

            this.btnOpenFolder.BackgroundImage = Resources.ordner;
            componentResourceManager.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += BtnOpenFolder_Click;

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
            componentResourceManager.ApplyResources(this.lblEndDateTime, "lblEndDateTime");
            this.lblEndDateTime.Name = "lblEndDateTime";
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.btnPlayPause.BackgroundImage = Resources.abspielen;
            componentResourceManager.ApplyResources(this.btnPlayPause, "btnPlayPause");
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.UseVisualStyleBackColor = true;
            this.btnPlayPause.Click += PlayPause;
            componentResourceManager.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;

            componentResourceManager.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackgroundImage = Resources.close_small;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += BtnDelete_Click;

            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.groupBox1);
            Name = "UCLogJobclass";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
