/*
 * Shows and edits the settings of one device channel through the IBelsatorCom link. Each Get
 * button reads a value into its control, and each Set button writes the control's value and then
 * shows what was sent. Reads and writes share a few TryUpdate helpers: each takes a delegate,
 * calls it with this channel's number, catches and shows its CommunicationException, and on
 * failure fills the controls with 9999, the ErrorValue the designer gives every numeric control.
 * When Synchronized is true, Set calls the delegate with channel 0 instead, waits 500 ms and
 * raises the static SyncNeeded event with the matching ReadChannelFlag; InvalidateChannel then
 * re-reads the flags it is given. The on/off switch is bound to Active, which changes only after
 * the device accepts the new channel mask, and ChannelsChanged then publishes the whole mask.
 */
namespace Belsator.Device.Controls
{
    using Belsator.Controls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Raises PropertyChanged only for Active; the other settings live in the child controls and go
    /// to the device only through the Get and Set handlers.
    /// </summary>
    public class UCStaticChannel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, so until a click succeeds the bound switch shows the channel as on,
        /// whatever the device holds.
        /// </summary>
        private bool active = true;
        /// <summary>
        /// Docked to fill the control, and it hosts all five groups, so the groups are laid out on
        /// this panel rather than on the control itself.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Always visible; it holds the read-only temperature and integration-time boxes, the
        /// channel label and the on/off switch.
        /// </summary>
        private GroupBox grTemp;
        /// <summary>
        /// Read-only. Only InvalidateChannel writes it, when the Inttime flag is set, as the
        /// formatted time followed by ms.
        /// </summary>
        private TextBox tbIntTime;
        /// <summary>
        /// Read-only. Only SetTemp writes it, as OFF, ERROR or the value in degrees with one
        /// decimal place.
        /// </summary>
        private TextBox tbTemperature;
        private GroupBox grpTempOffs;
        /// <summary>
        /// Its click writes the offset: to this channel, or with channel 0 and then SyncNeeded when
        /// Synchronized is true.
        /// </summary>
        private Button btnTempOffSet;
        private Button btnTempOffGet;
        /// <summary>
        /// Holds the offset in degrees with one decimal place. WriteOffset multiplies it by ten
        /// before sending, and ReadOffset divides the device value by ten.
        /// </summary>
        private ReactNumericUpDown nudTempOffs;
        private GroupBox grpTempAvg;
        /// <summary>
        /// Its click writes the averaging count through the same two paths as the offset Set
        /// button.
        /// </summary>
        private Button btnTempAvgCntSet;
        private Button btnTempAvgCntGet;
        /// <summary>
        /// Holds the averaging count, which the designer keeps between 1 and 20 and
        /// WriteTempAveraging sends as a byte.
        /// </summary>
        private ReactNumericUpDown nudTempAvgCnt;
        /// <summary>
        /// Starts as blank spaces from the designer and receives the Channel N text in the
        /// constructor.
        /// </summary>
        private Label lblChannelNum;
        /// <summary>
        /// Its Click starts the read-flip-write of the channel mask. Its Checked state changes only
        /// through the binding to Active that is made on Load.
        /// </summary>
        private ToggleSwitch tsChannelEnable;
        private IContainer components;
        /// <summary>
        /// Hidden by the designer; the constructor shows it only for hardware whose Analog value is
        /// not None.
        /// </summary>
        private GroupBox grpAnalog;
        /// <summary>
        /// The upper analog limit in whole degrees. WriteAnalog converts it to short, and
        /// TryUpdateLimitNumericControl fills it from the limits' Max.
        /// </summary>
        private ReactNumericUpDown nudAnalogTempMax;
        /// <summary>
        /// The lower analog limit in whole degrees, filled from the limits' Min after a read or a
        /// single-channel write.
        /// </summary>
        private ReactNumericUpDown nudAnalogTempMin;
        private Label lblAnalogMin;
        /// <summary>
        /// Reads only this channel's analog limits, without the hardware check that
        /// InvalidateChannel makes.
        /// </summary>
        private Button btnAnalgGet;
        private Button btnAnalgSet;
        private Label lblAnalogMax;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Hidden by the designer; the constructor shows it only for the Standard, Cooling and
        /// Unidirect relay types.
        /// </summary>
        private GroupBox grpRelay;
        private Label lblInvert;
        private Label lblLowTemp;
        private Label lblHighTemp;
        /// <summary>
        /// Reads the relay configuration bits into the three check boxes.
        /// </summary>
        private Button btnRelayConfGet;
        private Button btnRelayConfSet;
        /// <summary>
        /// Bit index 2 of the relay configuration, both when writing and when reading back.
        /// </summary>
        private CheckBox cbRelayInvert;
        /// <summary>
        /// Bit index 1 of the relay configuration, both when writing and when reading back.
        /// </summary>
        private CheckBox cbRelayLow;
        /// <summary>
        /// The upper relay limit in whole degrees, handled the same way as the analog maximum.
        /// </summary>
        private ReactNumericUpDown nudRelayTempMax;
        /// <summary>
        /// The lower relay limit in whole degrees, handled the same way as the analog minimum.
        /// </summary>
        private ReactNumericUpDown nudRelayTempMin;
        private Label lblRelayMin;
        private Button btnRelayGet;
        private Button btnRelaySet;
        private Label lblRelayMax;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Bit index 0 of the relay configuration, both when writing and when reading back.
        /// </summary>
        private CheckBox cbRelayHigh;
        /// <summary>
        /// This number is 1-based: it is shown as "Channel N", passed as the channel parameter on
        /// single-channel reads and writes, and reduced by one to index the active-channel bits.
        /// </summary>
        private readonly int channelNumber;
        /// <summary>
        /// Every device read and write in this control goes through this link. Each call returns an
        /// RspState, and the caller turns any unexpected state into a CommunicationException.
        /// </summary>
        private readonly Belsator.Interfaces.IBelsatorCom belsatorCom;
        /// <summary>
        /// Tested in the constructor to show the analog and relay groups, and again in
        /// InvalidateChannel to decide which of those settings to read.
        /// </summary>
        private readonly Belsator.Interfaces.IHardwareConfiguration hardware;
        /// <summary>
        /// Used only to format the integration time passed to InvalidateChannel.
        /// </summary>
        private readonly Belsator.Utilities.NumericOptions numOpt;
        /// <summary>
        /// Used only in the log messages written before each device write.
        /// </summary>
        private readonly string serialNumber;
        /// <summary>
        /// Held only by the channel-enable click, so two read-flip-write cycles on the channel mask
        /// cannot interleave across threads.
        /// </summary>
        private readonly object _locker = new object();
        
