/*
 * Drives a spectrum service window. Picking an entry in cbFotemps binds the form to one
 * serial-connected target, builds a FormSpectrumReader and SpecFile for it, reads the device
 * parameters and shows a first spectrum. Spectra come either from one ReadSpectrum call or from a
 * background loop that hands each FormSpecData through IProgress to ReportSpec on the UI thread.
 * ReportSpec fills the chart, the signal, edge and temperature labels and the debug table, and can
 * append the spectrum to the log. AutoIt, DebugMode, DebugValue, TickTime and LogSpec are
 * data-bound to controls, and the AutoIt and DebugMode setters write straight to the device.
 * Before switching device or closing, the UI is reset and the saved channel mask is written back
 * to the previous target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Belsator.Controls;
using Belsator.Device.Controls;
using Belsator.Device.Models;
using Belsator.Device.Properties;
using Belsator.Device.Records;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.IO.Calib;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;

// ReSharper disable LocalizableElement

namespace Belsator.Device.Views
{
    public partial class FormSpektrumList : Form, INotifyPropertyChanged
    {
        private const int specVersion = 1;

        /// <summary>
        /// Every target handed in, in the same order as the cbFotemps items, so SelectedIndex
        /// indexes this list directly.
        /// </summary>
        private readonly List<ITarget>   mTargets;
        private readonly IExportSettings settings;

        /// <summary>
        /// Set only while continuous reading runs; BtnStartRead_Click nulls it in its finally,
        /// which turns the stop button into a no-op.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Starts Checked; ReadDeviceParameterAsync replaces it with the device's real
        /// auto-integration state.
        /// </summary>
        private CheckState              mAutoIt     = CheckState.Checked;
        /// <summary>
        /// Chosen per device in CbFotemps_SelectedIndexChanged from the release check, and used to
        /// format and bound integration times; it is null until a device is selected.
        /// </summary>
        private NumericOptions          numOpt;
        private bool                    logSpec;
        private bool                    mDebugMode;
        private bool                    mDebugValue;
        private IBelsatorCom              mBelsatorCom;
        private IReleaseInformation     mBelsatorRelease;

        private SpecFile                                mSpectrumLogFile;
        private FormSpectrumReader                      mSpectrumReader;
        private ITarget                                 mTarget;
        private Task                                    specPoller;
        /// <summary>
        /// Active-channel mask read from the device before channel 1 is activated; it is written
        /// back on device switch or close, and if reading it failed, all channels are activated
        /// instead.
        /// </summary>
        private BitArray                                restoreChannelSetup;
        private readonly DebugValueNameProvider provider;
        /// <summary>
        /// Null until a device is selected; it then becomes "new" or "old" so the debug names are
        /// only reloaded when the dictionary kind really changes.
        /// </summary>
        private          string                          currentDebugValueNamesVersion;
        private          Dictionary<int, string>         currentDebugValueNames;
        /// <summary>
        /// Delay in milliseconds between continuous reads; it matches the designer default of
        /// nudCycleRead, which is bound to TickTime.
        /// </summary>
        private          ushort                          tickTime = 1500;

        // ReSharper disable once TooManyDependencies

        public FormSpektrumList(IEnumerable<ITarget> list, IExportSettings exportSettings)
        {
            InitializeComponent();
            provider                      = new DebugValueNameProvider();
            currentDebugValueNamesVersion = null;
            currentDebugValueNames        = provider.GetDictionary(currentDebugValueNamesVersion);
            settings                      = exportSettings;
            mTargets                      = list.ToList();

            foreach (ITarget x in mTargets)
            {
                x.BelsatorRelease.CheckRelease(3, 1, 514);
                // Non-serial targets are still listed, with a suffix, so indexes stay aligned with
                // mTargets; selecting one is rejected in CbFotemps_SelectedIndexChanged.
                if (x.ComType == ComType.Serial)
                    cbFotemps.Items.Add(x.ToString());
                else
                    cbFotemps.Items.Add(x + Resources.NotSupportedBraket);
            }

            // Sixteen fixed rows, one per debug-value index: column 0 holds the name and column 1
            // the value. The indexer throws if the dictionary lacks an index, unlike
            // UpdateListViewValues, which uses TryGetValue.
            for (int i = 0; i < 16; i++)
                listView1.Items.Add(new ListViewItem(new[]
                                                     {
                                                         currentDebugValueNames[i],
                                                         Resources.EmptyDebugValue
                                                     }));

            // The order Maximum, then Value, then Minimum keeps each Value inside the range that
            // is valid when it is assigned, since NumericUpDown throws on an out-of-range Value.
            // These assignments fire the ValueChanged handlers, which pin the chart axis to fixed
            // limits.
            nudYAxisMaximum.Maximum = upper256Limit;
            nudYAxisMaximum.Value   = 2500M;
            nudYAxisMaximum.Minimum = 500M;

            nudYAxisMinimum.Maximum = 4500M;
            nudYAxisMinimum.Value   = 500M;
            nudYAxisMinimum.Minimum = lowerLimit;
            // NaN undoes the fixed limits the handlers above just set, so the chart starts
            // autoscaled to match rbYAxisAuto, which the designer checks.
            chartSpectrum.ChartAreas[0].AxisY.Minimum = double.NaN;
            chartSpectrum.ChartAreas[0].AxisY.Maximum = double.NaN;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public CheckState AutoIt
        {
            get => mAutoIt;

            set
            {
                // The stored state is what WriteAutoIt returns, not the requested value. A failed
                // device write therefore leaves Indeterminate, and the bound checkbox shows that
                // after PropertyChanged.
                if (mAutoIt != value)
                {
                    mAutoIt = WriteAutoIt(value);
                    OnPropertyChanged();
                }
            }
        }

        public bool DebugMode
        {
            get => mDebugMode;

            set
            {
                if (mDebugMode != value)
                {
                    // WriteDebugMode returns !value on failure, which equals the old state,
                    // because the guard above ensures the values differ. PropertyChanged still
                    // fires, so the bound checkbox snaps back.
                    mDebugMode = WriteDebugMode(value);
                    OnPropertyChanged();
                }
            }
        }

        public bool DebugValue
        {
            get => mDebugValue;

            set
            {
                if (mDebugValue != value)
                {
                    // Only affects the local table display; nothing is written to the device here.
                    mDebugValue = SetDebugValueTable(value);
                    OnPropertyChanged();
                }
            }
        }

        public bool LogSpec
        {
            get => logSpec;

            set
            {
                // No equality guard, so every assignment raises PropertyChanged. ReportSpec uses
                // this to uncheck cbLogSpec after a failed write.
                logSpec = value;
                OnPropertyChanged();
            }
        }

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

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Mono's bindings do not follow PropertyChanged, so the controls bound to the property read it again.
            foreach (Binding binding in BindingContext[this].Bindings)
                if (binding.BindingMemberInfo.BindingField == propertyName) binding.ReadValue();
        }

        /// <summary>
        /// Reads all integration times, lets the user edit the current channel's entry and writes
        /// it back. Whatever path is taken, the finally puts the result, or an empty string after
        /// an error, into tbIntTime.
        /// </summary>
        private void BtnIntTime_Click(object sender, EventArgs e)
        {
            DialogUshortResult dlg;
            RspState           rsp;

            string strInt = null;
            try
            {
                // The list is indexed by ActualChannel - 1 because channels are 1-based
                // (nudChannel.Minimum is 1). Channel 3, for example, reads result[2].
                rsp = mBelsatorCom.GetIntegrationTimes(out List<ushort> result);
                if (rsp == RspState.Ok)
                {
                    dlg = InputDialog.ShowUshort(Resources.IntegrationTime,
                                                 Resources.TimeUnitString,
                                                 numOpt,
                                                 numOpt.GetDecimal(result[mTarget.ActualChannel - 1]));

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(ChannelDict.WriteIntTime(mTarget.SerialNumber,
                                                                     mTarget.ActualChannel,
                                                                     dlg.Value));
                        rsp = mBelsatorCom.SetIntegrationTime(mTarget.ActualChannel, dlg.Value);
                        // A successful write is reported as RspState.Specification, whereas a
                        // successful read is RspState.Ok; any other code becomes a
                        // CommunicationException.
                        if (rsp == RspState.Specification)
                            strInt = numOpt.FormatString(dlg.Value);
                        else
                            throw new CommunicationException(Resources.WriteIntegrationTimesError, rsp);
                    }
                    else
                    {
                        // A cancelled dialog leaves the device unchanged and re-shows the value
                        // that was read.
                        strInt = numOpt.FormatString(result[mTarget.ActualChannel - 1]);
                    }
                }
                else
                {
                    throw new CommunicationException(Resources.ReadIntegrationTimesError, rsp);
                }
            }
            catch (CommunicationException error)
            {
                Logger.ShowError(error.Label, error);
                strInt = string.Empty;
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.UnknownError, error);
                strInt = string.Empty;
            }
            finally
            {
                tbIntTime.Text = strInt;
            }
        }
        
        private void BtnRead_Click(object sender, EventArgs e)
        {
            try
            {
                // One synchronous read on the UI thread. An IOException thrown by ReportSpec when
                // logging fails is shown through the same error path.
                FormSpecData data = mSpectrumReader.ReadSpectrum(mTarget.ActualChannel, 1, DebugValue);
                ReportSpec(data);
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.ReadSpectrumError, error);
            }
        }

        private void BtnSpecDir_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // tbSpecDir is bound to settings.CustomDataPath in FormSpektrumList_Load, so a
                // chosen folder flows into the settings through that binding. A missing folder
                // falls back to the user's Documents folder.
                if (Directory.Exists(tbSpecDir.Text))
                    dialog.SelectedPath = tbSpecDir.Text;
                else
                    dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (dialog.ShowDialog() == DialogResult.OK)
                    tbSpecDir.Text = dialog.SelectedPath;
            }
        }

        private async void BtnStartRead_Click(object sender, EventArgs e)
        {
            // Swapping the button states stops a second poller from starting while one is running.
            btnStartRead.Enabled = false;
            btnStopRead.Enabled  = true;
            cts                  = new CancellationTokenSource();
            // Progress is created here on the UI thread and captures its SynchronizationContext,
            // so ReportSpec runs on the UI thread even though ReadSpec reports from a pool thread.
            var progress = new Progress<FormSpecData>(data =>
            {
                // A report still queued when the window closes is dropped, and a failed log write
                // is shown here, as BtnRead_Click does, since nothing else catches it on the UI thread.
                if (IsDisposed)
                    return;
                try
                {
                    // ReSharper disable once AccessToDisposedClosure
                    ReportSpec(data);
                }
                catch (Exception error)
                {
                    Logger.ShowError(Resources.ReadSpectrumError, error);
                }
            });
            try
            {
                // The device debug flag is switched on for the whole polling session and off again
                // in the finally.
                DebugMode = true;
                // Cancelling cts makes Task.Delay in ReadSpec throw, which ends the loop and lands
                // in the OperationCanceledException handler below.
                specPoller = Task.Run(() => ReadSpec(progress));
                await specPoller;
            }
            catch (OperationCanceledException)
            {
                Logger.WriteMessage(DeviceDict.FinishReadSpectrum(mTarget.SerialNumber));
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.ReadSpectrumError, error);
            }
            finally
            {
                cts                  = null;
                DebugMode            = false;
                btnStartRead.Enabled = true;
                btnStopRead.Enabled  = false;
            }
        }

        private void BtnStopSpecPolling_Click(object sender, EventArgs e)
        {
            cts?.Cancel();
        }

        private async void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also stops the re-entry caused by resetting SelectedIndex to -1 below.
            if (cbFotemps.SelectedIndex == -1) return;

            if (mTargets[cbFotemps.SelectedIndex].ComType != ComType.Serial)
            {
                cbFotemps.SelectedIndex = -1;
                return;
            }

            // The previous device is reset and its channel mask restored before mTarget is
            // replaced. ClearDeviceParameter may still write auto-integration and debug settings
            // to that old device.
            if (!(mTarget is null))
            {
                ClearDeviceParameter();
                if (restoreChannelSetup != null) mTarget.RestoreChannelSetup(restoreChannelSetup);
                else mTarget.ActivateAllChannels();
            }

            mTarget          = mTargets[cbFotemps.SelectedIndex];
            mBelsatorCom       = mTarget.BelsatorCom;
            mBelsatorRelease   = mTarget.BelsatorRelease;
            mSpectrumReader  = new FormSpectrumReader(mTarget.BelsatorCom, mTarget.BelsatorHardware, mTarget.BelsatorRelease, mTarget.SerialNumber);
            if (mBelsatorRelease.CheckRelease(3, 1, 204))
                numOpt = new NumericOptions(0, 2.0971M, NumericDepth.Float1);
            else
                numOpt = new NumericOptions(0, 255M, NumericDepth.Integer);

            try
            {
                tbSerialNum.Text = mTarget.SerialNumber;
                tbFWRelease.Text = mBelsatorRelease.FirmwareRelease;
                tbFWLibRel.Text  = mBelsatorRelease.FirmwareLibraryRelease;

                nudChannel.Maximum = mTarget.ChannelCnt;
                tbCCDName.Text     = mTarget.BelsatorHardware.CCDName;
                tbCCDPixel.Text    = mTarget.BelsatorHardware.CCDPixel.ToString();
                // Each pair of assignments is ordered so that every Value lands inside the limits
                // that are current at that moment. When going from the 60000 range to the 5000
                // range, nudYAxisMinimum gets its Value of 500 before its Maximum shrinks to 4500.
                // The ValueChanged handlers then keep minimum below maximum and set the axis
                // limits.
                if (mTarget.BelsatorHardware.CCDPixel == 256)
                {
                    nudYAxisMinimum.Minimum = lowerLimit;
                    nudYAxisMinimum.Value   = 500M;
                    nudYAxisMinimum.Maximum = 4500M;


                    nudYAxisMaximum.Minimum = 500M;
                    nudYAxisMaximum.Value   = 2500M;
                    nudYAxisMaximum.Maximum = upper256Limit;
                }
                else
                {
                    nudYAxisMaximum.Maximum = upper512Limit;
                    nudYAxisMaximum.Value   = 50000M;
                    nudYAxisMaximum.Minimum = 5000M;

                    nudYAxisMinimum.Maximum = 55000M;
                    nudYAxisMinimum.Value   = 5000M;
                    nudYAxisMinimum.Minimum = lowerLimit;
                }
                // The handlers above pinned the axis; the chosen mode (auto or fixed) applies again.
                RbYAxis_CheckedChanged(rbYAxisAuto, EventArgs.Empty);
                // The debug-name dictionary and its list rows are only rebuilt when the kind
                // changes, for example when going from an "old" device to a "new" one.
                string dictVersion = mBelsatorRelease.CheckRelease(3,1,514) ? "new" : "old";
                if(currentDebugValueNamesVersion != dictVersion)
                {
                    currentDebugValueNamesVersion = dictVersion;
                    currentDebugValueNames = provider.GetDictionary(currentDebugValueNamesVersion);
                    UpdateListViewValues();
                }

                // The parameters must be read first: they activate channel 1, fill
                // restoreChannelSetup and enable the read and log groups before the first spectrum
                // is fetched.
                await ReadDeviceParameterAsync();
                // The log file is tied to serial number and channel, so it is rebuilt on every device
                // or channel change, once the channel is active.
                mSpectrumLogFile = new SpecFile(mTarget.SerialNumber, mTarget.ActualChannel, settings);
                FormSpecData data = mSpectrumReader.ReadSpectrum(mTarget.ActualChannel, 1, DebugValue);
                ReportSpec(data);
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.ChangeDeviceError, error);
            }
        }

        private void UpdateListViewValues()
        {
            for(int i = 0; i < 16; i++)
            {
                // Indexes that are missing or hold null names are shown blank instead of throwing.
                if(currentDebugValueNames.TryGetValue(i, out string text))
                    listView1.Items[i].SubItems[0].Text = text ?? string.Empty;
                else
                    listView1.Items[i].SubItems[0].Text = string.Empty;
            }
        }

        private void CbLogSpec_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLogSpec.Checked)
                cbLogSpec.Image = Resources.recing_small;
            else
                cbLogSpec.Image = Resources.rec_small;
        }

        /// <summary>
        /// Resets the UI to its no-device state while mTarget still points at the device being
        /// left. Any property setters called here therefore talk to that device.
        /// </summary>
        private void ClearDeviceParameter()
        {
            tbSerialNum.Text    = "";
            tbFWRelease.Text    = "";
            tbFWLibRel.Text     = "";
            tbIntTime.Text      = null;
            tbCCDName.Text      = "";
            tbCCDPixel.Text     = "";

            // Manual integration time is left on the device unless the user agrees to switch auto
            // integration back on. Setting AutoIt writes to the device through WriteAutoIt.
            if (AutoIt == CheckState.Unchecked)
            {
                DialogResult result = MessageCheckBox.ShowQuestion(Resources.AITQuestion,
                                                                   Resources.AITCaption, MessageBoxButtons.YesNo,
                                                                   MessageCheckBoxIcon.Warning);
                if (result == DialogResult.Yes)
                    AutoIt = CheckState.Checked;
                else
                    btnIntTime.Enabled = false;
            }
            cbIntgrTimeEnable.Enabled = false;

            // Turns off the device debug flag, but only if it was on, because the DebugMode setter
            // ignores an unchanged value.
            DebugMode                 = false;
            cbDebugMode.Enabled       = false;

            chartSpectrum.DataSource = null;
            for (int i = 0; i < 16; i++)
                listView1.Items[i].SubItems[1].Text = Resources.EmptyDebugValue;

            // Both groups stay disabled until ReadDeviceParameterAsync re-enables them after a
            // successful parameter read.
            grpSpectrumRead.Enabled = false;
            grpSpectrumLog.Enabled  = false;

            TempLabel.Text     = Resources.EmptyString;
            EdgeLabel.Text     = Resources.EmptyDebugValue;
            SignalLabel.Text = Resources.EmptyDebugValue;
        }

        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            cts?.Cancel();

            // Null when no device was ever selected, so there is nothing to reset or restore.
            if (mTarget is null)
                return;

            ClearDeviceParameter();
            if (restoreChannelSetup != null) mTarget.RestoreChannelSetup(restoreChannelSetup);
            else mTarget.ActivateAllChannels();
        }

        // ReSharper disable once TooManyDeclarations

        private void FormSpektrumList_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged pushes every control change into the property setters at once, so
            // clicking cbIntgrTimeEnable or cbDebugMode writes to the device immediately.
            cbIntgrTimeEnable.DataBindings.Add("CheckState", this, "AutoIt", false, DataSourceUpdateMode.OnPropertyChanged);
            cbDebugMode.DataBindings.Add("Checked", this, "DebugMode", false, DataSourceUpdateMode.OnPropertyChanged);
            
            cbDebugValues.DataBindings.Add("Checked", this, "DebugValue", false, DataSourceUpdateMode.OnPropertyChanged);
            
            nudCycleRead.DataBindings.Add("Value", this, "TickTime", false, DataSourceUpdateMode.OnPropertyChanged);

            cbLogSpec.DataBindings.Add("Checked", this, "LogSpec", false, DataSourceUpdateMode.OnPropertyChanged);
            tbSpecDir.DataBindings.Add("Text", settings, "CustomDataPath", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Activates the chosen channel and refreshes the integration time and log file for it.
        /// </summary>
        private async void NudChannel_ValueChanged(object sender, EventArgs e)
        {
            string  intTimeResult = null;
            decimal? channelResult = null;

            try
            {
                Application.UseWaitCursor = true;
                // DoEvents lets the wait cursor appear before the await.
                Application.DoEvents();

                IComResult result = await mTarget.TryActivateOneChannelAsync((int)nudChannel.Value.Value);
                if (result.IsSuccess)
                {
                    channelResult = mTarget.ActualChannel;
                }
                else
                {
                    // 9999 is the ErrorValue configured for nudChannel in the designer. The
                    // finally still runs after this return and puts it into the control.
                    channelResult = BelsatorErrorValues.IntError;
                    Logger.ShowError(result);
                    return;
                }

                var r = mBelsatorCom.GetIntegrationTimes(out var result2);

                if (r == RspState.Ok)
                {
                    intTimeResult = numOpt.FormatString(result2[mTarget.ActualChannel - 1]);
                }
                else
                {
                    intTimeResult = string.Empty;
                    Logger.WriteWarning(CommunicationErrorDict.ReadIntTimes(mTarget.SerialNumber));
                }

                mSpectrumLogFile = new SpecFile(mTarget.SerialNumber, mTarget.ActualChannel, settings);
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.UnknownError, error);
                intTimeResult   = string.Empty;
                channelResult = BelsatorErrorValues.IntError;
            }
            finally
            {
                // Always runs, so the box ends up showing either the channel the device reports or
                // the error value.
                nudChannel.Value = channelResult;
                tbIntTime.Text = intTimeResult;

                Application.UseWaitCursor = false;
                Application.DoEvents();
            }
        }

        private async Task ReadDeviceParameterAsync()
        {
            try
            {
                Logger.WriteMessage(DeviceDict.ReadDeviceParameter(mTarget.SerialNumber));

                // The current channel mask is saved before activating channel 1 changes it, so it
                // can be restored later.
                if (mBelsatorCom.GetActiveChannel(out BitArray result) == RspState.Ok)
                    restoreChannelSetup = result;
                else
                    restoreChannelSetup = null;

                IComResult resultActive = await mTarget.TryActivateOneChannelAsync(1);
                if (resultActive.IsSuccess)
                {
                    nudChannel.Value = mTarget.ActualChannel;
                }
                else
                {
                    nudChannel.Value = BelsatorErrorValues.IntError;
                    Logger.ShowError(resultActive);
                }
                nudChannel.Enabled = true;


                if (mBelsatorCom.GetIntegrationTimes(out List<ushort> result2) == RspState.Ok)
                {
                    tbIntTime.Text = numOpt.FormatString(result2[mTarget.ActualChannel - 1]);
                }
                else
                {
                    tbIntTime.Text = string.Empty;
                }


                // Assigning AutoIt runs WriteAutoIt, which writes the state back to the device
                // only when it differs from the stored one. Indeterminate writes nothing and only
                // enables the manual controls.
                if (mBelsatorCom.GetAutoIntegration(out bool checkOption) == RspState.Ok)
                {
                    if (checkOption)
                        AutoIt = CheckState.Checked;
                    else
                        AutoIt = CheckState.Unchecked;
                }
                else
                {
                    AutoIt = CheckState.Indeterminate;
                }

                cbIntgrTimeEnable.Enabled = true;

                // Only bit 0 of the returned mask drives DebugMode.
                if (((IBelsatorComSpecExtension)mBelsatorCom).GetDebugFlag(out BitArray debug) == RspState.Ok)
                {
                    if (debug[0])
                        DebugMode = true;
                    else
                        DebugMode = false;
                }
                else
                {
                    DebugMode = false;
                }
                cbDebugMode.Enabled = true;

                // These groups are enabled only at the end, so an exception anywhere above leaves
                // them disabled.
                grpSpectrumRead.Enabled = true;
                grpSpectrumLog.Enabled  = true;
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.ReadDeviceParameterError, error);
            }
        }

        // ReSharper disable once TooManyDeclarations

        private async Task ReadSpec(IProgress<FormSpecData> progress)
        {
            // Runs on a pool thread through Task.Run, reading DebugValue and TickTime fresh on
            // each pass. Cancellation normally ends the loop through the exception thrown by
            // Task.Delay, not through this condition.
            while (!cts.IsCancellationRequested)
            {
                FormSpecData data = await mSpectrumReader.ReadSpectrumAsync(mTarget.ActualChannel, 1, DebugValue);
                progress.Report(data);
                await Task.Delay(TickTime, cts.Token);
            }
        }

        /// <summary>
        /// Shows one read result. c stays 0 unless the debug table supplies a SetIntTime value, and
        /// that value is passed to the spectrum log.
        /// </summary>
        private void ReportSpec(FormSpecData src)
        {
            ushort c = 0;

            if (src.Spectrum != null)
            {
                // X and Y are bound by member name, so the Spectrum items must expose X and Y
                // properties.
                chartSpectrum.DataSource         = src.Spectrum;
                chartSpectrum.Series[0].XValueMember = "X";
                chartSpectrum.Series[0].YValueMembers = "Y";
                chartSpectrum.DataBind();
            }

            if (src.Point != null)
            {
                SignalLabel.Text     = $"{src.Point.Signal:D}%";
                EdgeLabel.Text = ((CalibPoint)src.Point).Edge.ToString();
                // Temp is in tenths of a degree; for example, 253 becomes "25.3°C".
                TempLabel.Text     = $"{((CalibPoint)src.Point).Temp / 10.0:F1}" + "°C";
            }

            if (DebugValue && src.DebugValues != null)
            {
                // The row index of SetIntTime in the current debug-name table; that row also
                // updates tbIntTime.
                int setIntTime = provider.GetIndex("SetIntTime");
                for (int i = 0; i < 16; i++)
                {
                    // A per-row try means a null entry, whose ToString throws, or a list shorter
                    // than 16 only marks that row with "---" and does not abort the others.
                    try
                    {
                        listView1.Items[i].SubItems[1].Text = src.DebugValues[i].ToString();

                        if (i == setIntTime)
                        {
                            if (src.DebugValues[i] != null)
                            {
                                c          = (ushort)src.DebugValues[i];
                                tbIntTime.Text = numOpt.FormatString(c);
                            }
                        }
                    }
                    catch
                    {
                        listView1.Items[i].SubItems[1].Text = "---";
                    }
                }
            }

            // When a log write fails, LogSpec is cleared, which unchecks cbLogSpec through the
            // binding. The throw then lets the caller show the error.
            if (logSpec && !mSpectrumLogFile.WriteSpec((CalibPoint)src.Point, src.Spectrum, c))
            {
                LogSpec = false;
                throw new IOException(Resources.WriteSpectrumError);
            }
        }

        private bool SetDebugValueTable(bool value)
        {
            // Switching the table off blanks all values and greys the text; the requested value is
            // always accepted.
            if (value == false)
            {
                for (int i = 0; i < 16; i++)
                    listView1.Items[i].SubItems[1].Text = Resources.EmptyDebugValue;
                listView1.ForeColor = BelsatorColors.DisabledForeColor;
            }
            else
            {
                listView1.ForeColor = BelsatorColors.FontForeColor;
            }

            return value;
        }

        /// <summary>
        /// Returns the state to store. Unchecked means manual time, so the time controls are
        /// enabled; Checked lets the device choose, so they are disabled. Indeterminate is returned
        /// when the device rejects the write. An incoming Indeterminate sends nothing to the device
        /// and leaves the manual controls enabled.
        /// </summary>
        private CheckState WriteAutoIt(CheckState value)
        {
            if (value == CheckState.Unchecked)
            {
                if (mBelsatorCom.SetAutoIntegration(false) == RspState.Specification)
                {
                    tbIntTime.Enabled  = true;
                    btnIntTime.Enabled = true;
                    return value;
                }
                else
                {
                    return CheckState.Indeterminate;
                }
            }
            else if (value == CheckState.Checked)
            {
                if (mBelsatorCom.SetAutoIntegration(true) == RspState.Specification)
                {
                    tbIntTime.Enabled  = false;
                    btnIntTime.Enabled = false;
                    return value;
                }
                else
                {
                    return CheckState.Indeterminate;
                }
            }

            tbIntTime.Enabled  = true;
            btnIntTime.Enabled = true;

            return CheckState.Indeterminate;
        }

        private bool WriteDebugMode(bool value)
        {
            Logger.WriteMessage(DeviceDict.WriteDebugMode(mTarget.SerialNumber, value));
            // The flag goes over as a one-bit mask, matching the bit 0 read in
            // ReadDeviceParameterAsync.
            if (((IBelsatorComSpecExtension)mBelsatorCom).SetDebugFlag(new BitArray(1, value)) == RspState.Specification)
                return value;
            return !value;
        }

        private void BtnFileSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (var saveDialog = new SaveFileDialog())
                {
                    saveDialog.Title = Resources.ImageSpeichernCaption;
                    
                    saveDialog.InitialDirectory = settings.CustomDataPath;
                    saveDialog.Filter            = @"PNG files (*.png)|*.png|All files (*.*)|*.*";
                    saveDialog.FilterIndex       = 1;
                    saveDialog.DefaultExt        = "png";
                    saveDialog.FileName          = mTarget.ToFileString();

                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {

                        Logger.WriteMessage(DeviceDict.WriteSpecImage(mTarget.SerialNumber));
                        // The chart is saved to the chosen path first and then reloaded, so it can
                        // be stacked under a snapshot of panel5 and the result saved over the same
                        // file.
                        chartSpectrum.SaveImage(saveDialog.FileName, ChartImageFormat.Png);
                        using Image img1 = Image.FromFile(saveDialog.FileName);

                        // panel5 holds the signal, edge and temperature labels. The canvas is as
                        // wide as the chart image, so any wider part of the panel is cut off.
                        using Bitmap parameterView = new Bitmap(panel5.Width, panel5.Height);
                        panel5.DrawToBitmap(parameterView, new Rectangle(0, 0, parameterView.Width, parameterView.Height));
                        // Mono draws a control without its children, so each child is drawn in its place.
                        foreach (Control child in panel5.Controls) child.DrawToBitmap(parameterView, child.Bounds);

                        Size canvasSize = new Size(img1.Width, img1.Height + parameterView.Height);
                        using Bitmap bmp = new Bitmap(canvasSize.Width, canvasSize.Height);
                        using (Graphics canvas = Graphics.FromImage(bmp))
                        {
                            canvas.DrawImage(parameterView, 0, 0, parameterView.Width, parameterView.Height);
                            canvas.DrawImage(img1, 0, parameterView.Height, img1.Width, img1.Height);

                            // Image.FromFile keeps the file locked until the image is disposed, so
                            // img1 must be disposed before bmp.Save overwrites that path. A new
                            // Bitmap saved by file name alone is written as PNG.
                            img1.Dispose();
                            parameterView.Dispose();

                            bmp.Save(saveDialog.FileName);
                        }
                        settings.CustomDataPath = Path.GetDirectoryName(saveDialog.FileName);
                        MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin,
                                                      Resources.ExcelSpeichernCaption);
                    }
                }
            }
            catch (Exception error)
            {
                Logger.ShowError(Resources.DateiSpeichernFehler, error);
            }
        }

        /// <summary>
        /// Keeps the minimum at least one below the maximum. Setting the maximum to 500 while the
        /// minimum is 500, for example, moves the minimum to 499, whose own handler then updates
        /// the axis minimum.
        /// </summary>
        private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Check for properties otherwise chart will be buggy.
            if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value) nudYAxisMinimum.Value = nudYAxisMaximum.Value - decimal.One;
            chartSpectrum.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
        }

        /// <summary>
        /// The mirror rule: setting the minimum to 3000 while the maximum is 2500 raises the
        /// maximum to 3001.
        /// </summary>
        private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            // Check for properties otherwise chart will be buggy.
            if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value) nudYAxisMaximum.Value = nudYAxisMinimum.Value + decimal.One;
            chartSpectrum.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
        }

        /// <summary>
        /// Both radio buttons raise this event, but only rbYAxisAuto is checked, so a single switch
        /// is handled the same way from either button.
        /// </summary>
        private void RbYAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (rbYAxisAuto.Checked)
            {
                chartSpectrum.ChartAreas[0].AxisY.Minimum = double.NaN;
                chartSpectrum.ChartAreas[0].AxisY.Maximum = double.NaN;

                nudYAxisMaximum.Enabled = false;
                nudYAxisMinimum.Enabled = false;
            }
            else
            {
                // Fixed mode starts from the current axis limits rounded outward, for example
                // 512.4 and 2487.2 become 512 and 2488, kept inside the inputs' ranges. Limits
                // still NaN (the chart has not scaled yet) leave the inputs as they are.
                double axisMin = chartSpectrum.ChartAreas[0].AxisY.Minimum;
                double axisMax = chartSpectrum.ChartAreas[0].AxisY.Maximum;
                if (!double.IsNaN(axisMin) && !double.IsNaN(axisMax))
                {
                    nudYAxisMinimum.Value = Math.Min(nudYAxisMinimum.Maximum, Math.Max(nudYAxisMinimum.Minimum, Math.Floor((decimal)axisMin)));
                    nudYAxisMaximum.Value = Math.Min(nudYAxisMaximum.Maximum, Math.Max(nudYAxisMaximum.Minimum, Math.Ceiling((decimal)axisMax)));
                }
                // Inputs that kept their values raise no ValueChanged, so the axis is set here.
                chartSpectrum.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
                chartSpectrum.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;

                nudYAxisMaximum.Enabled = true;
                nudYAxisMinimum.Enabled = true;
            }
        }
    }
}
