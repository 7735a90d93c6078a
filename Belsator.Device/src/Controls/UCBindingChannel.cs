/*
 * Drives one channel's panel of a multi-channel device over IBelsatorCom. The live reading and
 * on/off state reach the screen through async bindings to the IChannel, and TempConv_Format turns
 * raw values into display text. Each Get button reads one parameter for this channel through a
 * Read* method. Each Set button sends the control's value through a Write* method and then shows
 * what was sent. When Synchronized is set, the write goes out with channel parameter 0 instead,
 * and the static SyncNeeded event then tells other panels which parameter to refresh through
 * InvalidateChannel. Every device call reports failure by throwing CommunicationException, and the
 * Try* helpers catch it, show it and put 9999 into the affected controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Belsator.Controls;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Controls
{
    /// <summary>
    /// Panel for a single channel: the device parameters are never cached here, so every Get or Set
    /// is a live call to the device.
    /// </summary>
    public class UCBindingChannel : UserControl
    {
        #region PRIVATE CONSTRUCTORS/FIELDS/DESTRUCTORS

        /// <summary>
        /// Binding source for the reading text and for the toggle's Active state; the toggle
        /// handler also updates Active after a successful write.
        /// </summary>
        private readonly IChannel channel;
        /// <summary>
        /// One-based channel number: it is the parameter passed to every device call, and minus one
        /// it indexes the active-channel bits and the integration-time list.
        /// </summary>
        private readonly int channelNumber;
        /// <summary>
        /// Culture used only to format the live reading, so decimal separators follow the language
        /// settings.
        /// </summary>
        private readonly CultureInfo currentCulture;
        private readonly IBelsatorCom belsatorCom;
        private readonly IHardwareConfiguration hardware;
        /// <summary>
        /// Formats integration times for tbIntTime.
        /// </summary>
        private readonly NumericOptions numOpt;
        private IContainer components;
        private Panel panel1;
        private GroupBox grTemp;
        private TextBox tbIntTime;
        private TextBox tbTemperature;
        private GroupBox grpTempOffs;
        private Button btnTempOffSet;
        private Button btnTempOffGet;
        private ReactNumericUpDown nudTempOffs;
        private GroupBox grpTempAvg;
        private Button btnTempAvgCntSet;
        private Button btnTempAvgCntGet;
        private ReactNumericUpDown nudTempAvgCnt;
        private Label lblChannelNum;
        private ToggleSwitch tsChannelEnable;
        private GroupBox grpAnalog;
        private ReactNumericUpDown nudAnalogTempMax;
        private ReactNumericUpDown nudAnalogTempMin;
        private Label lblAnalogMin;
        private Button btnAnalgGet;
        private Button btnAnalgSet;
        private Label lblAnalogMax;
        private Label label1;
        private Label label2;
        private GroupBox grpRelay;
        private Label lblInvert;
        private Label lblLowTemp;
        private Label lblHighTemp;
        private Button btnRelayConfGet;
        private Button btnRelayConfSet;
        private CheckBox cbRelayInvert;
        private CheckBox cbRelayLow;
        private ReactNumericUpDown nudRelayTempMax;
        private ReactNumericUpDown nudRelayTempMin;
        private Label lblRelayMin;
        private Button btnRelayGet;
        private Button btnRelaySet;
        private Label lblRelayMax;
        private Label label3;
        private Label label4;
        private CheckBox cbRelayHigh;

        /// <summary>
        /// Held by BtnChannelEnable_Click for its whole read-modify-write of the active mask; if
        /// the lock cannot be taken at once, the click is dropped rather than queued.
        /// </summary>
        private readonly object _locker = new object();

        #endregion

        #region Public Constructors

        /// <summary>
        /// The channel number is copied once here, so later changes to channel.Number do not reach
        /// this panel. The analog and relay groups are only ever made visible, never hidden, so
        /// when the hardware lacks them they keep the visibility set by the designer resources.
        /// </summary>
        public UCBindingChannel(IChannel channel, IBelsatorCom belsatorCom, IHardwareConfiguration hardware, NumericOptions numOpt,
            ILanguageSettings settings)
        {
            InitializeComponent();

            currentCulture = new CultureInfo(settings.CultureInfo);

            this.channel = channel;
            this.belsatorCom = belsatorCom;
            this.hardware = hardware;
            this.numOpt = numOpt;
            channelNumber = channel.Number;

            lblChannelNum.Text = channel.Name;
            grTemp.Text = channel.ReadType.ToString();

            if (this.hardware.Analog != AnalogType.Disabled)
                grpAnalog.Visible = true;

            if (hardware.Relay == RelayType.High || hardware.Relay == RelayType.Low
                || hardware.Relay == RelayType.HighAndLow)
                grpRelay.Visible = true;
        }

        #endregion Public Constructors

        #region Private Events

        /// <summary>
        /// Static, so it is shared by every panel; it is raised with a null sender and carries the
        /// complete active-channel mask read back from the device, not just this channel's bit.
        /// </summary>
        public static event EventHandler<BitArray> ChannelsChanged;

        /// <summary>
        /// Static and raised with a null sender after a synchronized write; the flag names the one
        /// parameter just written.
        /// </summary>
        public static event EventHandler<ReadChannelFlag> SyncNeeded;

        /// <summary>
        /// Define if channel parameters should apply for other channels
        /// </summary>
        public bool Synchronized { get; set; }

        /// <summary>
        /// Refreshes every parameter named in the combined option flags by reading it from the
        /// device, in the fixed order shown. Analog and relay reads are skipped when the hardware
        /// lacks them, even if the flag is set. Failures inside the numeric and config helpers are
        /// handled there; the outer catch mainly covers the integration-time lookup.
        /// </summary>
        public void InvalidateChannel(ReadChannelFlag option, List<ushort> intTimes = null)
        {
            try
            {
                // intTimes must be non-null and hold at least channelNumber entries when IntTime
                // is set; for channel 3 the value is intTimes[2], and 120 shows as the formatted
                // number followed by " ms".
                if (option.HasFlag(ReadChannelFlag.IntTime))
                    tbIntTime.Text = numOpt.FormatString(intTimes[channelNumber - 1]) + " ms";

                if (option.HasFlag(ReadChannelFlag.TempOffset))
                    TryUpdateNumericControl(nudTempOffs, ReadOffset);

                if (option.HasFlag(ReadChannelFlag.TempAvgCnt))
                    TryUpdateNumericControl(nudTempAvgCnt, ReadTempAveraging);

                if (option.HasFlag(ReadChannelFlag.AnalogOut) && hardware.Analog != AnalogType.Disabled)
                    TryUpdateLimitNumericControl(nudAnalogTempMin, nudAnalogTempMax, ReadAnalog);

                if (option.HasFlag(ReadChannelFlag.RelayOut) && (hardware.Relay == RelayType.High || hardware.Relay == RelayType.Low ||
                    hardware.Relay == RelayType.HighAndLow))
                    TryUpdateLimitNumericControl(nudRelayTempMin, nudRelayTempMax, ReadRelay);

                if (option.HasFlag(ReadChannelFlag.RelayConfig) && (hardware.Relay == RelayType.High || hardware.Relay == RelayType.Low ||
                    hardware.Relay == RelayType.HighAndLow))
                    TryUpdateConfig(ReadRelayConf);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Unwraps the event args and raises the static event with only the mask as its payload.
        /// </summary>
        protected virtual void OnChannelsChanged(Belsator.Utilities.EventArgs<BitArray> e)
        {
            ChannelsChanged?.Invoke(null, e.Value);
        }

        private void BtnAnalgGet_Click(object sender, EventArgs e)
        {
            TryUpdateLimitNumericControl(nudAnalogTempMin, nudAnalogTempMax, ReadAnalog);
        }

        /// <summary>
        /// Synchronized path: writes once with parameter 0 and discards the returned limits, so
        /// this panel's controls are not refreshed from the reply. It then waits and raises
        /// SyncNeeded. Otherwise it writes this channel only and shows the limits that were sent.
        /// </summary>
        private void BtnAnalgSet_Click(object sender, EventArgs e)
        {
            if (Synchronized)
            {
                TryUpdateAllLimitNumericControl(WriteAnalog);
                // Blocks the UI thread for 500 ms, so any read-back triggered by SyncNeeded starts
                // only after this pause.
                System.Threading.Thread.Sleep(500);
                SyncNeeded?.Invoke(null, ReadChannelFlag.AnalogOut);
            }
            else
                TryUpdateLimitNumericControl(nudAnalogTempMin, nudAnalogTempMax, WriteAnalog);
        }

        /// <summary>
        /// Enable or disable channel and change state on khat board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnChannelEnable_Click(object sender, EventArgs e)
        {
            // Read-modify-write of the device's active-channel mask: it reads the whole mask,
            // flips this channel's bit and writes the whole mask back. For example, with channel 2
            // and a mask of 1,1,0 the write is 1,0,0. Reads succeed only on RspState.Response and
            // writes only on RspState.Value, the same rule every device call in this class
            // follows.
            RspState response;
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_locker, ref lockTaken);

                if (!lockTaken) return;

                response = belsatorCom.GetActiveChannel(out BitArray active);

                if (response == RspState.Response)
                {
                    // Only this channel's bit changes; the other bits are written back exactly as
                    // read, so a change made elsewhere between the read and the write would be
                    // overwritten.
                    active[channelNumber - 1] = !active[channelNumber - 1];

                    Logger.WriteMessage(DeviceDict.SetChannelSetup(channel.SerialNum, active));

                    response = belsatorCom.SetActiveChannel(active);

                    if (response == RspState.Value)
                    {
                        // Set only after the device accepted the new mask; through the binding
                        // this also moves the toggle switch.
                        channel.Active = active[channelNumber - 1];

                        OnChannelsChanged(new Belsator.Utilities.EventArgs<BitArray>(active));
                    }
                    else
                        throw new CommunicationException(ErrorDict.WriteActivChannel, response);
                }
                else
                    throw new CommunicationException(ErrorDict.ReadActivChannel, response);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
            finally
            {
                // Releases only when TryEnter succeeded, so a dropped click never exits a lock it
                // does not own.
                if (lockTaken) Monitor.Exit(_locker);
            }
        }

        private void BtnRelayConfGet_Click(object sender, EventArgs e)
        {
            TryUpdateConfig(ReadRelayConf);
        }

        /// <summary>
        /// Same synchronized pattern as the analog Set: a write with parameter 0, a 500 ms pause,
        /// then SyncNeeded with RelayConfig.
        /// </summary>
        private void BtnRelayConfSet_Click(object sender, EventArgs e)
        {
            if (Synchronized)
            {
                TryUpdateAllConfig(WriteRelayConf);
                System.Threading.Thread.Sleep(500);
                SyncNeeded?.Invoke(null, ReadChannelFlag.RelayConfig);
            }
            else
                TryUpdateConfig(WriteRelayConf);
        }

        private void BtnRelayGet_Click(object sender, EventArgs e)
        {
            TryUpdateLimitNumericControl(nudRelayTempMin, nudRelayTempMax, ReadRelay);
        }

        private void BtnRelaySet_Click(object sender, EventArgs e)
        {
            if (Synchronized)
            {
                TryUpdateAllLimitNumericControl(WriteRelay);
                System.Threading.Thread.Sleep(500);
                SyncNeeded?.Invoke(null, ReadChannelFlag.RelayOut);
            }
            else
                TryUpdateLimitNumericControl(nudRelayTempMin, nudRelayTempMax, WriteRelay);
        }

        private void BtnTempAvgCntGet_Click(object sender, EventArgs e)
        {
            TryUpdateNumericControl(nudTempAvgCnt, ReadTempAveraging);
        }

        private void BtnTempAvgCntSet_Click(object sender, EventArgs e)
        {
            if (Synchronized)
            {
                TryUpdateAllNumericControls(WriteTempAveraging);
                System.Threading.Thread.Sleep(500);
                SyncNeeded?.Invoke(null, ReadChannelFlag.TempAvgCnt);
            }
            else
                TryUpdateNumericControl(nudTempAvgCnt, WriteTempAveraging);
        }

        private void BtnTempOffGet_Click(object sender, EventArgs e)
        {
            TryUpdateNumericControl(nudTempOffs, ReadOffset);
        }

        private void BtnTempOffSet_Click(object sender, EventArgs e)
        {
            if (Synchronized)
            {
                TryUpdateAllNumericControls(WriteOffset);
                System.Threading.Thread.Sleep(500);
                SyncNeeded?.Invoke(null, ReadChannelFlag.TempOffset);
            }
            else
                TryUpdateNumericControl(nudTempOffs, WriteOffset);
        }

        /// <summary>
        /// Shared by the three relay check boxes; it swaps their background image to match the
        /// checked state, and it runs for programmatic changes made by TryUpdateConfig too.
        /// </summary>
        private void CbRelayConf_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;

            if (cb.Checked)
                cb.BackgroundImage = Device.Properties.Resources.box_checked_medium;
            else
                cb.BackgroundImage = Device.Properties.Resources.box_medium;
        }

        /// <summary>
        /// Finds the largest bold size, trying 1 to 100 points, whose measured text fits the
        /// label's display area minus 5 px. The first size that overflows stops the search and the
        /// size before it wins: if 15 pt overflows, 14 pt is used. If nothing up to 100 overflows,
        /// the starting value of 18 is kept. Empty text leaves the font unchanged.
        /// </summary>
        private void ChannelNameLabelFont()
        {
            string txt = lblChannelNum.Text;
            if (txt.Length > 0)
            {
                int bestSize = 18;
                int width = lblChannelNum.DisplayRectangle.Width - 5;
                int height = lblChannelNum.DisplayRectangle.Height - 5;

                using (Graphics g = lblChannelNum.CreateGraphics())
                {
                    for (int i = 1; i <= 100; i++)
                    {
                        using (Font newFont = new Font(lblChannelNum.Font.FontFamily, i, FontStyle.Bold))
                        {
                            SizeF size = g.MeasureString(txt, newFont);

                            if (size.Width > width || size.Height > height)
                            {
                                bestSize = i - 1;
                                break;
                            }
                        }
                    }
                }

                lblChannelNum.Font = new Font(lblChannelNum.Font.FontFamily, bestSize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Returns the device limits unchanged; any response other than Response becomes a
        /// CommunicationException carrying that response.
        /// </summary>
        private ILimits<short> ReadAnalog(int channelParam)
        {
            ILimits<short> value;

            var response = belsatorCom.GetAnalogOut(channelParam, out value);

            if (response != RspState.Response)
                throw new CommunicationException(ErrorDict.ReadAnalogTemps, response);

            return value;
        }

        /// <summary>
        /// The device holds the offset in tenths of a degree, so a raw -25 is returned as -2.5.
        /// </summary>
        private decimal ReadOffset(int channelParam)
        {
            RspState response;
            short value;

            response = belsatorCom.GetOffset(channelParam, out value);

            if (response != RspState.Response)
                throw new CommunicationException(Device.Properties.Resources.ReadOffTempError, response);

            return Convert.ToDecimal(value / 10d);
        }

        private ILimits<short> ReadRelay(int channelParam)
        {
            ILimits<short> value;

            var response = belsatorCom.GetRelayOut(channelParam, out value);

            if (response != RspState.Response)
                throw new CommunicationException(ErrorDict.ReadRelayTemps, response);

            return value;
        }

        /// <summary>
        /// The bits are read by position: 0 is high, 1 is low and 2 is invert. WriteRelayConf
        /// builds its array in the same order.
        /// </summary>
        private BitArray ReadRelayConf(int channelParam)
        {
            BitArray value;

            var response = belsatorCom.GetRelayConfig(channelParam, out value);

            if (response != RspState.Response)
                throw new CommunicationException(ErrorDict.ReadRelayConf, response);

            return value;
        }

        /// <summary>
        /// The averaging count comes back as a byte and is widened to decimal for the numeric
        /// control.
        /// </summary>
        private decimal ReadTempAveraging(int channelParam)
        {
            RspState response;
            byte value;

            response = belsatorCom.GetTempAveraging(channelParam, out value);

            if (response != RspState.Response)
                throw new CommunicationException(Device.Properties.Resources.ReadTempAvgError, response);

            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Format handler for the reading binding. An inactive channel shows "OFF" whatever its
        /// value, and a null value shows the EmptyString resource. Text that does not parse as a
        /// short is left as it is. Digital and percentage readings treat 0 as the error marker. All
        /// other types treat 9999 as the error marker and divide by ten, so a raw 253 shows as
        /// 25.3°C using the current culture's decimal separator.
        /// </summary>
        private void TempConv_Format(object sender, ConvertEventArgs e)
        {
            if (channel.Active)
            {
                if (e.Value != null)
                {
                    short value;

                    if (short.TryParse(e.Value.ToString(), out value))
                    {
                        switch (channel.ReadType)
                        {
                            case ReadType.Digital:
                                if (value != 0)
                                    e.Value = string.Format(currentCulture, "{0:D}", value);
                                else
                                    e.Value = "ERROR";
                                break;

                            case ReadType.Parcentages:
                                if (value != 0)
                                    e.Value = string.Format(currentCulture, "{0:D}%", value);
                                else
                                    e.Value = "ERROR";
                                break;

                            default:
                                if (value != BelsatorErrorValues.IntError)
                                    e.Value = string.Format(currentCulture, "{0:F1}\u00B0C", value / 10d);
                                else
                                    e.Value = "ERROR";
                                break;
                        }
                    }
                }
                else
                    e.Value = Device.Properties.Resources.EmptyString;
            }
            else
                e.Value = "OFF";
        }

        /// <summary>
        /// Runs the write with parameter 0 and throws the result away, so no control is touched;
        /// errors are only shown.
        /// </summary>
        private void TryUpdateAllConfig(Func<int, BitArray> action)
        {
            try
            {
                action(0);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Like TryUpdateAllConfig but for limit writes; the returned limits are discarded.
        /// </summary>
        private void TryUpdateAllLimitNumericControl(Func<int, ILimits<short>> action)
        {
            try
            {
                action(0);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Like TryUpdateAllConfig but for single-value writes; the returned value is discarded.
        /// </summary>
        private void TryUpdateAllNumericControls(Func<int, decimal> action)
        {
            try
            {
                action(0);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Calls the read or write for this channel and mirrors the three bits into the check
        /// boxes. Any failure leaves config null, so all three boxes end up unchecked instead of
        /// keeping stale state. The result needs at least three bits.
        /// </summary>
        private void TryUpdateConfig(Func<int, BitArray> action)
        {
            BitArray config = null;
            try
            {
                config = action(channelNumber);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
            }
            finally
            {
                if (config == null)
                {
                    cbRelayHigh.Checked = false;
                    cbRelayLow.Checked = false;
                    cbRelayInvert.Checked = false;
                }
                else
                {
                    cbRelayHigh.Checked = config[0];
                    cbRelayLow.Checked = config[1];
                    cbRelayInvert.Checked = config[2];
                }
            }
        }

        /// <summary>
        /// Calls the read or write for this channel and puts the resulting Min and Max into the two
        /// controls. On any exception both controls get 9999, the ErrorValue the designer gives
        /// these controls. They are set to null only when the action itself returns null.
        /// </summary>
        private void TryUpdateLimitNumericControl(ReactNumericUpDown minimum, ReactNumericUpDown maximum,
            Func<int, ILimits<short>> action)
        {
            ILimits<short> limits = null;

            try
            {
                limits = action(channelNumber);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
                limits = new Limits<short>(BelsatorErrorValues.ShortError, BelsatorErrorValues.ShortError);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
                limits = new Limits<short>(BelsatorErrorValues.ShortError, BelsatorErrorValues.ShortError);
            }
            finally
            {
                if (limits == null)
                {
                    minimum.Value = null;
                    maximum.Value = null;
                }
                else
                {
                    minimum.Value = limits.Min;
                    maximum.Value = limits.Max;
                }
            }
        }

        /// <summary>
        /// Single-value counterpart of the limit helper: a successful call shows the returned
        /// value, and any failure shows 9999, the controls' ErrorValue.
        /// </summary>
        private void TryUpdateNumericControl(ReactNumericUpDown control, Func<int, decimal> action)
        {
            decimal? value = null;

            try
            {
                value = action(channelNumber);
            }
            catch (CommunicationException cEx)
            {
                Logger.ShowError(cEx.Label, cEx);
                value = BelsatorErrorValues.IntError;
            }
            catch (Exception ex)
            {
                Logger.ShowError(Device.Properties.Resources.UnknownError, ex);
                value = BelsatorErrorValues.IntError;
            }
            finally
            {
                control.Value = value;
            }
        }

        /// <summary>
        /// The Format handler is attached before the binding is added, so the first value pushed
        /// into the text box is already formatted. The label font is sized here because the label's
        /// final size is only known once the control loads.
        /// </summary>
        private void UCBindingChannel_Load(object sender, EventArgs e)
        {
            var binding = AsyncBinding.GetBinding(tbTemperature, "Text", channel, "Value");

            //udpate textbox value to display according ot channel type
            binding.Format += new ConvertEventHandler(TempConv_Format);

            var enabledChannel = AsyncBinding.GetBinding(tsChannelEnable, "Checked", channel, "Active");

            tbTemperature.DataBindings.Add(binding);
            tsChannelEnable.DataBindings.Add(enabledChannel);
            ChannelNameLabelFont();
        }

        /// <summary>
        /// Builds the limits from both controls and logs them before sending. It returns what was
        /// sent, so the caller shows the values written rather than reading them back.
        /// </summary>
        private ILimits<short> WriteAnalog(int channelParam)
        {
            Limits<short> limits = new Limits<short>(Convert.ToInt16(nudAnalogTempMax.Value),
                Convert.ToInt16(nudAnalogTempMin.Value));

            Logger.WriteMessage(ChannelDict.WriteAnalogLimits(channel.SerialNum, channelParam,
                $"{limits.Min} - {limits.Max}"));

            RspState response = belsatorCom.SetAnalogOut(channelParam, limits);

            if (response != RspState.Value)
                throw new CommunicationException(ErrorDict.WriteAnalogTemps, response);

            return limits;
        }

        /// <summary>
        /// Scales to tenths for the device: 2.5 becomes 25, and with one decimal place the
        /// conversion is exact. The designer range of -200 to 300 gives -2000 to 3000, which fits a
        /// short.
        /// </summary>
        private decimal WriteOffset(int channelParam)
        {
            short offSet = Convert.ToInt16(nudTempOffs.Value * 10);
            RspState response;

            Logger.WriteMessage(ChannelDict.WriteTempOffset(channel.SerialNum, channelParam, (offSet / 10d).ToString("F1")));

            response = belsatorCom.SetTempOffset(channelParam, offSet);

            if (response != RspState.Value)
                throw new CommunicationException(Device.Properties.Resources.WriteOffTempError, response);

            return Convert.ToDecimal(offSet / 10d);  // offset value
        }

        /// <summary>
        /// Same flow as WriteAnalog, using the relay controls and SetRelayOut.
        /// </summary>
        private ILimits<short> WriteRelay(int channelParam)
        {
            Limits<short> limits = new Limits<short>(Convert.ToInt16(nudRelayTempMax.Value),
                Convert.ToInt16(nudRelayTempMin.Value));

            Logger.WriteMessage(ChannelDict.WriteRelayLimits(channel.SerialNum, channelParam,
                $"{limits.Min} - {limits.Max}"));

            RspState response = belsatorCom.SetRelayOut(channelParam, limits);

            if (response != RspState.Value)
                throw new CommunicationException(ErrorDict.WriteRelayTemps, response);

            return limits;
        }

        /// <summary>
        /// Bit order is high, low, invert, the same positions TryUpdateConfig reads.
        /// </summary>
        private BitArray WriteRelayConf(int channelParam)
        {
            BitArray config = new BitArray(new bool[3] { cbRelayHigh.Checked, cbRelayLow.Checked, cbRelayInvert.Checked });

            Logger.WriteMessage(ChannelDict.WriteRelayConf(channel.SerialNum, channelParam, config));

            var response = belsatorCom.SetRelayConfig(channelParam, config);

            if (response != RspState.Value)
                throw new CommunicationException(ErrorDict.WriteRelayConf, response);

            return config;
        }

        /// <summary>
        /// The designer range of 1 to 20 always fits in a byte.
        /// </summary>
        private decimal WriteTempAveraging(int channelParam)
        {
            byte averaging = Convert.ToByte(nudTempAvgCnt.Value);
            RspState response;

            Logger.WriteMessage(ChannelDict.WriteTempAvgCnt(channel.SerialNum, channelParam, averaging));

            response = belsatorCom.SetTempAveraging(channelParam, averaging);

            if (response != RspState.Value)
                throw new CommunicationException(Device.Properties.Resources.WriteTempAvgError, response);

            return Convert.ToDecimal(averaging);
        }

        #endregion Private Supportive Methods

        #region Protected Methods

        /// <summary>
        /// Standard designer dispose; components is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The analog and relay limits range from -200 to 300, the offset ranges
        /// from -200 to 300 in steps of 0.1, the averaging count ranges from 1 to 20, and every
        /// numeric control uses 9999 as its ErrorValue. The relay check boxes and the channel
        /// toggle are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCBindingChannel));
            this.panel1 = new Panel();
            this.grpRelay = new GroupBox();
            this.lblInvert = new Label();
            this.lblLowTemp = new Label();
            this.lblHighTemp = new Label();
            this.btnRelayConfGet = new Button();
            this.btnRelayConfSet = new Button();
            this.cbRelayInvert = new CheckBox();
            this.cbRelayLow = new CheckBox();
            this.nudRelayTempMax = new ReactNumericUpDown();
            this.nudRelayTempMin = new ReactNumericUpDown();
            this.lblRelayMin = new Label();
            this.btnRelayGet = new Button();
            this.btnRelaySet = new Button();
            this.lblRelayMax = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cbRelayHigh = new CheckBox();
            this.grpAnalog = new GroupBox();
            this.nudAnalogTempMax = new ReactNumericUpDown();
            this.nudAnalogTempMin = new ReactNumericUpDown();
            this.lblAnalogMin = new Label();
            this.btnAnalgGet = new Button();
            this.btnAnalgSet = new Button();
            this.lblAnalogMax = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.grpTempAvg = new GroupBox();
            this.btnTempAvgCntSet = new Button();
            this.btnTempAvgCntGet = new Button();
            this.nudTempAvgCnt = new ReactNumericUpDown();
            this.grpTempOffs = new GroupBox();
            this.btnTempOffSet = new Button();
            this.btnTempOffGet = new Button();
            this.nudTempOffs = new ReactNumericUpDown();
            this.grTemp = new GroupBox();
            this.tsChannelEnable = new ToggleSwitch();
            this.lblChannelNum = new Label();
            this.tbIntTime = new TextBox();
            this.tbTemperature = new TextBox();
            this.panel1.SuspendLayout();
            this.grpRelay.SuspendLayout();
            ((ISupportInitialize)(this.nudRelayTempMax)).BeginInit();
            ((ISupportInitialize)(this.nudRelayTempMin)).BeginInit();
            this.grpAnalog.SuspendLayout();
            ((ISupportInitialize)(this.nudAnalogTempMax)).BeginInit();
            ((ISupportInitialize)(this.nudAnalogTempMin)).BeginInit();
            this.grpTempAvg.SuspendLayout();
            ((ISupportInitialize)(this.nudTempAvgCnt)).BeginInit();
            this.grpTempOffs.SuspendLayout();
            ((ISupportInitialize)(this.nudTempOffs)).BeginInit();
            this.grTemp.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.grpRelay);
            this.panel1.Controls.Add(this.grpAnalog);
            this.panel1.Controls.Add(this.grpTempAvg);
            this.panel1.Controls.Add(this.grpTempOffs);
            this.panel1.Controls.Add(this.grTemp);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // grpRelay
            //
            this.grpRelay.Controls.Add(this.lblInvert);
            this.grpRelay.Controls.Add(this.lblLowTemp);
            this.grpRelay.Controls.Add(this.lblHighTemp);
            this.grpRelay.Controls.Add(this.btnRelayConfGet);
            this.grpRelay.Controls.Add(this.btnRelayConfSet);
            this.grpRelay.Controls.Add(this.cbRelayInvert);
            this.grpRelay.Controls.Add(this.cbRelayLow);
            this.grpRelay.Controls.Add(this.nudRelayTempMax);
            this.grpRelay.Controls.Add(this.nudRelayTempMin);
            this.grpRelay.Controls.Add(this.lblRelayMin);
            this.grpRelay.Controls.Add(this.btnRelayGet);
            this.grpRelay.Controls.Add(this.btnRelaySet);
            this.grpRelay.Controls.Add(this.lblRelayMax);
            this.grpRelay.Controls.Add(this.label3);
            this.grpRelay.Controls.Add(this.label4);
            this.grpRelay.Controls.Add(this.cbRelayHigh);
            resources.ApplyResources(this.grpRelay, "grpRelay");
            this.grpRelay.Name = "grpRelay";
            this.grpRelay.TabStop = false;
            //
            // lblInvert
            //
            resources.ApplyResources(this.lblInvert, "lblInvert");
            this.lblInvert.Name = "lblInvert";
            //
            // lblLowTemp
            //
            resources.ApplyResources(this.lblLowTemp, "lblLowTemp");
            this.lblLowTemp.Name = "lblLowTemp";
            //
            // lblHighTemp
            //
            resources.ApplyResources(this.lblHighTemp, "lblHighTemp");
            this.lblHighTemp.Name = "lblHighTemp";
            //
            // btnRelayConfGet
            //
            resources.ApplyResources(this.btnRelayConfGet, "btnRelayConfGet");
            this.btnRelayConfGet.Name = "btnRelayConfGet";
            this.btnRelayConfGet.UseVisualStyleBackColor = true;
            this.btnRelayConfGet.Click += new EventHandler(this.BtnRelayConfGet_Click);
            //
            // btnRelayConfSet
            //
            resources.ApplyResources(this.btnRelayConfSet, "btnRelayConfSet");
            this.btnRelayConfSet.Name = "btnRelayConfSet";
            this.btnRelayConfSet.UseVisualStyleBackColor = true;
            this.btnRelayConfSet.Click += new EventHandler(this.BtnRelayConfSet_Click);
            //
            // cbRelayInvert
            //
            resources.ApplyResources(this.cbRelayInvert, "cbRelayInvert");
            this.cbRelayInvert.BackgroundImage = Device.Properties.Resources.box_medium;
            this.cbRelayInvert.FlatAppearance.BorderSize = 0;
            this.cbRelayInvert.Name = "cbRelayInvert";
            this.cbRelayInvert.UseVisualStyleBackColor = true;
            this.cbRelayInvert.CheckedChanged += new EventHandler(this.CbRelayConf_CheckedChanged);
            //
            // cbRelayLow
            //
            resources.ApplyResources(this.cbRelayLow, "cbRelayLow");
            this.cbRelayLow.BackgroundImage = Device.Properties.Resources.box_medium;
            this.cbRelayLow.FlatAppearance.BorderSize = 0;
            this.cbRelayLow.Name = "cbRelayLow";
            this.cbRelayLow.UseVisualStyleBackColor = true;
            this.cbRelayLow.CheckedChanged += new EventHandler(this.CbRelayConf_CheckedChanged);
            //
            // nudRelayTempMax
            //
            this.nudRelayTempMax.BackColor = SystemColors.Window;
            this.nudRelayTempMax.BorderColor = Color.Black;
            this.nudRelayTempMax.BorderStyle = BorderStyle.FixedSingle;
            this.nudRelayTempMax.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            resources.ApplyResources(this.nudRelayTempMax, "nudRelayTempMax");
            this.nudRelayTempMax.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRelayTempMax.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudRelayTempMax.Name = "nudRelayTempMax";
            this.nudRelayTempMax.Placeholder = "---";
            this.nudRelayTempMax.ShortValue = (short)300;
            this.nudRelayTempMax.Value = new decimal(new int[] { 300, 0, 0, 0 });
            //
            // nudRelayTempMin
            //
            this.nudRelayTempMin.BackColor = SystemColors.Window;
            this.nudRelayTempMin.BorderColor = Color.Black;
            this.nudRelayTempMin.BorderStyle = BorderStyle.FixedSingle;
            this.nudRelayTempMin.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            resources.ApplyResources(this.nudRelayTempMin, "nudRelayTempMin");
            this.nudRelayTempMin.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRelayTempMin.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudRelayTempMin.Name = "nudRelayTempMin";
            this.nudRelayTempMin.Placeholder = "---";
            this.nudRelayTempMin.ShortValue = (short)(-200);
            this.nudRelayTempMin.Value = new decimal(new int[] { 200, 0, 0, -2147483648 });
            //
            // lblRelayMin
            //
            resources.ApplyResources(this.lblRelayMin, "lblRelayMin");
            this.lblRelayMin.Name = "lblRelayMin";
            //
            // btnRelayGet
            //
            resources.ApplyResources(this.btnRelayGet, "btnRelayGet");
            this.btnRelayGet.Name = "btnRelayGet";
            this.btnRelayGet.UseVisualStyleBackColor = true;
            this.btnRelayGet.Click += new EventHandler(this.BtnRelayGet_Click);
            //
            // btnRelaySet
            //
            resources.ApplyResources(this.btnRelaySet, "btnRelaySet");
            this.btnRelaySet.Name = "btnRelaySet";
            this.btnRelaySet.UseVisualStyleBackColor = true;
            this.btnRelaySet.Click += new EventHandler(this.BtnRelaySet_Click);
            //
            // lblRelayMax
            //
            resources.ApplyResources(this.lblRelayMax, "lblRelayMax");
            this.lblRelayMax.Name = "lblRelayMax";
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // cbRelayHigh
            //
            resources.ApplyResources(this.cbRelayHigh, "cbRelayHigh");
            this.cbRelayHigh.BackgroundImage = Device.Properties.Resources.box_medium;
            this.cbRelayHigh.FlatAppearance.BorderSize = 0;
            this.cbRelayHigh.Name = "cbRelayHigh";
            this.cbRelayHigh.UseVisualStyleBackColor = true;
            this.cbRelayHigh.CheckedChanged += new EventHandler(this.CbRelayConf_CheckedChanged);
            //
            // grpAnalog
            //
            this.grpAnalog.Controls.Add(this.nudAnalogTempMax);
            this.grpAnalog.Controls.Add(this.nudAnalogTempMin);
            this.grpAnalog.Controls.Add(this.lblAnalogMin);
            this.grpAnalog.Controls.Add(this.btnAnalgGet);
            this.grpAnalog.Controls.Add(this.btnAnalgSet);
            this.grpAnalog.Controls.Add(this.lblAnalogMax);
            this.grpAnalog.Controls.Add(this.label1);
            this.grpAnalog.Controls.Add(this.label2);
            resources.ApplyResources(this.grpAnalog, "grpAnalog");
            this.grpAnalog.Name = "grpAnalog";
            this.grpAnalog.TabStop = false;
            //
            // nudAnalogTempMax
            //
            this.nudAnalogTempMax.BackColor = SystemColors.Window;
            this.nudAnalogTempMax.BorderColor = Color.Black;
            this.nudAnalogTempMax.BorderStyle = BorderStyle.FixedSingle;
            this.nudAnalogTempMax.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            resources.ApplyResources(this.nudAnalogTempMax, "nudAnalogTempMax");
            this.nudAnalogTempMax.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudAnalogTempMax.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudAnalogTempMax.Name = "nudAnalogTempMax";
            this.nudAnalogTempMax.Placeholder = "---";
            this.nudAnalogTempMax.ShortValue = (short)300;
            this.nudAnalogTempMax.Value = new decimal(new int[] { 300, 0, 0, 0 });
            //
            // nudAnalogTempMin
            //
            this.nudAnalogTempMin.BackColor = SystemColors.Window;
            this.nudAnalogTempMin.BorderColor = Color.Black;
            this.nudAnalogTempMin.BorderStyle = BorderStyle.FixedSingle;
            this.nudAnalogTempMin.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            resources.ApplyResources(this.nudAnalogTempMin, "nudAnalogTempMin");
            this.nudAnalogTempMin.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudAnalogTempMin.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudAnalogTempMin.Name = "nudAnalogTempMin";
            this.nudAnalogTempMin.Placeholder = "---";
            this.nudAnalogTempMin.ShortValue = (short)(-200);
            this.nudAnalogTempMin.Value = new decimal(new int[] { 200, 0, 0, -2147483648 });
            //
            // lblAnalogMin
            //
            resources.ApplyResources(this.lblAnalogMin, "lblAnalogMin");
            this.lblAnalogMin.Name = "lblAnalogMin";
            //
            // btnAnalgGet
            //
            resources.ApplyResources(this.btnAnalgGet, "btnAnalgGet");
            this.btnAnalgGet.Name = "btnAnalgGet";
            this.btnAnalgGet.UseVisualStyleBackColor = true;
            this.btnAnalgGet.Click += new EventHandler(this.BtnAnalgGet_Click);
            //
            // btnAnalgSet
            //
            resources.ApplyResources(this.btnAnalgSet, "btnAnalgSet");
            this.btnAnalgSet.Name = "btnAnalgSet";
            this.btnAnalgSet.UseVisualStyleBackColor = true;
            this.btnAnalgSet.Click += new EventHandler(this.BtnAnalgSet_Click);
            //
            // lblAnalogMax
            //
            resources.ApplyResources(this.lblAnalogMax, "lblAnalogMax");
            this.lblAnalogMax.Name = "lblAnalogMax";
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // grpTempAvg
            //
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntSet);
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntGet);
            this.grpTempAvg.Controls.Add(this.nudTempAvgCnt);
            resources.ApplyResources(this.grpTempAvg, "grpTempAvg");
            this.grpTempAvg.Name = "grpTempAvg";
            this.grpTempAvg.TabStop = false;
            //
            // btnTempAvgCntSet
            //
            resources.ApplyResources(this.btnTempAvgCntSet, "btnTempAvgCntSet");
            this.btnTempAvgCntSet.Name = "btnTempAvgCntSet";
            this.btnTempAvgCntSet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntSet.Click += new EventHandler(this.BtnTempAvgCntSet_Click);
            //
            // btnTempAvgCntGet
            //
            resources.ApplyResources(this.btnTempAvgCntGet, "btnTempAvgCntGet");
            this.btnTempAvgCntGet.Name = "btnTempAvgCntGet";
            this.btnTempAvgCntGet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntGet.Click += new EventHandler(this.BtnTempAvgCntGet_Click);
            //
            // nudTempAvgCnt
            //
            this.nudTempAvgCnt.BackColor = SystemColors.Window;
            this.nudTempAvgCnt.BorderColor = Color.Black;
            this.nudTempAvgCnt.BorderStyle = BorderStyle.FixedSingle;
            this.nudTempAvgCnt.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            resources.ApplyResources(this.nudTempAvgCnt, "nudTempAvgCnt");
            this.nudTempAvgCnt.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudTempAvgCnt.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTempAvgCnt.Name = "nudTempAvgCnt";
            this.nudTempAvgCnt.Placeholder = "---";
            this.nudTempAvgCnt.ShortValue = (short)4;
            this.nudTempAvgCnt.Value = new decimal(new int[] { 4, 0, 0, 0 });
            //
            // grpTempOffs
            //
            this.grpTempOffs.Controls.Add(this.btnTempOffSet);
            this.grpTempOffs.Controls.Add(this.btnTempOffGet);
            this.grpTempOffs.Controls.Add(this.nudTempOffs);
            resources.ApplyResources(this.grpTempOffs, "grpTempOffs");
            this.grpTempOffs.Name = "grpTempOffs";
            this.grpTempOffs.TabStop = false;
            //
            // btnTempOffSet
            //
            resources.ApplyResources(this.btnTempOffSet, "btnTempOffSet");
            this.btnTempOffSet.Name = "btnTempOffSet";
            this.btnTempOffSet.UseVisualStyleBackColor = true;
            this.btnTempOffSet.Click += new EventHandler(this.BtnTempOffSet_Click);
            //
            // btnTempOffGet
            //
            resources.ApplyResources(this.btnTempOffGet, "btnTempOffGet");
            this.btnTempOffGet.Name = "btnTempOffGet";
            this.btnTempOffGet.UseVisualStyleBackColor = true;
            this.btnTempOffGet.Click += new EventHandler(this.BtnTempOffGet_Click);
            //
            // nudTempOffs
            //
            this.nudTempOffs.BackColor = SystemColors.Window;
            this.nudTempOffs.BorderColor = Color.Black;
            this.nudTempOffs.BorderStyle = BorderStyle.FixedSingle;
            this.nudTempOffs.DecimalPlaces = 1;
            this.nudTempOffs.ErrorValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudTempOffs.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.nudTempOffs, "nudTempOffs");
            this.nudTempOffs.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudTempOffs.Minimum = new decimal(new int[] { 200, 0, 0, -2147483648 });
            this.nudTempOffs.Name = "nudTempOffs";
            this.nudTempOffs.Placeholder = "---";
            this.nudTempOffs.ShortValue = (short)0;
            this.nudTempOffs.Value = new decimal(new int[] { 0, 0, 0, 0 });
            //
            // grTemp
            //
            this.grTemp.Controls.Add(this.tsChannelEnable);
            this.grTemp.Controls.Add(this.lblChannelNum);
            this.grTemp.Controls.Add(this.tbIntTime);
            this.grTemp.Controls.Add(this.tbTemperature);
            resources.ApplyResources(this.grTemp, "grTemp");
            this.grTemp.Name = "grTemp";
            this.grTemp.TabStop = false;
            //
            // tsChannelEnable
            //
            this.tsChannelEnable.LeftSideBackColor = Color.FromArgb(62, 194, 180);
            resources.ApplyResources(this.tsChannelEnable, "tsChannelEnable");
            this.tsChannelEnable.Name = "tsChannelEnable";
            this.tsChannelEnable.OffFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OffForeColor = Color.White;
            this.tsChannelEnable.OnFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OnForeColor = Color.White;
            this.tsChannelEnable.RightSideBackColor = Color.FromArgb(23, 74, 93);
            this.tsChannelEnable.Click += new EventHandler(this.BtnChannelEnable_Click);
            //
            // lblChannelNum
            //
            resources.ApplyResources(this.lblChannelNum, "lblChannelNum");
            this.lblChannelNum.Name = "lblChannelNum";
            //
            // tbIntTime
            //
            resources.ApplyResources(this.tbIntTime, "tbIntTime");
            this.tbIntTime.Name = "tbIntTime";
            this.tbIntTime.ReadOnly = true;
            this.tbIntTime.TabStop = false;
            //
            // tbTemperature
            //
            resources.ApplyResources(this.tbTemperature, "tbTemperature");
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.ReadOnly = true;
            this.tbTemperature.TabStop = false;
            //
            // UCBindingChannel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Name = "UCBindingChannel";
            this.Load += new EventHandler(this.UCBindingChannel_Load);
            this.panel1.ResumeLayout(false);
            this.grpRelay.ResumeLayout(false);
            this.grpRelay.PerformLayout();
            ((ISupportInitialize)(this.nudRelayTempMax)).EndInit();
            ((ISupportInitialize)(this.nudRelayTempMin)).EndInit();
            this.grpAnalog.ResumeLayout(false);
            ((ISupportInitialize)(this.nudAnalogTempMax)).EndInit();
            ((ISupportInitialize)(this.nudAnalogTempMin)).EndInit();
            this.grpTempAvg.ResumeLayout(false);
            ((ISupportInitialize)(this.nudTempAvgCnt)).EndInit();
            this.grpTempOffs.ResumeLayout(false);
            ((ISupportInitialize)(this.nudTempOffs)).EndInit();
            this.grTemp.ResumeLayout(false);
            this.grTemp.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