        /// <summary>
        /// The analog and relay groups are hidden by InitializeComponent and are made visible here
        /// only when the hardware configuration reports that output. InvalidateChannel repeats the
        /// same tests before it reads them.
        /// </summary>
        public UCStaticChannel(int channelNumber, string serialNumber, Belsator.Interfaces.IBelsatorCom belsatorCom, Belsator.Interfaces.IHardwareConfiguration hardware, Belsator.Utilities.NumericOptions numOpt)
        {
            // Must run first, because it creates lblChannelNum and the groups that the following
            // lines set.
            this.InitializeComponent();
            this.channelNumber = channelNumber;
            this.serialNumber = serialNumber;
            this.belsatorCom = belsatorCom;
            this.hardware = hardware;
            this.numOpt = numOpt;
            this.lblChannelNum.Text = $"Channel {channelNumber}";

            // Any analog type other than None is enough to show the group; the actual limits are
            // read only on Get or InvalidateChannel.
            if (hardware.Analog != Belsator.Enums.AnalogType.None)
                this.grpAnalog.Visible = true;

            // Only these three relay types show the relay group; any other value keeps it hidden.
            if (hardware.Relay == Belsator.Enums.RelayType.Standard || hardware.Relay == Belsator.Enums.RelayType.Cooling || hardware.Relay == Belsator.Enums.RelayType.Unidirect)
                this.grpRelay.Visible = true;
        }

        /// <summary>
        /// Static, so it is shared by every channel panel: one subscription receives changes from
        /// all channels, with a null sender and the full mask as read back from the device and then
        /// flipped.
        /// </summary>
        public static event EventHandler<BitArray> ChannelsChanged;

        /// <summary>
        /// Raised by the Active setter; the switch binding made on Load listens to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Static and raised with a null sender after a synchronized write. The flag names the
        /// setting that was written to all channels, so a listener can call InvalidateChannel with
        /// it on each panel.
        /// </summary>
        public static event EventHandler<Belsator.Enums.ReadChannelFlag> SyncNeeded;

