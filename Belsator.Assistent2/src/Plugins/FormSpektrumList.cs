/*
 * Implements a service window for devices that speak the Belsator protocol. The user picks a USB
 * device and a channel, reads spectra once or on a timer, and watches temperature, edge and up to
 * 16 debug values. The window can also set integration time, auto-integration and debug mode, log
 * spectra to a file and export the chart as a PNG. The constructor fills the device combo and the
 * debug rows, and Load adds data bindings. In those bindings, checkbox clicks go through property
 * setters that write to the device, and the setters' PropertyChanged pushes the resulting state
 * back. Selecting a device in the combo sets the shared per-device state: mTarget, mBelsatorCom,
 * mSpectrumReader, mSpectrumLogFile and inttimeOpt. Handlers that touch the device use that state,
 * so a device must be selected first.
 */
using Belsator.Assistent2.Properties;
using Belsator.Device.Controls;
using Belsator.Device.Models.Assistant;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.IO.Calib;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belsator.Assistent2.Plugins
{
    /// <summary>
    /// Service window for one selected device and channel. Leaving a device or closing restores
    /// that device's channel setup and switches debug mode off.
    /// </summary>
    public class FormSpektrumList : Form, INotifyPropertyChanged
    {
        /// <summary>
        /// These are the devices offered in the combo. Combo index i always refers to mTargets[i].
        /// </summary>
        private readonly List<IAssistentTarget> mTargets;

        /// <summary>
        /// This supplies DataPath for the directory binding and the save dialog, and is handed to
        /// each SpecFile.
        /// </summary>
        private readonly IAssistentSettings settings;

        /// <summary>
        /// This is the logging source. Its Task tags log messages and Stack names the failing
        /// method in error dialogs.
        /// </summary>
        private readonly Source source;

        /// <summary>
        /// This is non-null only while a polling run is active. BtnStartRead_Click creates it and
        /// its finally sets it back to null. ReadSpec reads both its flag and its token.
        /// </summary>
        private CancellationTokenSource cts;

        /// <summary>
        /// This holds the raw integration time last passed through SetIntTime. It is stored with
        /// every logged spectrum.
        /// </summary>
        private ushort intTime;

        /// <summary>
        /// This holds the range and format of integration time values for the selected device's
        /// firmware. It stays null until a device is selected.
        /// </summary>
        private NumericOptions inttimeOpt;

        /// <summary>
        /// This is the backing field of LogSpec. ReportSpec reads it directly.
        /// </summary>
        private bool logSpec;

        private bool mDebugMode;

        private bool mDebugValue;

        /// <summary>
        /// This is the communication object of the selected target. It is replaced on every device
        /// switch.
        /// </summary>
        private IBelsaTorCom mBelsatorCom;

        /// <summary>
        /// This holds release data of the selected target, used for the firmware check and the
        /// release text boxes.
        /// </summary>
        private IReleaseInformation mBelsatorRelease;

        /// <summary>
        /// This log file is rebuilt whenever the device or the channel changes.
        /// </summary>
        private SpecFile mSpectrumLogFile;

        /// <summary>
        /// This is created once per selected device and used for single and polled reads.
        /// </summary>
        private SpectrumReader mSpectrumReader;

        /// <summary>
        /// This stays null until the first valid device selection. The switch and closing paths
        /// check it before restoring a channel setup.
        /// </summary>
        private IAssistentTarget mTarget;

        /// <summary>
        /// This is the task of the running poll loop. The start handler awaits it.
        /// </summary>
        private Task specPoller;

        /// <summary>
        /// The field starts at Checked. If the first device reports auto-integration on, the AutoIt
        /// setter sees no change, writes nothing and raises no event.
        /// </summary>
        private CheckState mAutoIt = CheckState.Checked;

        /// <summary>
        /// This default of 1500 ms matches the designer default of nudCycleRead.
        /// </summary>
        private ushort tickTime = 1500;

        /// <summary>
        /// This is the active-channel mask read at device selection. Null means the read failed,
        /// and all channels are then activated on leave.
        /// </summary>
        private BitArray restoreChannelSetup;

        /// <summary>
        /// This container is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// These are the designer-created controls. InitializeComponent builds them, lays them out
        /// and wires their events.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panelSystem;
        private TextBox tbFWLibRel;
        private Label lblFWLibRel;
        private TextBox tbFWRelease;
        private Label lblFWRelease;
        private TextBox tbSerialNum;
        private Label lblSerialNum;
        private Panel panel2;
        private Button btnIntTime;
        private Label lblIntTime;
        private ReactTextBox tbIntTime;
        private Panel panel6;
        private ComboBox cbFotemps;
        private Label lblFotemps;
        private Panel panel7;
        private CheckBox cbIntgrTimeEnable;
        private NumericUpDown nudChannel;
        private Label label1;
        private Panel panel1;
        private Panel panel3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSpectrum;
        private TextBox tbCCDPixel;
        private TextBox tbCCDName;
        private Label label2;
        private Label label3;
        private CheckBox cbDebugMode;
        private Panel panel4;
        private Panel panel5;
        private Label lblTemp;
        private Label lblEdge;
        private Panel Sidebar;
        private GroupBox grpSpectrumRead;
        private Button btnStopRead;
        private Button btnStartRead;
        private Button btnRead;
        private Label lblCycleRead;
        private NumericUpDown nudCycleRead;
        private Belsator.Controls.CheckGroupBox cbDebugValues;
        /// <summary>
        /// This list shows one row per debug value. Column 0 holds the name and column 1 holds the
        /// value.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btnSpecDir;
        private TextBox tbSpecDir;
        private CheckBox cbLogSpec;
        private Button btnFileSave;
        private Label label4;
        private Label label5;
        private NumericUpDown nudYAxisMinimum;
        private NumericUpDown nudYAxisMaximum;
        private RadioButton rbYAxisAuto;
        private RadioButton rbYAxisScale;
        /// <summary>
        /// TempLabel and EdgeLabel sit in panel5, and that panel is stacked above the chart in
        /// exported images.
        /// </summary>
        private Label TempLabel;
        private Label EdgeLabel;

        public FormSpektrumList(List<IAssistentTarget> list)
        {
            // This must run first, because the lines below fill controls that it creates.
            InitializeComponent();

            // The logging source is named after this form with a fixed task name.
            source = new Source(nameof(FormSpektrumList), "Spektrum");
            settings = Properties.Settings.Default;

            mTargets = list;

            // Every target gets a combo entry, including unsupported ones, so combo indices stay
            // aligned with mTargets.
            foreach (var t in mTargets)
            {
                if (t.ComType == ComType.USB)
                {
                    cbFotemps.Items.Add(t.ToString());
                }
                else
                {
                    cbFotemps.Items.Add(t.ToString() + Resources.NotSupportedBraket);
                }
            }

            // There is one row per debug value index 0 to 15. Later code addresses these rows
            // directly by index, so the count must stay 16.
            for (int i = 0; i < 16; i++)
            {
                // Each row starts with its name and a placeholder in the value column.
                listView1.Items.Add(new ListViewItem(new[]
                {
                    DebugValues.GetDebugValueName(i),
                    Resources.EmptyDebugValue
                }));
            }
        }

        /// <summary>
        /// The data bindings added in FormSpektrumList_Load listen to this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This property is bound to cbIntgrTimeEnable.CheckState. Setting a new state writes it to
        /// the device through WriteAutoIt.
        /// </summary>
        public CheckState AutoIt
        {
            get => mAutoIt;
            set
            {
                if (mAutoIt != value)
                {
                    // WriteAutoIt returns the state actually in effect. When the device refuses
                    // the write it returns Indeterminate, so the stored value can differ from the
                    // one the checkbox requested.
                    mAutoIt = WriteAutoIt(value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This property is bound to cbDebugMode.Checked, and a changed value is written as the
        /// device debug flag.
        /// </summary>
        public bool DebugMode
        {
            get => mDebugMode;
            set
            {
                if (mDebugMode != value)
                {
                    // If the write fails, WriteDebugMode returns !value, which equals the old
                    // state. The field stays unchanged, but PropertyChanged still fires so the
                    // bound checkbox falls back.
                    mDebugMode = WriteDebugMode(value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This property is bound to cbDebugValues.Checked. It is also passed to every spectrum
        /// read, so the reads ask for debug values only while it is on.
        /// </summary>
        public bool DebugValue
        {
            get => mDebugValue;
            set
            {
                if (mDebugValue != value)
                {
                    // This only changes the list view. Nothing is written to the device.
                    mDebugValue = SetDebugValueTable(value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This property is bound to cbLogSpec.Checked. ReportSpec sets it to false when a log
        /// write fails.
        /// </summary>
        public bool LogSpec
        {
            get => logSpec;
            set
            {
                // This raises PropertyChanged on every assignment, even when the value is
                // unchanged.
                logSpec = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This property is bound to nudCycleRead.Value. ReadSpec reads it on every cycle, so a
        /// change during polling takes effect at the next wait.
        /// </summary>
        public ushort TickTime
        {
            get => tickTime;
            set
            {
                if (tickTime != value)
                {
                    tickTime = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// CallerMemberName supplies the property's own name, and the bindings match on that name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The handler reads all integration times and offers the selected channel's value in a
        /// dialog. On OK it writes the new value to that channel only. The text box always ends up
        /// showing the device value, the new value or nothing.
        /// </summary>
        private void BtnIntTime_Click(object sender, EventArgs e)
        {
            string strTextTimes = null;
            try
            {
                // The integration time array is 0-based and SetChannel is 1-based, so channel 1
                // reads intTimes[0].
                if (mBelsatorCom.GetIntegrationTimes(out var intTimes) != RspState.READ)
                {
                    // A failed read is reported through the ArgumentException catch below.
                    throw new ArgumentException(ErrorDict.ReadChannelSwitch);
                }

                // inttimeOpt sets the range the dialog accepts and converts the raw device value
                // to the shown decimal.
                var result = InputDialog.ShowUshort(Resources.IntegrationTime, Resources.TimeUnitString, inttimeOpt,
                    inttimeOpt.GetDecimal(intTimes[mTarget.SetChannel - 1]));

                if (result.DialogResult == DialogResult.OK)
                {
                    // The write is logged before it is attempted, so the log shows it even when
                    // the device refuses.
                    Logger.WriteMessage(source.Task, DeviceDict.WriteIntTimes, inttimeOpt.FormatString(result.Value));

                    if (mBelsatorCom.SetIntegrationTime(mTarget.SetChannel, result.Value) != RspState.ACK)
                    {
                        throw new InvalidOperationException(ErrorDict.WriteChannelSwitch);
                    }
                    else
                    {
                        // Only an acknowledged write updates the cached intTime and the display.
                        strTextTimes = SetIntTime(result.Value);
                    }
                }
                else
                {
                    // On cancel, the display and intTime are still refreshed from the device
                    // value.
                    strTextTimes = SetIntTime(intTimes[mTarget.SetChannel - 1]);
                }
            }
            catch (ArgumentException aex)
            {
                // Each catch shows its own error title and clears the display.
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString,
                    aex.Message);

                strTextTimes = string.Empty;
            }
            catch (InvalidOperationException ioex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString,
                    ioex.Message);

                strTextTimes = string.Empty;
            }
            catch (Exception unkex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString,
                    unkex.Message);

                strTextTimes = string.Empty;
            }
            finally
            {
                // On any error the box is cleared, because every catch sets an empty string.
                tbIntTime.Text = strTextTimes;
            }
        }

        /// <summary>
        /// The handler reads one spectrum of the selected channel on the UI thread. Any failure is
        /// shown, including a failed log write raised from ReportSpec.
        /// </summary>
        private void BtnRead_Click(object sender, EventArgs e)
        {
            try
            {
                var src = mSpectrumReader.ReadSpectrum(mTarget.SetChannel, DebugValue);
                ReportSpec(src);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ReadSpectrumError, ex.Message);
            }
        }

        /// <summary>
        /// The picker opens at the current directory if it exists, otherwise at the user's
        /// Documents folder. tbSpecDir is read-only, so this picker is the only way to change it on
        /// this form.
        /// </summary>
        private void BtnSpecDir_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (Directory.Exists(tbSpecDir.Text))
                {
                    dialog.SelectedPath = tbSpecDir.Text;
                }
                else
                {
                    dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    tbSpecDir.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The handler starts the periodic spectrum reads. Start is disabled and Stop enabled for
        /// the whole run, so only one poll loop exists at a time.
        /// </summary>
        private async void BtnStartRead_Click(object sender, EventArgs e)
        {
            btnStartRead.Enabled = false;
            btnStopRead.Enabled = true;

            // Each run gets a fresh token source, because a cancelled one cannot be reused.
            cts = new CancellationTokenSource();

            // Reports can arrive after the form is closed and disposed. They are then dropped.
            var progress = new Progress<SpectrumReaderCarrier>(report =>
            {
                if (IsDisposed)
                {
                    return;
                }

                // An error in one report, such as a failed log write, is shown here without ending
                // the poll loop.
                try
                {
                    ReportSpec(report);
                }
                catch (Exception ex)
                {
                    Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ReadSpectrumError, ex.Message);
                }
            });

            try
            {
                // Polling runs with debug mode on. The finally block switches it off again on
                // every exit, including Stop.
                DebugMode = true;
                // ReadSpec runs off the UI thread. The Progress was created on the UI thread, so
                // ReportSpec still runs there.
                specPoller = Task.Run(() => ReadSpec(progress));
                // The await resumes on the UI thread, so the finally block below may touch
                // controls.
                await specPoller;
            }
            catch (OperationCanceledException)
            {
                // Stop cancels the token and Task.Delay throws, so this path is the normal end of
                // polling, not an error.
                Logger.WriteMessage(source.Task, DeviceDict.FinishReadSpectrum);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ReadSpectrumError, ex.Message);
            }
            finally
            {
                // With cts null, the Stop handler's null-conditional call does nothing until the
                // next start.
                cts = null;

                DebugMode = false;

                btnStartRead.Enabled = true;
                btnStopRead.Enabled = false;
            }
        }

        /// <summary>
        /// This only requests cancellation. All cleanup happens in BtnStartRead_Click's finally
        /// block.
        /// </summary>
        private void BtnStopSpecPolling_Click(object sender, EventArgs e)
        {
            cts?.Cancel();
        }

        /// <summary>
        /// The handler switches the window to the chosen device. It cleans up and restores the
        /// previous device, then sets up the per-device objects, and then reads the device
        /// parameters and a first spectrum.
        /// </summary>
        private void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFotemps.SelectedIndex == -1)
            {
                return;
            }

            // Combo items were added in mTargets order, so the index maps directly. Non-USB
            // entries are listed but refused here, and resetting to -1 re-enters this handler,
            // which then returns early.
            if (mTargets[cbFotemps.SelectedIndex].ComType != ComType.USB)
            {
                cbFotemps.SelectedIndex = -1;
                return;
            }

            // Before switching, the previous device gets back its saved channel setup. If that
            // setup could not be read, all of its channels are activated instead.
            if (mTarget != null)
            {
                ClearDeviceParameter();

                if (restoreChannelSetup != null)
                {
                    mTarget.RestoreChannelSetup(restoreChannelSetup, source.Task);
                }
                else
                {
                    mTarget.ActivateAllChannels(source.Task);
                }
            }

            // From here on, every handler works on the newly selected target.
            mTarget = mTargets[cbFotemps.SelectedIndex];

            mBelsatorCom = mTarget.BelsaTorCom;
            mBelsatorRelease = mTarget.BelsatorRelease;

            // The reader and the log file are bound to this device. The log file also uses the
            // channel active at this moment.
            mSpectrumReader = new SpectrumReader(mTarget.BelsaTorCom, mTarget.BelsatorHardware, source);
            mSpectrumLogFile = new SpecFile(mTarget.SerialNumber, mTarget.SetChannel, settings);

            // This must be assigned before ReadDeviceParameter below, because SetIntTime formats
            // every value through inttimeOpt.
            if (mBelsatorRelease.CheckRelease(3, 1, 204))
            {
                // Firmware that passes CheckRelease(3, 1, 204) gets the 0 to 2097.1 range with the
                // true flag. Older firmware gets 0 to 255 with the false flag.
                inttimeOpt = new NumericOptions(0M, 2097.1M, true);
            }
            else
            {
                inttimeOpt = new NumericOptions(0M, 255M, false);
            }

            // If any step below fails, the error is shown, but mTarget already points at the new
            // device.
            try
            {
                tbSerialNum.Text = mTarget.SerialNumber;
                tbFWRelease.Text = mBelsatorRelease.FWRelease;
                tbFWLibRel.Text = mBelsatorRelease.FWLibRelease;

                // The selector is capped at the device's channel count. Its minimum of 1 comes
                // from the designer.
                nudChannel.Maximum = mTarget.ChannelCnt;

                tbCCDName.Text = mTarget.BelsatorHardware.CCDName;
                tbCCDPixel.Text = mTarget.BelsatorHardware.CCDPixel.ToString();

                // This saves the current channel setup and then activates channel 1 only.
                ReadDeviceParameter();

                // A first spectrum is read right away so the chart shows the new device.
                var src = mSpectrumReader.ReadSpectrum(mTarget.SetChannel, DebugValue);
                ReportSpec(src);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ChangeDeviceError, ex.Message);
            }
        }

        /// <summary>
        /// This only swaps the icon. The logging state itself comes from the LogSpec binding.
        /// </summary>
        private void CbLogSpec_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLogSpec.Checked)
            {
                cbLogSpec.Image = Resources.recing_small;
            }
            else
            {
                cbLogSpec.Image = Resources.rec_small;
            }
        }

        /// <summary>
        /// The method clears the displayed device data and resets parts of the device state through
        /// the current mTarget. Callers restore the channel setup afterwards.
        /// </summary>
        private void ClearDeviceParameter()
        {
            tbSerialNum.Text = "";
            tbFWRelease.Text = "";
            tbFWLibRel.Text = "";
            tbIntTime.Text = null;
            tbCCDName.Text = "";
            tbCCDPixel.Text = "";

            // When leaving a device with auto-integration off, the user is asked to switch it back
            // on. Declining leaves the manual integration button disabled.
            if (AutoIt == CheckState.Unchecked)
            {
                var autoItResult = MessageCheckBox.ShowQuestion(Resources.AITQuestion, Resources.AITCaption,
                    MessageBoxButtons.YesNo, MessageCheckBoxIcon.Warning);
                if (autoItResult == DialogResult.Yes)
                {
                    // Going through the setter writes auto-integration on. If the device refuses,
                    // the state becomes Indeterminate.
                    AutoIt = CheckState.Checked;
                }
                else
                {
                    btnIntTime.Enabled = false;
                }
            }

            // These stay disabled until ReadDeviceParameter re-enables them for the next device.
            cbIntgrTimeEnable.Enabled = false;

            // mTarget still points at the old device here, so this debug flag write goes to the
            // device being left.
            DebugMode = false;
            cbDebugMode.Enabled = false;

            // Removing the data source empties the chart until the next spectrum arrives.
            chartSpectrum.DataSource = null;

            // This resets the 16 rows created in the constructor.
            for (int i = 0; i < 16; i++)
            {
                listView1.Items[i].SubItems[1].Text = Resources.EmptyDebugValue;
            }

            // Reading stays unavailable until ReadDeviceParameter succeeds for the next device.
            grpSpectrumRead.Enabled = false;
            TempLabel.Text = Resources.EmptyString;
            EdgeLabel.Text = Resources.EmptyDebugValue;
        }

        /// <summary>
        /// Polling is cancelled first, then the device gets the same cleanup and channel restore as
        /// on a device switch.
        /// </summary>
        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            cts?.Cancel();

            if (mTarget != null)
            {
                ClearDeviceParameter();

                if (restoreChannelSetup != null)
                {
                    mTarget.RestoreChannelSetup(restoreChannelSetup, source.Task);
                }
                else
                {
                    mTarget.ActivateAllChannels(source.Task);
                }
            }
        }

        /// <summary>
        /// Bindings are added here, after InitializeComponent, so designer defaults do not trigger
        /// device writes.
        /// </summary>
        private void FormSpektrumList_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged makes a checkbox click call the setters at once, which write to
            // the device. The setters' PropertyChanged pushes the resulting state back to the
            // control.
            cbIntgrTimeEnable.DataBindings.Add(nameof(cbIntgrTimeEnable.CheckState), this, nameof(AutoIt), false, DataSourceUpdateMode.OnPropertyChanged);
            cbDebugMode.DataBindings.Add(nameof(cbDebugMode.Checked), this, nameof(DebugMode), false, DataSourceUpdateMode.OnPropertyChanged);
            cbDebugValues.DataBindings.Add(nameof(cbDebugValues.Checked), this, nameof(DebugValue), false, DataSourceUpdateMode.OnPropertyChanged);
            nudCycleRead.DataBindings.Add(nameof(nudCycleRead.Value), this, nameof(TickTime), false, DataSourceUpdateMode.OnPropertyChanged);
            cbLogSpec.DataBindings.Add(nameof(cbLogSpec.Checked), this, nameof(LogSpec), false, DataSourceUpdateMode.OnPropertyChanged);
            // The spectrum directory is bound to settings.DataPath. A folder picked in
            // BtnSpecDir_Click lands in the settings through this binding.
            tbSpecDir.DataBindings.Add(nameof(tbSpecDir.Text), settings, nameof(settings.DataPath), false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// The handler makes the selected channel the only active one and loads its integration
        /// time. For example, selecting 3 calls ActivateOneChannel(3) and shows intTimes[2]. A
        /// failure marks the selector red, but the integration time is still read for whatever
        /// channel the target reports.
        /// </summary>
        private void NudChannel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // On success the selector is synced to the channel the target reports. Assigning
                // an equal value raises no further ValueChanged.
                if (mTarget.ActivateOneChannel((int)nudChannel.Value, source.Task))
                {
                    nudChannel.Value = mTarget.SetChannel;
                    nudChannel.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    nudChannel.BackColor = BelsatorColors.ErrorColor;
                }

                // The integration time is read for the channel the target actually reports, not
                // for the requested one.
                if (mBelsatorCom.GetIntegrationTimes(out var intTimes) == RspState.READ)
                {
                    tbIntTime.Text = SetIntTime(intTimes[mTarget.SetChannel - 1]);
                }
                else
                {
                    tbIntTime.Text = string.Empty;
                }

                // The log file is keyed by serial number and channel, so it is rebuilt on every
                // channel change.
                mSpectrumLogFile = new SpecFile(mTarget.SerialNumber, mTarget.SetChannel, settings);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ChangeChannelError, ex.Message);
            }
        }

        /// <summary>
        /// The method reads device state in a fixed order. It saves the channel mask, activates
        /// channel 1, loads the integration time, then syncs auto-integration and debug mode
        /// through their setters. Each control group is enabled only after its step has run.
        /// </summary>
        private void ReadDeviceParameter()
        {
            try
            {
                Logger.WriteMessage(source.Task, DeviceDict.ReadDeviceParameter);

                // The channel setup is captured before ActivateOneChannel(1) changes it. Switching
                // devices or closing the form puts back the state found at selection time.
                if (mBelsatorCom.GetActiveChannel(out var channelSetup) == RspState.READ)
                {
                    restoreChannelSetup = channelSetup;
                }
                else
                {
                    restoreChannelSetup = null;
                }

                // When the value changes, setting nudChannel.Value also raises
                // NudChannel_ValueChanged, which activates the same channel again.
                if (mTarget.ActivateOneChannel(1, source.Task))
                {
                    nudChannel.Value = mTarget.SetChannel;
                    nudChannel.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    nudChannel.BackColor = BelsatorColors.ErrorColor;
                }

                nudChannel.Enabled = true;

                if (mBelsatorCom.GetIntegrationTimes(out var intTimes) == RspState.READ)
                {
                    tbIntTime.Text = SetIntTime(intTimes[mTarget.SetChannel - 1]);
                }
                else
                {
                    tbIntTime.Text = string.Empty;
                }

                // These assignments go through the setter, so a state that differs from mAutoIt is
                // written back to the device. For example, if mAutoIt is Checked and the device
                // reports off, the setter writes false and enables manual entry.
                if (mBelsatorCom.GetAutoIntegration(out var iT) == RspState.READ)
                {
                    if (iT)
                    {
                        AutoIt = CheckState.Checked;
                    }
                    else
                    {
                        AutoIt = CheckState.Unchecked;
                    }
                }
                else
                {
                    // When auto-integration cannot be read the state becomes Indeterminate. For
                    // that state WriteAutoIt writes nothing and enables manual entry.
                    AutoIt = CheckState.Indeterminate;
                }

                cbIntgrTimeEnable.Enabled = true;

                // As with AutoIt, the setter writes the flag only when it differs from mDebugMode.
                if (mBelsatorCom.GetDebugFlag(out var debugFlags) == RspState.READ)
                {
                    // Only bit 0 of the debug flags is used as debug mode.
                    if (debugFlags[0])
                    {
                        DebugMode = true;
                    }
                    else
                    {
                        DebugMode = false;
                    }
                }
                else
                {
                    DebugMode = false;
                }

                cbDebugMode.Enabled = true;

                grpSpectrumRead.Enabled = true;
            }
            catch (Exception ex)
            {
                // An exception skips the remaining steps, and any controls not yet enabled stay
                // disabled.
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ReadDeviceParameterError, ex.Message);
            }
        }

        /// <summary>
        /// The loop runs on a thread pool thread and reads mTarget, DebugValue and TickTime from
        /// there. A read that throws ends the loop, and the start handler's general catch shows the
        /// error.
        /// </summary>
        private async Task ReadSpec(IProgress<SpectrumReaderCarrier> progress)
        {
            // Cancellation is checked before each read. The token on Task.Delay ends the wait
            // early on Stop.
            while (!cts.IsCancellationRequested)
            {
                var src = await mSpectrumReader.ReadExtendedSpectrum(mTarget.SetChannel, DebugValue);
                // Report posts the result to the UI thread, so the chart and labels are never
                // touched from this thread.
                progress.Report(src);
                // TickTime is in milliseconds. It is bound to nudCycleRead, which allows 500 to
                // 5000 in steps of 100, with 1500 as the default.
                await Task.Delay(TickTime, cts.Token);
            }
        }

        /// <summary>
        /// The method draws a spectrum result on the UI thread, updates the labels and debug rows,
        /// and logs the result when logging is on. It throws only when the log write fails.
        /// </summary>
        private void ReportSpec(SpectrumReaderCarrier src)
        {
            // Without a spectrum the chart keeps showing the previous one.
            if (src.Spectrum != null)
            {
                // Binding takes X and Y by property name from the spectrum items.
                chartSpectrum.DataSource = src.Spectrum;
                chartSpectrum.Series[0].XValueMember = "X";
                chartSpectrum.Series[0].YValueMembers = "Y";
                chartSpectrum.DataBind();
            }

            if (src.Point != null)
            {
                EdgeLabel.Text = src.Point.Edge.ToString();
                // Temp is in tenths of a degree, so 253 shows as "25.3°C".
                TempLabel.Text = string.Format("{0:F1}°C", src.Point.Temp / 10.0);
            }

            if (DebugValue && src.DebugValues != null)
            {
                // All 16 rows are refreshed. An entry that cannot be read shows "---", and a null
                // entry shows an empty cell.
                for (int i = 0; i < 16; i++)
                {
                    try
                    {
                        listView1.Items[i].SubItems[1].Text = src.DebugValues[i].ToString();

                        // Debug value 3 is fed to SetIntTime, which updates both the display and
                        // the intTime used for spectrum logging.
                        if (i == 3)
                        {
                            // A null value for debug value 3 leaves the integration time display
                            // unchanged.
                            if (src.DebugValues[i].HasValue) tbIntTime.Text = SetIntTime((ushort)src.DebugValues[i].Value);
                        }
                    }
                    catch
                    {
                        listView1.Items[i].SubItems[1].Text = "---";
                    }
                }
            }

            // Only spectra whose Result is true are logged, stamped with the integration time last
            // set through SetIntTime.
            if (logSpec && src.Result)
            {
                if (!mSpectrumLogFile.WriteSpec(src.Point, src.Spectrum, intTime))
                {
                    // Logging is switched off before throwing so later reports do not retry the
                    // write. The checkbox follows through its binding.
                    LogSpec = false;

                    throw new InvalidOperationException(Resources.WriteSpectrumError);
                }
            }
        }

        /// <summary>
        /// The method only updates the debug list and returns its input unchanged, so the
        /// DebugValue setter always stores the requested value. Turning it off clears the rows and
        /// greys the list.
        /// </summary>
        private bool SetDebugValueTable(bool value)
        {
            if (!value)
            {
                for (int i = 0; i < 16; i++)
                {
                    listView1.Items[i].SubItems[1].Text = Resources.EmptyDebugValue;
                }

                listView1.ForeColor = BelsatorColors.DisabledForeColor;
            }
            else
            {
                listView1.ForeColor = BelsatorColors.FontForeColor;
            }
            return value;
        }

        /// <summary>
        /// This depends on inttimeOpt, so it may run only after a device is selected.
        /// </summary>
        private string SetIntTime(ushort value)
        {
            // intTime is cached here because ReportSpec passes it to WriteSpec.
            intTime = value;

            return inttimeOpt.FormatString(value);
        }

        /// <summary>
        /// The method writes auto-integration and returns the state actually in effect. For Checked
        /// and Unchecked, manual entry is disabled or enabled only after the device acknowledges.
        /// For example, a refused Unchecked write returns Indeterminate and leaves the manual
        /// controls as they were.
        /// </summary>
        private CheckState WriteAutoIt(CheckState value)
        {
            switch (value)
            {
                case CheckState.Checked:
                    if (mBelsatorCom.SetAutoIntegration(true) == RspState.ACK)
                    {
                        tbIntTime.Enabled = false;
                        btnIntTime.Enabled = false;
                        return value;
                    }
                    else
                    {
                        // A refused write leaves the enabled state of the manual integration
                        // controls as it was.
                        return CheckState.Indeterminate;
                    }
                case CheckState.Unchecked:
                    if (mBelsatorCom.SetAutoIntegration(false) == RspState.ACK)
                    {
                        tbIntTime.Enabled = true;
                        btnIntTime.Enabled = true;
                        return value;
                    }
                    else
                    {
                        return CheckState.Indeterminate;
                    }
                // Indeterminate is never sent to the device. Manual entry is simply allowed.
                case CheckState.Indeterminate:
                default:
                    tbIntTime.Enabled = true;
                    btnIntTime.Enabled = true;
                    return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// The method logs the intended change first, then writes the flag and returns the state in
        /// effect.
        /// </summary>
        private bool WriteDebugMode(bool value)
        {
            if (value)
            {
                Logger.WriteMessage(source.Task, DeviceDict.EnableDebugMode);
            }
            else
            {
                Logger.WriteMessage(source.Task, DeviceDict.DisableDebugMode);
            }

            // The flag is written as a one-bit BitArray holding value.
            if (mBelsatorCom.SetDebugFlag(new BitArray(1, value)) == RspState.ACK)
            {
                return value;
            }
            else
            {
                // The setter calls this only when value differs from the current state, so !value
                // is the previous state.
                return !value;
            }
        }

        /// <summary>
        /// The method saves the chart, with the temperature and edge panel stacked above it, as one
        /// PNG. Without a selected device, mTarget is null and the call that builds the file name
        /// throws, which the catch below reports.
        /// </summary>
        private void BtnFileSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (var sfd = new SaveFileDialog())
                {
                    sfd.Title = Resources.ImageSpeichernCaption;
                    sfd.InitialDirectory = settings.DataPath;
                    // PNG is the first filter entry, and FilterIndex is 1-based, so PNG is
                    // preselected.
                    sfd.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
                    sfd.FilterIndex = 1;
                    sfd.DefaultExt = "png";
                    sfd.FileName = mTarget.ToFileString();

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, DiagramDict.ExportImageTemps);

                        // The chart is first saved alone as a PNG at the chosen path, then
                        // reloaded to build the combined image.
                        chartSpectrum.SaveImage(sfd.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

                        // Image.FromFile keeps the file locked until the image is disposed, so
                        // image1 must be disposed before bitmap3 is saved over the same path. The
                        // chart is written first, read back, and then stacked under the panel5
                        // snapshot that shows temperature and edge.
                        Image image1 = Image.FromFile(sfd.FileName);
                        Bitmap bitmap2 = null;
                        Bitmap bitmap3 = null;

                        try
                        {
                            bitmap2 = new Bitmap(panel5.Width, panel5.Height);

                            panel5.DrawToBitmap(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                            // The width comes from the chart image alone. For example, a chart of
                            // 800×400 and a panel of 800×60 give an 800×460 result.
                            Size size1 = new Size(image1.Width, image1.Height + bitmap2.Height);

                            bitmap3 = new Bitmap(size1.Width, size1.Height);

                            using (var graphics1 = Graphics.FromImage(bitmap3))
                            {
                                graphics1.DrawImage(bitmap2, 0, 0, bitmap2.Width, bitmap2.Height);
                                graphics1.DrawImage(image1, 0, bitmap2.Height, image1.Width, image1.Height);

                                image1.Dispose();
                                bitmap2.Dispose();

                                bitmap3.Save(sfd.FileName);
                            }
                        }
                        finally
                        {
                            image1.Dispose();
                            bitmap2?.Dispose();
                            bitmap3?.Dispose();
                        }

                        // The chosen folder is stored, so the next save dialog starts there.
                        settings.DataPath = Path.GetDirectoryName(sfd.FileName);

                        MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin, Resources.ExcelSpeichernCaption);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.DateiSpeichernFehler, ex.Message);
            }
        }

        /// <summary>
        /// This handles nudYAxisMaximum changes and then applies the maximum to the chart axis.
        /// </summary>
        private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // This keeps the minimum at least 1 below the maximum. For example, a maximum of 500
            // with a minimum of 500 moves the minimum to 499, and its handler updates the axis.
            if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value)
            {
                nudYAxisMinimum.Value = (nudYAxisMaximum.Value - 1M);
            }

            chartSpectrum.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
        }

        /// <summary>
        /// This handles nudYAxisMinimum changes. For example, a minimum of 2500 with a maximum of
        /// 2500 raises the maximum to 2501, and its handler updates the axis.
        /// </summary>
        private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value)
            {
                // The minimum is capped at 4500, so the maximum raised to minimum + 1 stays within
                // its own 5000 limit.
                nudYAxisMaximum.Value = (nudYAxisMinimum.Value + 1M);
            }

            chartSpectrum.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs twice per switch. Each call reads
        /// rbYAxisAuto, so both calls do the same work.
        /// </summary>
        private void RbYAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (rbYAxisAuto.Checked)
            {
                // NaN returns the chart axis to automatic scaling.
                chartSpectrum.ChartAreas[0].AxisY.Minimum = double.NaN;
                chartSpectrum.ChartAreas[0].AxisY.Maximum = double.NaN;

                nudYAxisMaximum.Enabled = false;
                nudYAxisMinimum.Enabled = false;

                return;
            }

            // Manual scaling starts from the current axis limits rounded outward. For example,
            // 512.3 to 2487.6 becomes 512 to 2488.
            double axisMin = chartSpectrum.ChartAreas[0].AxisY.Minimum;
            double axisMax = chartSpectrum.ChartAreas[0].AxisY.Maximum;

            // While the axis still reports NaN, the spinners keep their last values. Values are
            // clamped to each spinner's range, so an axis maximum of 6000 becomes 5000. Setting
            // the minimum first can raise the maximum through its handler before the maximum is
            // set.
            if (!double.IsNaN(axisMin) && !double.IsNaN(axisMax))
            {
                nudYAxisMinimum.Value = Math.Floor((decimal)Math.Max((double)nudYAxisMinimum.Minimum, Math.Min((double)nudYAxisMinimum.Maximum, axisMin)));
                nudYAxisMaximum.Value = Math.Ceiling((decimal)Math.Max((double)nudYAxisMaximum.Minimum, Math.Min((double)nudYAxisMaximum.Maximum, axisMax)));
            }

            // The chart receives the spinner values, which are already clamped and rounded.
            chartSpectrum.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
            chartSpectrum.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
            nudYAxisMaximum.Enabled = true;
            nudYAxisMinimum.Enabled = true;
        }

        /// <summary>
        /// The method disposes the designer container when disposing is true, then lets the base
        /// form release its controls.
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
        /// This is designer-generated setup. It creates every control, applies layout and text from
        /// the form's resources, sets the spinner ranges and wires the event handlers. The data
        /// bindings are added later in FormSpektrumList_Load.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormSpektrumList));
            var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            var series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panelSystem = new Panel();
            this.tbFWLibRel = new TextBox();
            this.lblFWLibRel = new Label();
            this.tbFWRelease = new TextBox();
            this.lblFWRelease = new Label();
            this.tbSerialNum = new TextBox();
            this.lblSerialNum = new Label();
            this.panel2 = new Panel();
            this.cbDebugMode = new CheckBox();
            this.cbIntgrTimeEnable = new CheckBox();
            this.btnIntTime = new Button();
            this.lblIntTime = new Label();
            this.tbIntTime = new ReactTextBox();
            this.panel6 = new Panel();
            this.cbFotemps = new ComboBox();
            this.lblFotemps = new Label();
            this.panel7 = new Panel();
            this.label1 = new Label();
            this.nudChannel = new NumericUpDown();
            this.panel3 = new Panel();
            this.tbCCDPixel = new TextBox();
            this.tbCCDName = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.chartSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel5 = new Panel();
            this.TempLabel = new Label();
            this.EdgeLabel = new Label();
            this.lblTemp = new Label();
            this.lblEdge = new Label();
            this.panel4 = new Panel();
            this.btnSpecDir = new Button();
            this.tbSpecDir = new TextBox();
            this.cbLogSpec = new CheckBox();
            this.btnFileSave = new Button();
            this.Sidebar = new Panel();
            this.grpSpectrumRead = new GroupBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.nudYAxisMinimum = new NumericUpDown();
            this.nudYAxisMaximum = new NumericUpDown();
            this.rbYAxisAuto = new RadioButton();
            this.rbYAxisScale = new RadioButton();
            this.btnStopRead = new Button();
            this.btnStartRead = new Button();
            this.btnRead = new Button();
            this.lblCycleRead = new Label();
            this.nudCycleRead = new NumericUpDown();
            this.cbDebugValues = new Belsator.Controls.CheckGroupBox();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelSystem.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((ISupportInitialize)this.nudChannel).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.chartSpectrum).BeginInit();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.Sidebar.SuspendLayout();
            this.grpSpectrumRead.SuspendLayout();
            ((ISupportInitialize)this.nudYAxisMinimum).BeginInit();
            ((ISupportInitialize)this.nudYAxisMaximum).BeginInit();
            ((ISupportInitialize)this.nudCycleRead).BeginInit();
            this.cbDebugValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panelSystem, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelSystem
            // 
            resources.ApplyResources(this.panelSystem, "panelSystem");
            this.panelSystem.BackgroundImage = Resources.sysback;
            this.panelSystem.Controls.Add(this.tbFWLibRel);
            this.panelSystem.Controls.Add(this.lblFWLibRel);
            this.panelSystem.Controls.Add(this.tbFWRelease);
            this.panelSystem.Controls.Add(this.lblFWRelease);
            this.panelSystem.Controls.Add(this.tbSerialNum);
            this.panelSystem.Controls.Add(this.lblSerialNum);
            this.panelSystem.Name = "panelSystem";
            // 
            // tbFWLibRel
            // 
            resources.ApplyResources(this.tbFWLibRel, "tbFWLibRel");
            this.tbFWLibRel.Name = "tbFWLibRel";
            this.tbFWLibRel.ReadOnly = true;
            // 
            // lblFWLibRel
            // 
            resources.ApplyResources(this.lblFWLibRel, "lblFWLibRel");
            this.lblFWLibRel.Name = "lblFWLibRel";
            // 
            // tbFWRelease
            // 
            resources.ApplyResources(this.tbFWRelease, "tbFWRelease");
            this.tbFWRelease.Name = "tbFWRelease";
            this.tbFWRelease.ReadOnly = true;
            // 
            // lblFWRelease
            // 
            resources.ApplyResources(this.lblFWRelease, "lblFWRelease");
            this.lblFWRelease.Name = "lblFWRelease";
            // 
            // tbSerialNum
            // 
            resources.ApplyResources(this.tbSerialNum, "tbSerialNum");
            this.tbSerialNum.HideSelection = false;
            this.tbSerialNum.Name = "tbSerialNum";
            this.tbSerialNum.ReadOnly = true;
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(this.lblSerialNum, "lblSerialNum");
            this.lblSerialNum.Name = "lblSerialNum";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.cbDebugMode);
            this.panel2.Controls.Add(this.cbIntgrTimeEnable);
            this.panel2.Controls.Add(this.btnIntTime);
            this.panel2.Controls.Add(this.lblIntTime);
            this.panel2.Controls.Add(this.tbIntTime);
            this.panel2.Name = "panel2";
            // 
            // cbDebugMode
            // 
            resources.ApplyResources(this.cbDebugMode, "cbDebugMode");
            this.cbDebugMode.Name = "cbDebugMode";
            this.cbDebugMode.UseVisualStyleBackColor = true;
            // 
            // cbIntgrTimeEnable
            // 
            resources.ApplyResources(this.cbIntgrTimeEnable, "cbIntgrTimeEnable");
            this.cbIntgrTimeEnable.Name = "cbIntgrTimeEnable";
            this.cbIntgrTimeEnable.UseVisualStyleBackColor = true;
            // 
            // btnIntTime
            // 
            resources.ApplyResources(this.btnIntTime, "btnIntTime");
            this.btnIntTime.Image = Resources.schreiben_small;
            this.btnIntTime.Name = "btnIntTime";
            this.btnIntTime.UseVisualStyleBackColor = true;
            this.btnIntTime.Click += new EventHandler(this.BtnIntTime_Click);
            // 
            // lblIntTime
            // 
            resources.ApplyResources(this.lblIntTime, "lblIntTime");
            this.lblIntTime.Name = "lblIntTime";
            // 
            // tbIntTime
            // 
            resources.ApplyResources(this.tbIntTime, "tbIntTime");
            this.tbIntTime.BorderStyle = BorderStyle.FixedSingle;
            this.tbIntTime.Name = "tbIntTime";
            this.tbIntTime.ReadOnly = true;
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.tableLayoutPanel2.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.cbFotemps);
            this.panel6.Controls.Add(this.lblFotemps);
            this.panel6.Name = "panel6";
            // 
            // cbFotemps
            // 
            resources.ApplyResources(this.cbFotemps, "cbFotemps");
            this.cbFotemps.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFotemps.ForeColor = SystemColors.WindowText;
            this.cbFotemps.FormattingEnabled = true;
            this.cbFotemps.Name = "cbFotemps";
            this.cbFotemps.SelectedIndexChanged += new EventHandler(this.CbFotemps_SelectedIndexChanged);
            // 
            // lblFotemps
            // 
            resources.ApplyResources(this.lblFotemps, "lblFotemps");
            this.lblFotemps.Name = "lblFotemps";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.nudChannel);
            this.panel7.Name = "panel7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudChannel
            // 
            resources.ApplyResources(this.nudChannel, "nudChannel");
            this.nudChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.ValueChanged += new EventHandler(this.NudChannel_ValueChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = Resources.ccdback;
            this.panel3.Controls.Add(this.tbCCDPixel);
            this.panel3.Controls.Add(this.tbCCDName);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Name = "panel3";
            // 
            // tbCCDPixel
            // 
            resources.ApplyResources(this.tbCCDPixel, "tbCCDPixel");
            this.tbCCDPixel.Name = "tbCCDPixel";
            this.tbCCDPixel.ReadOnly = true;
            // 
            // tbCCDName
            // 
            resources.ApplyResources(this.tbCCDName, "tbCCDName");
            this.tbCCDName.Name = "tbCCDName";
            this.tbCCDName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chartSpectrum);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.Sidebar);
            this.panel1.Name = "panel1";
            // 
            // chartSpectrum
            // 
            resources.ApplyResources(this.chartSpectrum, "chartSpectrum");
            chartArea1.Name = "ChartArea1";
            this.chartSpectrum.ChartAreas.Add(chartArea1);
            this.chartSpectrum.Name = "chartSpectrum";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Calib";
            this.chartSpectrum.Series.Add(series1);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = SystemColors.ButtonHighlight;
            this.panel5.Controls.Add(this.TempLabel);
            this.panel5.Controls.Add(this.EdgeLabel);
            this.panel5.Controls.Add(this.lblTemp);
            this.panel5.Controls.Add(this.lblEdge);
            this.panel5.Name = "panel5";
            // 
            // TempLabel
            // 
            resources.ApplyResources(this.TempLabel, "TempLabel");
            this.TempLabel.Name = "TempLabel";
            // 
            // EdgeLabel
            // 
            resources.ApplyResources(this.EdgeLabel, "EdgeLabel");
            this.EdgeLabel.Name = "EdgeLabel";
            // 
            // lblTemp
            // 
            resources.ApplyResources(this.lblTemp, "lblTemp");
            this.lblTemp.Name = "lblTemp";
            // 
            // lblEdge
            // 
            resources.ApplyResources(this.lblEdge, "lblEdge");
            this.lblEdge.Name = "lblEdge";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = SystemColors.ButtonHighlight;
            this.panel4.Controls.Add(this.btnSpecDir);
            this.panel4.Controls.Add(this.tbSpecDir);
            this.panel4.Controls.Add(this.cbLogSpec);
            this.panel4.Controls.Add(this.btnFileSave);
            this.panel4.Name = "panel4";
            // 
            // btnSpecDir
            // 
            resources.ApplyResources(this.btnSpecDir, "btnSpecDir");
            this.btnSpecDir.Name = "btnSpecDir";
            this.btnSpecDir.UseVisualStyleBackColor = true;
            this.btnSpecDir.Click += new EventHandler(this.BtnSpecDir_Click);
            // 
            // tbSpecDir
            // 
            resources.ApplyResources(this.tbSpecDir, "tbSpecDir");
            this.tbSpecDir.Name = "tbSpecDir";
            this.tbSpecDir.ReadOnly = true;
            // 
            // cbLogSpec
            // 
            resources.ApplyResources(this.cbLogSpec, "cbLogSpec");
            this.cbLogSpec.FlatAppearance.BorderSize = 0;
            this.cbLogSpec.Image = Resources.rec_small;
            this.cbLogSpec.Name = "cbLogSpec";
            this.cbLogSpec.UseVisualStyleBackColor = true;
            this.cbLogSpec.CheckedChanged += new EventHandler(this.CbLogSpec_CheckedChanged);
            // 
            // btnFileSave
            // 
            resources.ApplyResources(this.btnFileSave, "btnFileSave");
            this.btnFileSave.FlatAppearance.BorderSize = 0;
            this.btnFileSave.Image = Resources.save_small;
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.TabStop = false;
            this.btnFileSave.UseVisualStyleBackColor = false;
            this.btnFileSave.Click += new EventHandler(this.BtnFileSave_Click);
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.Controls.Add(this.grpSpectrumRead);
            this.Sidebar.Controls.Add(this.cbDebugValues);
            this.Sidebar.Name = "Sidebar";
            // 
            // grpSpectrumRead
            // 
            resources.ApplyResources(this.grpSpectrumRead, "grpSpectrumRead");
            this.grpSpectrumRead.Controls.Add(this.label4);
            this.grpSpectrumRead.Controls.Add(this.label5);
            this.grpSpectrumRead.Controls.Add(this.nudYAxisMinimum);
            this.grpSpectrumRead.Controls.Add(this.nudYAxisMaximum);
            this.grpSpectrumRead.Controls.Add(this.rbYAxisAuto);
            this.grpSpectrumRead.Controls.Add(this.rbYAxisScale);
            this.grpSpectrumRead.Controls.Add(this.btnStopRead);
            this.grpSpectrumRead.Controls.Add(this.btnStartRead);
            this.grpSpectrumRead.Controls.Add(this.btnRead);
            this.grpSpectrumRead.Controls.Add(this.lblCycleRead);
            this.grpSpectrumRead.Controls.Add(this.nudCycleRead);
            this.grpSpectrumRead.Name = "grpSpectrumRead";
            this.grpSpectrumRead.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudYAxisMinimum
            // 
            resources.ApplyResources(this.nudYAxisMinimum, "nudYAxisMinimum");
            this.nudYAxisMinimum.Maximum = new decimal(new int[] { 4500, 0, 0, 0 });
            this.nudYAxisMinimum.Name = "nudYAxisMinimum";
            this.nudYAxisMinimum.TabStop = false;
            this.nudYAxisMinimum.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudYAxisMinimum.ValueChanged += new EventHandler(this.NumericUpDown2_ValueChanged);
            // 
            // nudYAxisMaximum
            // 
            resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
            this.nudYAxisMaximum.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudYAxisMaximum.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudYAxisMaximum.Name = "nudYAxisMaximum";
            this.nudYAxisMaximum.TabStop = false;
            this.nudYAxisMaximum.Value = new decimal(new int[] { 2500, 0, 0, 0 });
            this.nudYAxisMaximum.ValueChanged += new EventHandler(this.NumericUpDown1_ValueChanged);
            // 
            // rbYAxisAuto
            // 
            resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
            this.rbYAxisAuto.Checked = true;
            this.rbYAxisAuto.Name = "rbYAxisAuto";
            this.rbYAxisAuto.TabStop = true;
            this.rbYAxisAuto.UseVisualStyleBackColor = true;
            this.rbYAxisAuto.CheckedChanged += new EventHandler(this.RbYAxis_CheckedChanged);
            // 
            // rbYAxisScale
            // 
            resources.ApplyResources(this.rbYAxisScale, "rbYAxisScale");
            this.rbYAxisScale.Name = "rbYAxisScale";
            this.rbYAxisScale.UseVisualStyleBackColor = true;
            this.rbYAxisScale.CheckedChanged += new EventHandler(this.RbYAxis_CheckedChanged);
            // 
            // btnStopRead
            // 
            resources.ApplyResources(this.btnStopRead, "btnStopRead");
            this.btnStopRead.Image = Resources.pause_small;
            this.btnStopRead.Name = "btnStopRead";
            this.btnStopRead.UseVisualStyleBackColor = true;
            this.btnStopRead.Click += new EventHandler(this.BtnStopSpecPolling_Click);
            // 
            // btnStartRead
            // 
            resources.ApplyResources(this.btnStartRead, "btnStartRead");
            this.btnStartRead.Image = Resources.abspielen_small;
            this.btnStartRead.Name = "btnStartRead";
            this.btnStartRead.UseVisualStyleBackColor = true;
            this.btnStartRead.Click += new EventHandler(this.BtnStartRead_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Image = Resources.foto_small;
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.BtnRead_Click);
            // 
            // lblCycleRead
            // 
            resources.ApplyResources(this.lblCycleRead, "lblCycleRead");
            this.lblCycleRead.Name = "lblCycleRead";
            // 
            // nudCycleRead
            // 
            resources.ApplyResources(this.nudCycleRead, "nudCycleRead");
            this.nudCycleRead.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudCycleRead.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudCycleRead.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudCycleRead.Name = "nudCycleRead";
            this.nudCycleRead.Value = new decimal(new int[] { 1500, 0, 0, 0 });
            // 
            // cbDebugValues
            // 
            resources.ApplyResources(this.cbDebugValues, "cbDebugValues");
            this.cbDebugValues.Checked = false;
            this.cbDebugValues.CheckState = CheckState.Unchecked;
            this.cbDebugValues.Controls.Add(this.listView1);
            this.cbDebugValues.Name = "cbDebugValues";
            this.cbDebugValues.TabStop = false;
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView1.ForeColor = SystemColors.ControlDark;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // FormSpektrumList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSpektrumList";
            this.FormClosing += new FormClosingEventHandler(this.FormChannelParams_FormClosing);
            this.Load += new EventHandler(this.FormSpektrumList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelSystem.ResumeLayout(false);
            this.panelSystem.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((ISupportInitialize)this.nudChannel).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.chartSpectrum).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.Sidebar.ResumeLayout(false);
            this.grpSpectrumRead.ResumeLayout(false);
            this.grpSpectrumRead.PerformLayout();
            ((ISupportInitialize)this.nudYAxisMinimum).EndInit();
            ((ISupportInitialize)this.nudYAxisMaximum).EndInit();
            ((ISupportInitialize)this.nudCycleRead).EndInit();
            this.cbDebugValues.ResumeLayout(false);
            this.cbDebugValues.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