        /// <summary>
        /// Changes only when the value differs, so re-setting the same state raises no
        /// notifications.
        /// </summary>
        public bool Active
        {
            get => this.active;
            set
            {
                if (this.active != value)
                {
                    this.active = value;
                    // CallerMemberName fills in "Active" here, so the first notification carries
                    // the property's own name.
                    this.OnPropertyChanged();
                    // A second notification named "Value" follows the one named "Active", so
                    // listeners of either name refresh.
                    this.OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
		/// Gets the channel number.
		/// </summary>
		public int ChannelNumber => this.channelNumber;

        /// <summary>
        /// Chooses the path of every Set button: true writes with channel parameter 0 and raises
        /// SyncNeeded, and false writes this channel and refreshes its controls.
        /// </summary>
        public bool Synchronized { get; set; }

        /// <summary>
        /// Each read goes through a TryUpdate helper that catches and shows its own errors, so one
        /// failed setting does not stop the later flags. The outer catch handles only what fails
        /// outside those helpers, such as formatting the time.
        /// </summary>
        public void InvalidateChannel(Belsator.Enums.ReadChannelFlag option, ushort intTime = 0)
        {
            try
            {
                // Inttime is not read from the device here. The caller supplies intTime, and when
                // the argument is left out its default of 0 is formatted and shown.
                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Inttime))
                    this.tbIntTime.Text = $"{this.numOpt.FormatString(intTime)} ms";

                // Each flag is tested on its own, so a combined option refreshes several settings
                // in this fixed order, with one device read per flag.
                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Offset))
                    this.TryUpdateNumericControl(this.nudTempOffs, this.ReadOffset);

                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Temp_Avg_Count))
                    this.TryUpdateNumericControl(this.nudTempAvgCnt, this.ReadTempAveraging);

                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Analog_Temp))
                {
                    // Skipped when the hardware has no analog output, so the hidden controls are
                    // not read from the device.
                    if (this.hardware.Analog != Belsator.Enums.AnalogType.None)
                        this.TryUpdateLimitNumericControl(this.nudAnalogTempMin, this.nudAnalogTempMax, this.ReadAnalog);
                }

                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Relay_Temp))
                {
                    if (this.hardware.Relay == Belsator.Enums.RelayType.Standard || 
                        this.hardware.Relay == Belsator.Enums.RelayType.Cooling || 
                        this.hardware.Relay == Belsator.Enums.RelayType.Unidirect)
                        this.TryUpdateLimitNumericControl(this.nudRelayTempMin, this.nudRelayTempMax, this.ReadRelay);
                }

                // Uses the same three relay types as the relay limits. TryUpdateConfig clears the
                // boxes if this read fails.
                if (option.HasFlag(Belsator.Enums.ReadChannelFlag.Relay_Config))
                {
                    if (this.hardware.Relay == Belsator.Enums.RelayType.Standard || 
                        this.hardware.Relay == Belsator.Enums.RelayType.Cooling || 
                        this.hardware.Relay == Belsator.Enums.RelayType.Unidirect)
                        this.TryUpdateConfig(this.ReadRelayConf);
                }
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// A null value marks the channel as off. The value 9999 shows the error text, and any
        /// other value is in tenths of a degree.
        /// </summary>
        public void SetTemp(short? temp)
        {
            // Tested first, so a null value always shows OFF, and Value is read only when a number
            // is present.
            if (temp == null)
                this.tbTemperature.Text = "OFF";
            else
            {
                var temperature = temp.Value;

                if (temperature == Belsator.Utilities.BelsatorErrorValues.IntError)
                    this.tbTemperature.Text = "ERROR";
                else
                    this.tbTemperature.Text = $"{temperature / 10d:F1}°C";
            }
        }

        /// <summary>
		/// Raises the ChannelsChanged event.
		/// </summary>
		protected virtual void OnChannelsChanged(Belsator.Utilities.EventArgs<BitArray> e)
        {
            // The event is static, so there is no instance to pass as sender.
            ChannelsChanged?.Invoke(null, e.Value);
        }

        /// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Invoked on the calling thread with this panel as the sender, unlike the two static
            // events.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void BtnAnalgGet_Click(object sender, EventArgs e)
        {
            // Limits are read in whole degrees and placed as they are; a failure puts the error
            // value into both controls.
            this.TryUpdateLimitNumericControl(this.nudAnalogTempMin, this.nudAnalogTempMax, this.ReadAnalog);
        }

        /// <summary>
        /// In the synchronized path the written limits are not put back into the controls; the
        /// SyncNeeded listeners are left to refresh them.
        /// </summary>
        private void BtnAnalgSet_Click(object sender, EventArgs e)
        {
            // Every Set handler follows this shape: a synchronized write goes through a
            // TryUpdateAll helper with channel 0, and a single-channel write goes through the
            // matching helper that refreshes the controls.
            if (this.Synchronized)
            {
                // A failed write is shown by the helper but does not stop the sleep and the
                // SyncNeeded event that follow.
                this.TryUpdateAllLimitNumericControl(this.WriteAnalog);
                // Blocks the UI thread for 500 ms between the write and SyncNeeded, so any re-read
                // triggered by the event starts no sooner than that.
                Thread.Sleep(500);
                SyncNeeded?.Invoke(null, Belsator.Enums.ReadChannelFlag.Analog_Temp);
            }
            else
                this.TryUpdateLimitNumericControl(this.nudAnalogTempMin, this.nudAnalogTempMax, this.WriteAnalog);
        }

        /// <summary>
        /// Reads the whole mask, flips this channel's bit and writes the mask back, so the other
        /// channels keep their state. The bound switch moves only through Active after a successful
        /// write.
        /// </summary>
        private void BtnChannelEnable_Click(object sender, EventArgs e)
        {
            // Must start false, because Monitor.TryEnter sets it to true only when the lock is
            // acquired, and finally tests it.
            var flag = false;

            try
            {
                // If another thread already holds the lock, the click is dropped rather than
                // waited for; flag records whether the lock was taken, so finally releases only
                // then.
                Monitor.TryEnter(this._locker, ref flag);

                if (!flag)
                    return;

                // Read calls count as successful on RspState.Ok, while write calls count as
                // successful on RspState.Succes, as the checks below show.
                var rsp = this.belsatorCom.GetActiveChannel(out var channels);

                if (rsp == Belsator.Enums.RspState.Ok)
                {
                    // Channel numbers start at 1, so channel 3 flips bit index 2.
                    channels[this.channelNumber - 1] = !channels[this.channelNumber - 1];
                    // The mask is logged after the flip and before the write, so the log shows the
                    // requested state even if the write then fails.
                    Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.DeviceDict.SetChannelSetup(this.serialNumber, channels));

                    // The whole mask is written back in one call, including the bits of the other
                    // channels as just read.
                    rsp = this.belsatorCom.SetActiveChannel(channels);

                    if (rsp == Belsator.Enums.RspState.Succes)
                    {
                        // Active takes the bit that was actually written, not the switch's own
                        // state, and ChannelsChanged follows only after that success.
                        this.Active = channels[this.channelNumber - 1];
                        this.OnChannelsChanged(new Belsator.Utilities.EventArgs<BitArray>(channels));
                    }
                    else
                        throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.WriteActivChannel, rsp);
                }
                else
                    throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.ReadActivChannel, rsp);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                // Both device failures above arrive here. Active and ChannelsChanged are then left
                // untouched, so the switch keeps its previous state.
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
            finally
            {
                if (flag)
                    Monitor.Exit(this._locker);
            }
        }

        private void BtnRelayConfGet_Click(object sender, EventArgs e)
        {
            // A failed read clears all three boxes rather than leaving their old state.
            this.TryUpdateConfig(this.ReadRelayConf);
        }

        private void BtnRelayConfSet_Click(object sender, EventArgs e)
        {
            // Relay_Config names the setting that was written, so listeners can re-read the check
            // boxes on each panel.
            if (this.Synchronized)
            {
                this.TryUpdateAllConfig(this.WriteRelayConf);
                Thread.Sleep(500);
                SyncNeeded?.Invoke(null, Belsator.Enums.ReadChannelFlag.Relay_Config);
            }
            else
                this.TryUpdateConfig(this.WriteRelayConf);
        }

        private void BtnRelayGet_Click(object sender, EventArgs e)
        {
            // Reads only this channel's relay limits, without the relay-type check that
            // InvalidateChannel makes.
            this.TryUpdateLimitNumericControl(this.nudRelayTempMin, this.nudRelayTempMax, this.ReadRelay);
        }

        private void BtnRelaySet_Click(object sender, EventArgs e)
        {
            // The synchronized branch writes the limits typed in this panel with channel 0 and
            // leaves the refresh to the SyncNeeded listeners.
            if (this.Synchronized)
            {
                this.TryUpdateAllLimitNumericControl(this.WriteRelay);
                Thread.Sleep(500);
                SyncNeeded?.Invoke(null, Belsator.Enums.ReadChannelFlag.Relay_Temp);
            }
            else
                this.TryUpdateLimitNumericControl(this.nudRelayTempMin, this.nudRelayTempMax, this.WriteRelay);
        }

        private void BtnTempAvgCntGet_Click(object sender, EventArgs e)
        {
            // A failed read puts the error value into the control instead of keeping the old
            // count.
            this.TryUpdateNumericControl(this.nudTempAvgCnt, this.ReadTempAveraging);
        }

        private void BtnTempAvgCntSet_Click(object sender, EventArgs e)
        {
            if (this.Synchronized)
            {
                // Writes the count typed in this panel with channel 0; this panel's control is not
                // refreshed from the result.
                this.TryUpdateAllNumericControls(this.WriteTempAveraging);
                Thread.Sleep(500);
                SyncNeeded?.Invoke(null, Belsator.Enums.ReadChannelFlag.Temp_Avg_Count);
            }
            else
                this.TryUpdateNumericControl(this.nudTempAvgCnt, this.WriteTempAveraging);
        }

        private void BtnTempOffGet_Click(object sender, EventArgs e)
        {
            // The value shown is the device's tenths divided by ten.
            this.TryUpdateNumericControl(this.nudTempOffs, this.ReadOffset);
        }

        private void BtnTempOffSet_Click(object sender, EventArgs e)
        {
            if (this.Synchronized)
            {
                // Writes the offset with channel 0. A failure is shown, and the sleep and
                // SyncNeeded still follow.
                this.TryUpdateAllNumericControls(this.WriteOffset);
                Thread.Sleep(500);
                SyncNeeded?.Invoke(null, Belsator.Enums.ReadChannelFlag.Offset);
            }
            else
                this.TryUpdateNumericControl(this.nudTempOffs, this.WriteOffset);
        }

        /// <summary>
        /// Shared by all three relay check boxes, which use Button appearance with a box image. The
        /// image swaps with Checked, including when TryUpdateConfig sets Checked from code.
        /// </summary>
        private void CbRelayConf_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired only to the three relay check boxes in InitializeComponent, so
            // sender is always a CheckBox here.
            var chb = sender as CheckBox;

            if (chb.Checked)
                chb.BackgroundImage = Properties.Resources.box_checked_medium;
            else
                chb.BackgroundImage = Properties.Resources.box_medium;
        }

        /// <summary>
        /// Returns the device limits unchanged, in whole degrees as the °C labels beside the
        /// controls show. Any response other than Ok becomes a CommunicationException, which the
        /// TryUpdate helpers turn into an error message.
        /// </summary>
        private Belsator.Interfaces.ILimits<short> ReadAnalog(int channelParam)
        {
            // Here channelParam is always this channel's number, because ReadAnalog is passed only
            // to TryUpdateLimitNumericControl.
            var rsp = this.belsatorCom.GetAnalogOut(channelParam, out var limits);

            if (rsp != Belsator.Enums.RspState.Ok)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.ReadAnalogTemps, rsp);

            return limits;
        }

        /// <summary>
        /// Used by the offset Get button and by InvalidateChannel, both with this channel's number.
        /// </summary>
        private decimal ReadOffset(int channelParam)
        {
            var rsp = this.belsatorCom.GetOffset(channelParam, out var offSet);

            if (rsp != Belsator.Enums.RspState.Ok)
                throw new Belsator.Utilities.CommunicationException(Properties.Resources.ReadOffTempError, rsp);

            // The device gives the offset in tenths of a degree, so -15 becomes -1.5, matching the
            // control's one decimal place.
            return Convert.ToDecimal(offSet / (double)10);
        }

        private Belsator.Interfaces.ILimits<short> ReadRelay(int channelParam)
        {
            // Same pattern as ReadAnalog, for the relay limits and their own error label.
            var rsp = this.belsatorCom.GetRelayOut(channelParam, out var limits);

            if (rsp != Belsator.Enums.RspState.Ok)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.ReadRelayTemps, rsp);

            return limits;
        }

        /// <summary>
        /// Returns the device's bit array as it is. TryUpdateConfig reads its first three bits as
        /// high, low and invert.
        /// </summary>
        private BitArray ReadRelayConf(int channelParam)
        {
            var rsp = this.belsatorCom.GetRelayConfig(channelParam, out var config);

            if (rsp != Belsator.Enums.RspState.Ok)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.ReadRelayConf, rsp);

            return config;
        }

        /// <summary>
        /// Used by the averaging Get button and by InvalidateChannel; a response other than Ok
        /// becomes a CommunicationException.
        /// </summary>
        private decimal ReadTempAveraging(int channelParam)
        {
            var rsp = this.belsatorCom.GetTempAveraging(channelParam, out var cnt);

            if (rsp != Belsator.Enums.RspState.Ok)
                throw new Belsator.Utilities.CommunicationException(Properties.Resources.ReadTempAvgError, rsp);

            // The averaging count comes back as a whole number; it is turned into a decimal only
            // so it fits the numeric control helper.
            return Convert.ToDecimal(cnt);
        }

        /// <summary>
        /// Calls the delegate with channel 0 and discards its result, so no control changes here;
        /// errors are only shown.
        /// </summary>
        private void TryUpdateAllConfig(Func<int, BitArray> action)
        {
            try
            {
                action.Invoke(0);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Calls the delegate with channel 0 and ignores its result, so a failed limit write leaves
        /// both controls as the user typed them.
        /// </summary>
        private void TryUpdateAllLimitNumericControl(Func<int, Belsator.Interfaces.ILimits<short>> action)
        {
            try
            {
                action.Invoke(0);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Unlike TryUpdateNumericControl, a failure here does not put the error value into the
        /// control; the message is the only sign.
        /// </summary>
        private void TryUpdateAllNumericControls(Func<int, decimal> action)
        {
            try
            {
                action.Invoke(0);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Used both for reading and after writing, so the boxes always end up showing what the
        /// delegate returned. The BitArray must hold at least three bits, because indexing it in
        /// finally is outside the catches.
        /// </summary>
        private void TryUpdateConfig(Func<int, BitArray> action)
        {
            // Starts null so that finally can tell a failed call from a successful one.
            BitArray conf = null;

            try
            {
                conf = action.Invoke(this.channelNumber);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
            finally
            {
                // conf stays null when the delegate threw, so a failed read or write clears all
                // three boxes.
                if (conf == null)
                {
                    this.cbRelayHigh.Checked = false;
                    this.cbRelayLow.Checked = false;
                    this.cbRelayInvert.Checked = false;
                }
                else
                {
                    // For example, bits true, false, true check High and Invert and clear Low, and
                    // each change swaps the box image through CbRelayConf_CheckedChanged.
                    this.cbRelayHigh.Checked = conf[0];
                    this.cbRelayLow.Checked = conf[1];
                    this.cbRelayInvert.Checked = conf[2];
                }
            }
        }

        /// <summary>
        /// Unlike TryUpdateConfig, a failure does not leave limits null: both controls receive
        /// 9999, the designer's ErrorValue for these controls. Both controls get null only when the
        /// delegate itself returns null.
        /// </summary>
        private void TryUpdateLimitNumericControl(ReactNumericUpDown minimum, ReactNumericUpDown maximum, Func<int, Belsator.Interfaces.ILimits<short>> action)
        {
            // Starts null, but it stays null only if the delegate itself returns null, because
            // both catches replace it with the error limits.
            Belsator.Interfaces.ILimits<short> limits = null;

            try
            {
                limits = action.Invoke(this.channelNumber);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
                // ShortError is used for both ends, so both controls show the same error value.
                limits = new Belsator.Utilities.Limits<short>(Belsator.Utilities.BelsatorErrorValues.ShortError, Belsator.Utilities.BelsatorErrorValues.ShortError);
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
                limits = new Belsator.Utilities.Limits<short>(Belsator.Utilities.BelsatorErrorValues.ShortError, Belsator.Utilities.BelsatorErrorValues.ShortError);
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
                    // Min and Max go straight into the controls as whole degrees, with no scaling.
                    minimum.Value = limits.Min;
                    maximum.Value = limits.Max;
                }
            }
        }

        /// <summary>
        /// An error sets 9999, the ErrorValue of both single-value controls, so a failed read or
        /// write is visible in the control instead of leaving its old value.
        /// </summary>
        private void TryUpdateNumericControl(ReactNumericUpDown control, Func<int, decimal> action)
        {
            // Nullable to match the control's Value, but every path below assigns a number before
            // finally runs.
            decimal? value = null;

            try
            {
                value = action.Invoke(this.channelNumber);
            }
            catch (Belsator.Utilities.CommunicationException ex)
            {
                Belsator.Logging.Logger.ShowError(ex.Label, ex);
                value = Belsator.Utilities.BelsatorErrorValues.IntError;
            }
            catch (Exception ex)
            {
                Belsator.Logging.Logger.ShowError(Properties.Resources.UnknownError, ex);
                value = Belsator.Utilities.BelsatorErrorValues.IntError;
            }
            finally
            {
                // Runs after either catch, so the control always receives either the delegate's
                // result or the error value.
                control.Value = value;
            }
        }

        /// <summary>
        /// The binding is made on Load rather than in the constructor, and it ties the switch's
        /// Checked to Active, so the switch follows Active's PropertyChanged notifications.
        /// </summary>
        private void UCStaticChannel_Load(object sender, EventArgs e)
        {
            // nameof keeps both property names in step with the code, so renaming Active or
            // Checked cannot silently break the binding.
            var binding = Belsator.Utilities.AsyncBinding.GetBinding(this.tsChannelEnable, nameof(Belsator.Controls.ToggleSwitch.Checked), this, nameof(Active));
            this.tsChannelEnable.DataBindings.Add(binding);
        }

        private Belsator.Interfaces.ILimits<short> WriteAnalog(int channelParam)
        {
            // These controls have no decimal places, so Convert.ToInt16 takes whole degrees, and
            // their range of -200 to 300 fits a short.
            var limits = new Belsator.Utilities.Limits<short>(Convert.ToInt16(this.nudAnalogTempMax.Value), Convert.ToInt16(this.nudAnalogTempMin.Value));
            // The message is logged before the write, so it appears even when the device rejects
            // the limits.
            Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.ChannelDict.WriteAnalogLimits(this.serialNumber, channelParam, $"{limits.Min} - {limits.Max}"));

            // channelParam is 0 in the synchronized path and this channel's number otherwise.
            var rsp = this.belsatorCom.SetAnalogOut(channelParam, limits);

            if (rsp != Belsator.Enums.RspState.Succes)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.WriteAnalogTemps, rsp);

            // Returned so that TryUpdateLimitNumericControl can put the sent limits back into the
            // controls.
            return limits;
        }

        private decimal WriteOffset(int channelParam)
        {
            // Scales degrees to tenths, so 2.5 becomes 25. The control's range of -200 to 300
            // gives -2000 to 3000, which fits in a short, and its single decimal place makes the
            // product whole.
            short value = Convert.ToInt16(this.nudTempOffs.Value * 10);
            // The log shows the scaled short turned back into degrees with one decimal, so 25 is
            // logged as 2.5.
            Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.ChannelDict.WriteTempOffset(this.serialNumber, channelParam, (value / 10d).ToString("F1")));

            var rsp = this.belsatorCom.SetTempOffset(channelParam, value);

            if (rsp != Belsator.Enums.RspState.Succes)
                throw new Belsator.Utilities.CommunicationException(Properties.Resources.WriteOffTempError, rsp);

            // Returns the scaled value back in degrees, so after a single-channel write the
            // control shows what was actually sent.
            return Convert.ToDecimal(value / (double)10);
        }

        private Belsator.Interfaces.ILimits<short> WriteRelay(int channelParam)
        {
            // Built from the relay controls in the same way WriteAnalog builds its limits from the
            // analog controls.
            var limits = new Belsator.Utilities.Limits<short>(Convert.ToInt16(this.nudRelayTempMax.Value), Convert.ToInt16(this.nudRelayTempMin.Value));
            Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.ChannelDict.WriteRelayLimits(this.serialNumber, channelParam, $"{limits.Min} - {limits.Max}"));

            // A response other than Succes throws, so the helper shows the error and fills both
            // relay controls with the error value.
            var rsp = this.belsatorCom.SetRelayOut(channelParam, limits);

            if (rsp != Belsator.Enums.RspState.Succes)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.WriteRelayTemps, rsp);

            return limits;
        }

        /// <summary>
        /// Used by both relay configuration Set paths, the single-channel one and the synchronized
        /// one.
        /// </summary>
        private BitArray WriteRelayConf(int channelParam)
        {
            // Bit 0 is high, bit 1 is low and bit 2 is invert, the same order TryUpdateConfig uses
            // to read a configuration back into the boxes.
            var config = new BitArray(new[] { this.cbRelayHigh.Checked, this.cbRelayLow.Checked, this.cbRelayInvert.Checked });
            Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.ChannelDict.WriteRelayConf(this.serialNumber, this.channelNumber, config));

            var rsp = this.belsatorCom.SetRelayConfig(this.channelNumber, config);

            if (rsp != Belsator.Enums.RspState.Succes)
                throw new Belsator.Utilities.CommunicationException(Belsator.Dictionaries.ErrorDict.WriteRelayConf, rsp);

            // Returned so that TryUpdateConfig can set the boxes from the same bits that were
            // sent.
            return config;
        }

        /// <summary>
        /// Used by the averaging Set button in both paths; a response other than Succes becomes a
        /// CommunicationException.
        /// </summary>
        private decimal WriteTempAveraging(int channelParam)
        {
            // The control's range of 1 to 20 keeps the count within a byte.
            byte cnt = Convert.ToByte(this.nudTempAvgCnt.Value);
            Belsator.Logging.Logger.WriteMessage(Belsator.Dictionaries.ChannelDict.WriteTempAvgCnt(this.serialNumber, channelParam, cnt));

            var rsp = this.belsatorCom.SetTempAveraging(channelParam, cnt);

            if (rsp != Belsator.Enums.RspState.Succes)
                throw new Belsator.Utilities.CommunicationException(Properties.Resources.WriteTempAvgError, rsp);

            // Returned as a decimal so the control shows the count that was written; for example,
            // 4 stays 4.
            return Convert.ToDecimal(cnt);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer adds non-visual components, so the check
            // keeps Dispose from failing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Called whether or not disposing is true, so the base control always releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panel's groups and controls; the analog and relay groups start hidden until
        /// the constructor shows them. The numeric controls use the decimal bit layout: -200 to 300
        /// for the offset and limits, 1 to 20 for averaging, an offset step of 0.1, and ErrorValue
        /// 9999 throughout.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpRelay = new System.Windows.Forms.GroupBox();
            this.lblInvert = new System.Windows.Forms.Label();
            this.lblLowTemp = new System.Windows.Forms.Label();
            this.lblHighTemp = new System.Windows.Forms.Label();
            this.btnRelayConfGet = new System.Windows.Forms.Button();
            this.btnRelayConfSet = new System.Windows.Forms.Button();
            this.cbRelayInvert = new System.Windows.Forms.CheckBox();
            this.cbRelayLow = new System.Windows.Forms.CheckBox();
            this.nudRelayTempMax = new Belsator.Controls.ReactNumericUpDown();
            this.nudRelayTempMin = new Belsator.Controls.ReactNumericUpDown();
            this.lblRelayMin = new System.Windows.Forms.Label();
            this.btnRelayGet = new System.Windows.Forms.Button();
            this.btnRelaySet = new System.Windows.Forms.Button();
            this.lblRelayMax = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbRelayHigh = new System.Windows.Forms.CheckBox();
            this.grpAnalog = new System.Windows.Forms.GroupBox();
            this.nudAnalogTempMax = new Belsator.Controls.ReactNumericUpDown();
            this.nudAnalogTempMin = new Belsator.Controls.ReactNumericUpDown();
            this.lblAnalogMin = new System.Windows.Forms.Label();
            this.btnAnalgGet = new System.Windows.Forms.Button();
            this.btnAnalgSet = new System.Windows.Forms.Button();
            this.lblAnalogMax = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpTempAvg = new System.Windows.Forms.GroupBox();
            this.btnTempAvgCntSet = new System.Windows.Forms.Button();
            this.btnTempAvgCntGet = new System.Windows.Forms.Button();
            this.nudTempAvgCnt = new Belsator.Controls.ReactNumericUpDown();
            this.grpTempOffs = new System.Windows.Forms.GroupBox();
            this.btnTempOffSet = new System.Windows.Forms.Button();
            this.btnTempOffGet = new System.Windows.Forms.Button();
            this.nudTempOffs = new Belsator.Controls.ReactNumericUpDown();
            this.grTemp = new System.Windows.Forms.GroupBox();
            this.tsChannelEnable = new Belsator.Controls.ToggleSwitch();
            this.lblChannelNum = new System.Windows.Forms.Label();
            this.tbIntTime = new System.Windows.Forms.TextBox();
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.grpRelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMin)).BeginInit();
            this.grpAnalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMin)).BeginInit();
            this.grpTempAvg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).BeginInit();
            this.grpTempOffs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).BeginInit();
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
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(795, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(795, 76);
            this.panel1.TabIndex = 0;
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
            this.grpRelay.Location = new System.Drawing.Point(511, 3);
            this.grpRelay.Name = "grpRelay";
            this.grpRelay.Size = new System.Drawing.Size(280, 70);
            this.grpRelay.TabIndex = 25;
            this.grpRelay.TabStop = false;
            this.grpRelay.Text = "Relay";
            this.grpRelay.Visible = false;
            // 
            // lblInvert
            // 
            this.lblInvert.AutoSize = true;
            this.lblInvert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInvert.Location = new System.Drawing.Point(167, 50);
            this.lblInvert.Name = "lblInvert";
            this.lblInvert.Size = new System.Drawing.Size(34, 13);
            this.lblInvert.TabIndex = 31;
            this.lblInvert.Text = "Invert";
            this.lblInvert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLowTemp
            // 
            this.lblLowTemp.AutoSize = true;
            this.lblLowTemp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLowTemp.Location = new System.Drawing.Point(167, 32);
            this.lblLowTemp.Name = "lblLowTemp";
            this.lblLowTemp.Size = new System.Drawing.Size(60, 13);
            this.lblLowTemp.TabIndex = 30;
            this.lblLowTemp.Text = "Low Temp.";
            this.lblLowTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHighTemp
            // 
            this.lblHighTemp.AutoSize = true;
            this.lblHighTemp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblHighTemp.Location = new System.Drawing.Point(167, 14);
            this.lblHighTemp.Name = "lblHighTemp";
            this.lblHighTemp.Size = new System.Drawing.Size(62, 13);
            this.lblHighTemp.TabIndex = 29;
            this.lblHighTemp.Text = "High Temp.";
            this.lblHighTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRelayConfGet
            // 
            this.btnRelayConfGet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayConfGet.Location = new System.Drawing.Point(235, 44);
            this.btnRelayConfGet.Name = "btnRelayConfGet";
            this.btnRelayConfGet.Size = new System.Drawing.Size(35, 20);
            this.btnRelayConfGet.TabIndex = 28;
            this.btnRelayConfGet.Text = "Get";
            this.btnRelayConfGet.UseVisualStyleBackColor = true;
            this.btnRelayConfGet.Click += new System.EventHandler(this.BtnRelayConfGet_Click);
            // 
            // btnRelayConfSet
            // 
            this.btnRelayConfSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayConfSet.Location = new System.Drawing.Point(235, 19);
            this.btnRelayConfSet.Name = "btnRelayConfSet";
            this.btnRelayConfSet.Size = new System.Drawing.Size(35, 20);
            this.btnRelayConfSet.TabIndex = 27;
            this.btnRelayConfSet.Text = "Set";
            this.btnRelayConfSet.UseVisualStyleBackColor = true;
            this.btnRelayConfSet.Click += new System.EventHandler(this.BtnRelayConfSet_Click);
            // 
            // cbRelayInvert
            // 
            this.cbRelayInvert.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbRelayInvert.BackgroundImage = global::Belsator.Device.Properties.Resources.box_medium;
            this.cbRelayInvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbRelayInvert.FlatAppearance.BorderSize = 0;
            this.cbRelayInvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRelayInvert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRelayInvert.Location = new System.Drawing.Point(149, 48);
            this.cbRelayInvert.Name = "cbRelayInvert";
            this.cbRelayInvert.Size = new System.Drawing.Size(16, 16);
            this.cbRelayInvert.TabIndex = 26;
            this.cbRelayInvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cbRelayInvert.UseVisualStyleBackColor = true;
            this.cbRelayInvert.CheckedChanged += new System.EventHandler(this.CbRelayConf_CheckedChanged);
            // 
            // cbRelayLow
            // 
            this.cbRelayLow.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbRelayLow.BackgroundImage = global::Belsator.Device.Properties.Resources.box_medium;
            this.cbRelayLow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbRelayLow.FlatAppearance.BorderSize = 0;
            this.cbRelayLow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRelayLow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRelayLow.Location = new System.Drawing.Point(149, 30);
            this.cbRelayLow.Name = "cbRelayLow";
            this.cbRelayLow.Size = new System.Drawing.Size(16, 16);
            this.cbRelayLow.TabIndex = 25;
            this.cbRelayLow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cbRelayLow.UseVisualStyleBackColor = true;
            this.cbRelayLow.CheckedChanged += new System.EventHandler(this.CbRelayConf_CheckedChanged);
            // 
            // nudRelayTempMax
            // 
            this.nudRelayTempMax.BackColor = System.Drawing.SystemColors.Window;
            this.nudRelayTempMax.BorderColor = System.Drawing.Color.Black;
            this.nudRelayTempMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudRelayTempMax.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudRelayTempMax.Location = new System.Drawing.Point(35, 46);
            this.nudRelayTempMax.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudRelayTempMax.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudRelayTempMax.Name = "nudRelayTempMax";
            this.nudRelayTempMax.Placeholder = "---";
            this.nudRelayTempMax.ShortValue = ((short)(300));
            this.nudRelayTempMax.Size = new System.Drawing.Size(50, 20);
            this.nudRelayTempMax.TabIndex = 23;
            this.nudRelayTempMax.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // nudRelayTempMin
            // 
            this.nudRelayTempMin.BackColor = System.Drawing.SystemColors.Window;
            this.nudRelayTempMin.BorderColor = System.Drawing.Color.Black;
            this.nudRelayTempMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudRelayTempMin.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudRelayTempMin.Location = new System.Drawing.Point(35, 20);
            this.nudRelayTempMin.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudRelayTempMin.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudRelayTempMin.Name = "nudRelayTempMin";
            this.nudRelayTempMin.Placeholder = "---";
            this.nudRelayTempMin.ShortValue = ((short)(-200));
            this.nudRelayTempMin.Size = new System.Drawing.Size(50, 20);
            this.nudRelayTempMin.TabIndex = 22;
            this.nudRelayTempMin.Value = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            // 
            // lblRelayMin
            // 
            this.lblRelayMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRelayMin.Location = new System.Drawing.Point(5, 20);
            this.lblRelayMin.Name = "lblRelayMin";
            this.lblRelayMin.Size = new System.Drawing.Size(30, 20);
            this.lblRelayMin.TabIndex = 16;
            this.lblRelayMin.Text = "Min";
            this.lblRelayMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRelayGet
            // 
            this.btnRelayGet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayGet.Location = new System.Drawing.Point(105, 45);
            this.btnRelayGet.Name = "btnRelayGet";
            this.btnRelayGet.Size = new System.Drawing.Size(35, 20);
            this.btnRelayGet.TabIndex = 14;
            this.btnRelayGet.Text = "Get";
            this.btnRelayGet.UseVisualStyleBackColor = true;
            this.btnRelayGet.Click += new System.EventHandler(this.BtnRelayGet_Click);
            // 
            // btnRelaySet
            // 
            this.btnRelaySet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelaySet.Location = new System.Drawing.Point(105, 20);
            this.btnRelaySet.Name = "btnRelaySet";
            this.btnRelaySet.Size = new System.Drawing.Size(35, 20);
            this.btnRelaySet.TabIndex = 15;
            this.btnRelaySet.Text = "Set";
            this.btnRelaySet.UseVisualStyleBackColor = true;
            this.btnRelaySet.Click += new System.EventHandler(this.BtnRelaySet_Click);
            // 
            // lblRelayMax
            // 
            this.lblRelayMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRelayMax.Location = new System.Drawing.Point(5, 45);
            this.lblRelayMax.Name = "lblRelayMax";
            this.lblRelayMax.Size = new System.Drawing.Size(30, 20);
            this.lblRelayMax.TabIndex = 17;
            this.lblRelayMax.Text = "Max";
            this.lblRelayMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(83, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 20;
            this.label3.Text = "°C";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(83, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 20);
            this.label4.TabIndex = 21;
            this.label4.Text = "°C";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbRelayHigh
            // 
            this.cbRelayHigh.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbRelayHigh.BackgroundImage = global::Belsator.Device.Properties.Resources.box_medium;
            this.cbRelayHigh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cbRelayHigh.FlatAppearance.BorderSize = 0;
            this.cbRelayHigh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRelayHigh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRelayHigh.Location = new System.Drawing.Point(149, 12);
            this.cbRelayHigh.Name = "cbRelayHigh";
            this.cbRelayHigh.Size = new System.Drawing.Size(16, 16);
            this.cbRelayHigh.TabIndex = 24;
            this.cbRelayHigh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cbRelayHigh.UseVisualStyleBackColor = true;
            this.cbRelayHigh.CheckedChanged += new System.EventHandler(this.CbRelayConf_CheckedChanged);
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
            this.grpAnalog.Location = new System.Drawing.Point(362, 3);
            this.grpAnalog.Name = "grpAnalog";
            this.grpAnalog.Size = new System.Drawing.Size(145, 70);
            this.grpAnalog.TabIndex = 24;
            this.grpAnalog.TabStop = false;
            this.grpAnalog.Text = "Analog";
            this.grpAnalog.Visible = false;
            // 
            // nudAnalogTempMax
            // 
            this.nudAnalogTempMax.BackColor = System.Drawing.SystemColors.Window;
            this.nudAnalogTempMax.BorderColor = System.Drawing.Color.Black;
            this.nudAnalogTempMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudAnalogTempMax.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAnalogTempMax.Location = new System.Drawing.Point(35, 46);
            this.nudAnalogTempMax.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudAnalogTempMax.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudAnalogTempMax.Name = "nudAnalogTempMax";
            this.nudAnalogTempMax.Placeholder = "---";
            this.nudAnalogTempMax.ShortValue = ((short)(300));
            this.nudAnalogTempMax.Size = new System.Drawing.Size(50, 20);
            this.nudAnalogTempMax.TabIndex = 23;
            this.nudAnalogTempMax.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // nudAnalogTempMin
            // 
            this.nudAnalogTempMin.BackColor = System.Drawing.SystemColors.Window;
            this.nudAnalogTempMin.BorderColor = System.Drawing.Color.Black;
            this.nudAnalogTempMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudAnalogTempMin.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAnalogTempMin.Location = new System.Drawing.Point(35, 20);
            this.nudAnalogTempMin.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudAnalogTempMin.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudAnalogTempMin.Name = "nudAnalogTempMin";
            this.nudAnalogTempMin.Placeholder = "---";
            this.nudAnalogTempMin.ShortValue = ((short)(-200));
            this.nudAnalogTempMin.Size = new System.Drawing.Size(50, 20);
            this.nudAnalogTempMin.TabIndex = 22;
            this.nudAnalogTempMin.Value = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            // 
            // lblAnalogMin
            // 
            this.lblAnalogMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAnalogMin.Location = new System.Drawing.Point(5, 20);
            this.lblAnalogMin.Name = "lblAnalogMin";
            this.lblAnalogMin.Size = new System.Drawing.Size(30, 20);
            this.lblAnalogMin.TabIndex = 16;
            this.lblAnalogMin.Text = "Min";
            this.lblAnalogMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAnalgGet
            // 
            this.btnAnalgGet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAnalgGet.Location = new System.Drawing.Point(105, 45);
            this.btnAnalgGet.Name = "btnAnalgGet";
            this.btnAnalgGet.Size = new System.Drawing.Size(35, 20);
            this.btnAnalgGet.TabIndex = 14;
            this.btnAnalgGet.Text = "Get";
            this.btnAnalgGet.UseVisualStyleBackColor = true;
            this.btnAnalgGet.Click += new System.EventHandler(this.BtnAnalgGet_Click);
            // 
            // btnAnalgSet
            // 
            this.btnAnalgSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAnalgSet.Location = new System.Drawing.Point(105, 20);
            this.btnAnalgSet.Name = "btnAnalgSet";
            this.btnAnalgSet.Size = new System.Drawing.Size(35, 20);
            this.btnAnalgSet.TabIndex = 15;
            this.btnAnalgSet.Text = "Set";
            this.btnAnalgSet.UseVisualStyleBackColor = true;
            this.btnAnalgSet.Click += new System.EventHandler(this.BtnAnalgSet_Click);
            // 
            // lblAnalogMax
            // 
            this.lblAnalogMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAnalogMax.Location = new System.Drawing.Point(5, 45);
            this.lblAnalogMax.Name = "lblAnalogMax";
            this.lblAnalogMax.Size = new System.Drawing.Size(30, 20);
            this.lblAnalogMax.TabIndex = 17;
            this.lblAnalogMax.Text = "Max";
            this.lblAnalogMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(83, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "°C";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(83, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "°C";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpTempAvg
            // 
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntSet);
            this.grpTempAvg.Controls.Add(this.btnTempAvgCntGet);
            this.grpTempAvg.Controls.Add(this.nudTempAvgCnt);
            this.grpTempAvg.Location = new System.Drawing.Point(268, 3);
            this.grpTempAvg.Name = "grpTempAvg";
            this.grpTempAvg.Size = new System.Drawing.Size(90, 70);
            this.grpTempAvg.TabIndex = 23;
            this.grpTempAvg.TabStop = false;
            this.grpTempAvg.Text = "Mittelung";
            // 
            // btnTempAvgCntSet
            // 
            this.btnTempAvgCntSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTempAvgCntSet.Location = new System.Drawing.Point(50, 46);
            this.btnTempAvgCntSet.Name = "btnTempAvgCntSet";
            this.btnTempAvgCntSet.Size = new System.Drawing.Size(35, 20);
            this.btnTempAvgCntSet.TabIndex = 2;
            this.btnTempAvgCntSet.Text = "Set";
            this.btnTempAvgCntSet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntSet.Click += new System.EventHandler(this.BtnTempAvgCntSet_Click);
            // 
            // btnTempAvgCntGet
            // 
            this.btnTempAvgCntGet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTempAvgCntGet.Location = new System.Drawing.Point(5, 46);
            this.btnTempAvgCntGet.Name = "btnTempAvgCntGet";
            this.btnTempAvgCntGet.Size = new System.Drawing.Size(35, 20);
            this.btnTempAvgCntGet.TabIndex = 1;
            this.btnTempAvgCntGet.Text = "Get";
            this.btnTempAvgCntGet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntGet.Click += new System.EventHandler(this.BtnTempAvgCntGet_Click);
            // 
            // nudTempAvgCnt
            // 
            this.nudTempAvgCnt.BackColor = System.Drawing.SystemColors.Window;
            this.nudTempAvgCnt.BorderColor = System.Drawing.Color.Black;
            this.nudTempAvgCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTempAvgCnt.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTempAvgCnt.Location = new System.Drawing.Point(5, 20);
            this.nudTempAvgCnt.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudTempAvgCnt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTempAvgCnt.Name = "nudTempAvgCnt";
            this.nudTempAvgCnt.Placeholder = "---";
            this.nudTempAvgCnt.ShortValue = ((short)(4));
            this.nudTempAvgCnt.Size = new System.Drawing.Size(80, 20);
            this.nudTempAvgCnt.TabIndex = 0;
            this.nudTempAvgCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTempAvgCnt.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // grpTempOffs
            // 
            this.grpTempOffs.Controls.Add(this.btnTempOffSet);
            this.grpTempOffs.Controls.Add(this.btnTempOffGet);
            this.grpTempOffs.Controls.Add(this.nudTempOffs);
            this.grpTempOffs.Location = new System.Drawing.Point(174, 3);
            this.grpTempOffs.Margin = new System.Windows.Forms.Padding(0);
            this.grpTempOffs.Name = "grpTempOffs";
            this.grpTempOffs.Padding = new System.Windows.Forms.Padding(0);
            this.grpTempOffs.Size = new System.Drawing.Size(90, 70);
            this.grpTempOffs.TabIndex = 20;
            this.grpTempOffs.TabStop = false;
            this.grpTempOffs.Text = "Offset";
            // 
            // btnTempOffSet
            // 
            this.btnTempOffSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTempOffSet.Location = new System.Drawing.Point(50, 46);
            this.btnTempOffSet.Name = "btnTempOffSet";
            this.btnTempOffSet.Size = new System.Drawing.Size(35, 20);
            this.btnTempOffSet.TabIndex = 2;
            this.btnTempOffSet.Text = "Set";
            this.btnTempOffSet.UseVisualStyleBackColor = true;
            this.btnTempOffSet.Click += new System.EventHandler(this.BtnTempOffSet_Click);
            // 
            // btnTempOffGet
            // 
            this.btnTempOffGet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTempOffGet.Location = new System.Drawing.Point(3, 46);
            this.btnTempOffGet.Name = "btnTempOffGet";
            this.btnTempOffGet.Size = new System.Drawing.Size(35, 20);
            this.btnTempOffGet.TabIndex = 1;
            this.btnTempOffGet.Text = "Get";
            this.btnTempOffGet.UseVisualStyleBackColor = true;
            this.btnTempOffGet.Click += new System.EventHandler(this.BtnTempOffGet_Click);
            // 
            // nudTempOffs
            // 
            this.nudTempOffs.BackColor = System.Drawing.SystemColors.Window;
            this.nudTempOffs.BorderColor = System.Drawing.Color.Black;
            this.nudTempOffs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTempOffs.DecimalPlaces = 1;
            this.nudTempOffs.ErrorValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTempOffs.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudTempOffs.Location = new System.Drawing.Point(5, 20);
            this.nudTempOffs.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudTempOffs.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudTempOffs.Name = "nudTempOffs";
            this.nudTempOffs.Placeholder = "---";
            this.nudTempOffs.ShortValue = ((short)(0));
            this.nudTempOffs.Size = new System.Drawing.Size(80, 20);
            this.nudTempOffs.TabIndex = 0;
            this.nudTempOffs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTempOffs.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // grTemp
            // 
            this.grTemp.Controls.Add(this.tsChannelEnable);
            this.grTemp.Controls.Add(this.lblChannelNum);
            this.grTemp.Controls.Add(this.tbIntTime);
            this.grTemp.Controls.Add(this.tbTemperature);
            this.grTemp.Location = new System.Drawing.Point(5, 3);
            this.grTemp.Name = "grTemp";
            this.grTemp.Size = new System.Drawing.Size(165, 70);
            this.grTemp.TabIndex = 19;
            this.grTemp.TabStop = false;
            this.grTemp.Text = "Temperatur";
            // 
            // tsChannelEnable
            // 
            this.tsChannelEnable.LeftSideBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(194)))), ((int)(((byte)(180)))));
            this.tsChannelEnable.Location = new System.Drawing.Point(100, 47);
            this.tsChannelEnable.Name = "tsChannelEnable";
            this.tsChannelEnable.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OffForeColor = System.Drawing.Color.White;
            this.tsChannelEnable.OffText = "Aus";
            this.tsChannelEnable.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OnForeColor = System.Drawing.Color.White;
            this.tsChannelEnable.OnText = "An";
            this.tsChannelEnable.RightSideBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(74)))), ((int)(((byte)(93)))));
            this.tsChannelEnable.Size = new System.Drawing.Size(60, 19);
            this.tsChannelEnable.TabIndex = 16;
            this.tsChannelEnable.Click += new System.EventHandler(this.BtnChannelEnable_Click);
            // 
            // lblChannelNum
            // 
            this.lblChannelNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblChannelNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblChannelNum.Location = new System.Drawing.Point(3, 46);
            this.lblChannelNum.Name = "lblChannelNum";
            this.lblChannelNum.Size = new System.Drawing.Size(92, 20);
            this.lblChannelNum.TabIndex = 15;
            this.lblChannelNum.Text = "        ";
            this.lblChannelNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbIntTime
            // 
            this.tbIntTime.Location = new System.Drawing.Point(85, 20);
            this.tbIntTime.Name = "tbIntTime";
            this.tbIntTime.ReadOnly = true;
            this.tbIntTime.Size = new System.Drawing.Size(75, 20);
            this.tbIntTime.TabIndex = 2;
            this.tbIntTime.TabStop = false;
            this.tbIntTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTemperature
            // 
            this.tbTemperature.Location = new System.Drawing.Point(5, 20);
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.ReadOnly = true;
            this.tbTemperature.Size = new System.Drawing.Size(70, 20);
            this.tbTemperature.TabIndex = 1;
            this.tbTemperature.TabStop = false;
            this.tbTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UCStaticChannel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(795, 76);
            this.Name = "UCStaticChannel";
            this.Size = new System.Drawing.Size(793, 74);
            this.Load += new System.EventHandler(this.UCStaticChannel_Load);
            this.panel1.ResumeLayout(false);
            this.grpRelay.ResumeLayout(false);
            this.grpRelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayTempMin)).EndInit();
            this.grpAnalog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnalogTempMin)).EndInit();
            this.grpTempAvg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).EndInit();
            this.grpTempOffs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).EndInit();
            this.grTemp.ResumeLayout(false);
            this.grTemp.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
