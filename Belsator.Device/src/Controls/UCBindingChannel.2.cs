/*
 * Builds one channel's panel: it binds the live temperature and the active flag from an IChannel
 * model and reads or writes per-channel device settings through IBelsaTorCom, addressed by the
 * 1-based channelNumber. The constructor stores the collaborators and creates the analog and relay
 * sub-panels only for matching hardware, and Load attaches the bindings and fits the name font.
 * Read helpers throw ArgumentException when the device does not answer RspState.Ac. Each button or
 * sub-panel handler wraps a helper or a write in try/catch, logs through Logger.ShowError and
 * marks the control it touched with an error color or SetError. Toggling the enable switch
 * rewrites the whole active-channel mask and announces it through the static ChannelsChanged
 * event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belsator.Controls;
using Belsator.Device.Properties;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Controls
{
    /// <summary>
    /// One channel's panel. It shows live temperature and integration time, switches the channel on
    /// or off, and reads or writes the offset and averaging count. Analog and relay sub-panels are
    /// added only when the hardware has them.
    /// </summary>
    public class UCBindingChannel : UserControl
    {
        /// <summary>
        /// The channel number is treated as 1-based throughout: every per-channel list and bit
        /// array is indexed with channelNumber - 1.
        /// </summary>
        public UCBindingChannel(IChannel channel, IBelsaTorCom belsatorCom, IHardwareConfiguration hardware, NumericOptions numOpt, ILanguageSettings settings)
        {
            // This must run first, because the controls used below (lblChannelNum,
            // flowLayoutPanel1) are only created inside InitializeComponent.
            InitializeComponent();
            // The source supplies the logging context: source.Task for every WriteMessage and
            // source.Stack(method name) for every ShowError in this control.
            source = new Source("UCBindingChannel", "Kanaleinstellungen");
            // The culture name from the settings is resolved once here and used only by
            // TempConv_Format to format temperatures.
            currentCulture = new CultureInfo(settings.CultureInfo);
            this.channel = channel;
            this.belsatorCom = belsatorCom;
            this.hardware = hardware;
            this.numOpt = numOpt;
            // The number is copied into a readonly int, so every later device call uses the number
            // the channel had at construction.
            channelNumber = channel.Number;
            // The label shows the channel's name, not its number, and its font is only fitted
            // later on Load.
            lblChannelNum.Text = channel.Name;
            // Without analog hardware, analog stays null. Every path that uses it must check for
            // null first, as InvalidateChannel does.
            if (this.hardware.Analog != AnalogType.None)
            {
                analog = new UCChannelAnalog();
                // The sub-panel only raises these events. The device traffic for both directions
                // runs in this control's handlers, which report back through SetLimits or
                // SetError.
                analog.AnalogSet += Analog_AnalogSet;
                analog.AnalogGet += Analog_AnalogGet;
                flowLayoutPanel1.Controls.Add(analog);
            }
            // Only the two hardwired relay types get a relay panel. Any other relay type leaves
            // relay null, the same as having no relay.
            if ((this.hardware.Relay == RelayType.HardwireSub9Pin) || (this.hardware.Relay == RelayType.HardwireScrewTerminals))
            {
                relay = new UCChannelRelay();
                // Limits and configuration are separate event pairs. Each pair goes to its own
                // read helper and its own device write.
                relay.RelaySet += Relay_RelaySet;
                relay.RelayGet += Relay_RelayGet;
                relay.RelayConfSet += Relay_RelayConfSet;
                relay.RelayConfGet += Relay_RelayConfGet;
                // Because it is added after the analog panel, the relay panel follows it in the
                // flow layout when both exist.
                flowLayoutPanel1.Controls.Add(relay);
            }
        }

        /// <summary>
        /// Refreshes everything from the device in a fixed order. The first failure jumps to the
        /// single catch, so the reads after it are skipped and keep their old values.
        /// </summary>
        public void InvalidateChannel(List<UInt16> intTimes)
        {
            try
            {
                // A list shorter than channelNumber throws ArgumentOutOfRangeException here,
                // before any device read runs.
                tbIntTime.Text = $"{numOpt.FormatString(intTimes[channelNumber - 1])} ms";
                // Order matters: offset, then averaging count, then analog, then relay limits and
                // relay configuration. A failure in an earlier read leaves every later control
                // unrefreshed.
                ReadTempOffs();
                ReadTempAvgCnt();
                if (analog != null)
                {
                    ReadAnalog();
                }

                if (relay != null)
                {
                    ReadRelay();
                    ReadRelayConf();
                }
            }
            catch (Exception ex)
            {
                // Every exception type gets the generic unknown-error text here, and no control is
                // given the error color, unlike the single Get button handlers.
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
            }
        }

        private readonly UCChannelAnalog analog;
        private readonly IChannel channel;
        /// <summary>
        /// Device calls take this number as it is. BitArray and list lookups subtract one, so
        /// channel 1 is index 0.
        /// </summary>
        private readonly int channelNumber;
        private readonly IBelsaTorCom belsatorCom;
        private readonly IHardwareConfiguration hardware;
        private readonly NumericOptions numOpt;
        private readonly UCChannelRelay relay;
        private readonly Source source;
        private readonly CultureInfo currentCulture;

        /// <summary>
        /// Raised by the analog sub-panel to ask for a fresh read. A non-Ac reply comes back as
        /// ArgumentException and gets the argument-error text.
        /// </summary>
        private void Analog_AnalogGet(object sender, EventArgs e)
        {
            try
            {
                ReadAnalog();
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
                analog.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                analog.SetError();
            }
        }

        /// <summary>
        /// The sub-panel's limits are logged in text form and then written. A reply other than Ok
        /// becomes an InvalidOperationException and gets the write-error text. Nothing on the
        /// sub-panel is changed when the write succeeds.
        /// </summary>
        private void Analog_AnalogSet(object sender, EventArgs e)
        {
            try
            {
                Logger.WriteMessage(source.Task, ChannelDict.WriteAnalog, analog.GetString());
                if (belsatorCom.SetAnalogOut(channelNumber, analog.GetLimits()) != RspState.Ok)
                {
                    throw new InvalidOperationException(ErrorDict.WriteAnalogTemps);
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
                analog.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                analog.SetError();
            }
        }

        /// <summary>
        /// There is one lock per panel instance, so it serializes toggles of this panel only, not
        /// toggles from other panels that use the same device mask.
        /// </summary>
        private readonly object _locker = new object();

        private void BtnChannelEnable_Click(object sender, EventArgs e)
        {
            // lockTaken starts false, so the finally block only calls Exit when TryEnter really
            // took the lock.
            var lockTaken = false;
            try
            {
                // With no timeout, TryEnter returns at once. If another thread holds the lock, the
                // click is dropped instead of blocking the UI thread. Monitor is reentrant, so
                // this does not stop a nested call on the same thread.
                Monitor.TryEnter(_locker, ref lockTaken);
                if (!lockTaken)
                {
                    return;
                }
                // The current mask is read from the device so that only this channel's bit is
                // flipped. All other channels are written back exactly as the device reported
                // them.
                if (belsatorCom.GetActiveChannel(out BitArray activeChannel) == RspState.Ac)
                {
                    // Channel 3 maps to index 2. For example, a mask reported as 1,1,0 becomes
                    // 1,1,1. A channel number beyond the mask length makes the indexer throw
                    // ArgumentOutOfRangeException, which is reported as an argument error.
                    activeChannel[channelNumber - 1] = !activeChannel[channelNumber - 1];
                    // The new mask is logged in hexadecimal before it is sent, so a rejected write
                    // still leaves its attempted value in the log.
                    Logger.WriteMessage(source.Task, DeviceDict.WriteChannelEnable, activeChannel.ConvertToHexadecimal());
                    if (belsatorCom.SetActiveChannel(activeChannel) != RspState.Ok)
                    {
                        throw new InvalidOperationException(ErrorDict.WriteActivChannel);
                    }
                    // The model is updated only after the device accepts the new mask. After any
                    // failure, channel.Active keeps its old value.
                    channel.Active = activeChannel[channelNumber - 1];
                    // The whole mask is passed on so that listeners can update every channel from
                    // one write.
                    OnChannelsChanged(new EventArgs<BitArray>(activeChannel));
                }
                else
                {
                    // If the mask cannot be read, nothing is written and the argument-error text
                    // is shown.
                    throw new ArgumentException(ErrorDict.ReadActivChannel);
                }
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_locker);
                }
            }
        }

        /// <summary>
        /// On success ReadTempAvgCnt itself sets the OK color, so this handler only colors the box
        /// on failure.
        /// </summary>
        private void BtnTempAvgCntGet_Click(object sender, EventArgs e)
        {
            try
            {
                ReadTempAvgCnt();
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
                nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
        }

        private void BtnTempAvgCntSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The spin box range 1..20 always fits in a byte.
                Byte value = Convert.ToByte(nudTempAvgCnt.Value);
                // The value is logged before the device write, so a rejected write is still in the
                // log.
                Logger.WriteMessage(source.Task, ChannelDict.WriteTempAvgCnt, value.ToString());
                // Only an Ok reply counts as success and turns the box to the OK color. Any other
                // reply is raised as a write error.
                if (belsatorCom.SetTempAveraging(channelNumber, value) == RspState.Ok)
                {
                    nudTempAvgCnt.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    throw new InvalidOperationException(ErrorDict.WriteTempAvg);
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
                nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
        }

        /// <summary>
        /// This mirrors the averaging Get handler. ReadTempOffs sets the OK color on success, and
        /// any exception turns the offset box to the error color.
        /// </summary>
        private void BtnTempOffGet_Click(object sender, EventArgs e)
        {
            try
            {
                ReadTempOffs();
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
                nudTempOffs.BackColor = BelsatorColors.ErrorColor;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                nudTempOffs.BackColor = BelsatorColors.ErrorColor;
            }
        }

        private void BtnTempOffSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The device stores the offset in tenths of a degree, for example 2.5 -> 25 and
                // -200.0 -> -2000. The spin box range -200.0..300.0 gives -2000..3000, which fits
                // Int16.
                Int16 value = Convert.ToInt16(nudTempOffs.Value * 10);
                // The log entry is written before the device write, so a failed attempt is still
                // logged.
                Logger.WriteMessage(source.Task, ChannelDict.WriteTempOffset, nudTempOffs.Value.ToString("F1"));
                // The device receives the scaled Int16, while the log shows the unscaled decimal
                // with one digit.
                if (belsatorCom.SetTempOffset(channelNumber, value) == RspState.Ok)
                {
                    nudTempOffs.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    throw new InvalidOperationException(ErrorDict.WriteOffTemps);
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
                nudTempOffs.BackColor = BelsatorColors.ErrorColor;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                nudTempOffs.BackColor = BelsatorColors.ErrorColor;
            }
        }

        /// <summary>
        /// Picks the largest bold point size from 1 to 100 that fits the label's display area less
        /// a 5 px margin. If the text still fits at 100, the default of 18 is kept. Empty text
        /// keeps the current font.
        /// </summary>
        private void ChannelNameLabelFont()
        {
            string text = lblChannelNum.Text;
            if (text.Length > 0)
            {
                int fontsize = 18;
                // The limits come from the label's display area, so padding and a 5 px margin are
                // kept free around the text.
                int width = lblChannelNum.DisplayRectangle.Width - 5;
                int height = lblChannelNum.DisplayRectangle.Height - 5;
                using (Graphics graphics = lblChannelNum.CreateGraphics())
                {
                    // The sizes are tried in ascending order. The first one that overflows stops
                    // the loop and picks the size before it: if 24 fits and 25 does not, fontsize
                    // becomes 24.
                    for (int i = 1; i <= 100; i++)
                    {
                        // Each test font is disposed right after measuring, so the loop keeps no
                        // font objects alive.
                        using (Font testFont = new Font(lblChannelNum.Font.FontFamily, i, FontStyle.Bold))
                        {
                            SizeF size = graphics.MeasureString(text, testFont);
                            if (size.Width > width || size.Height > height)
                            {
                                fontsize = i - 1;
                                break;
                            }
                        }
                    }
                }
                // The chosen size is always applied in bold, including the default of 18.
                lblChannelNum.Font = new Font(lblChannelNum.Font.FontFamily, fontsize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Called from the AnalogGet handler and from InvalidateChannel. Both paths only run when
        /// the analog panel exists, because the handler is wired only then.
        /// </summary>
        private void ReadAnalog()
        {
            // Reads expect RspState.Ac, writes expect RspState.Ok. Any other reply becomes an
            // ArgumentException, so callers report it with the argument-error text.
            if (belsatorCom.GetAnalogOut(channelNumber, out ILimits<short> limits) == RspState.Ac)
            {
                analog.SetLimits(limits);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadAnalogTemps);
            }
        }

        private void ReadRelay()
        {
            // This follows the same Ac pattern as ReadAnalog. It is used by the RelayGet handler
            // and InvalidateChannel, and both run only when the relay panel exists.
            if (belsatorCom.GetRelayOut(channelNumber, out ILimits<short> limits) == RspState.Ac)
            {
                relay.SetLimits(limits);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadRelayTemps);
            }
        }

        private void ReadRelayConf()
        {
            // The configuration arrives as bits and goes to the relay panel unchanged.
            if (belsatorCom.GetRelayConfig(channelNumber, out BitArray bits) == RspState.Ac)
            {
                relay.SetConf(bits);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadRelayConf);
            }
        }

        private void ReadTempAvgCnt()
        {
            // This is shared by the Get button and InvalidateChannel. Only the button handler
            // colors the box red on failure.
            if (belsatorCom.GetTempAveraging(channelNumber, out Byte value) == RspState.Ac)
            {
                // A device value outside 1..20 makes the setter throw ArgumentOutOfRangeException.
                // Callers catch it as ArgumentException.
                nudTempAvgCnt.Value = value;
                nudTempAvgCnt.BackColor = BelsatorColors.OkColor;
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadTempAvg);
            }
        }

        private void ReadTempOffs()
        {
            if (belsatorCom.GetTempOffset(channelNumber, out Int16 value) == RspState.Ac)
            {
                // This reverses the scaling used on write: 25 -> 2.5. A value outside
                // -200.0..300.0 throws ArgumentOutOfRangeException when assigned.
                decimal temp = value / 10m;
                // Assigning Value on the NumericUpDown shows the decimal with the one decimal
                // place set in the designer.
                nudTempOffs.Value = temp;
                nudTempOffs.BackColor = BelsatorColors.OkColor;
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadOffTemps);
            }
        }

        /// <summary>
        /// This handles the configuration half of the relay panel. Its errors go to SetConfError,
        /// not to SetError, so the limits part keeps its state.
        /// </summary>
        private void Relay_RelayConfGet(object sender, EventArgs e)
        {
            try
            {
                ReadRelayConf();
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
                relay.SetConfError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                relay.SetConfError();
            }
        }

        private void Relay_RelayConfSet(object sender, EventArgs e)
        {
            try
            {
                // GetConf is called once for the log and again for the write, so both calls must
                // return the same bits.
                Logger.WriteMessage(source.Task, ChannelDict.WriteRelayConf, relay.GetConf().ConvertToHexadecimal());
                // The write expects Ok. A different reply is raised as InvalidOperationException
                // and reported with the write-error text.
                if (belsatorCom.SetRelayConfig(channelNumber, relay.GetConf()) != RspState.Ok)
                {
                    throw new InvalidOperationException(ErrorDict.WriteRelayConf);
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
                relay.SetConfError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                relay.SetConfError();
            }
        }

        /// <summary>
        /// This handles the limits half of the relay panel. Failures call SetError, which leaves
        /// the configuration part as it is.
        /// </summary>
        private void Relay_RelayGet(object sender, EventArgs e)
        {
            try
            {
                ReadRelay();
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.ArgumentErrorString, ex.Message);
                relay.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                relay.SetError();
            }
        }

        private void Relay_RelaySet(object sender, EventArgs e)
        {
            try
            {
                Logger.WriteMessage(source.Task, ChannelDict.WriteRelay, relay.GetString());
                // The limits are logged in text form first, then written. As with the analog
                // write, success changes nothing on the sub-panel.
                if (belsatorCom.SetRelayOut(channelNumber, relay.GetLimits()) != RspState.Ok)
                {
                    throw new InvalidOperationException(ErrorDict.WriteRelayTemps);
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.WriteErrorString, ex.Message);
                relay.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), Resources.UnknownErrorString, ex.Message);
                relay.SetError();
            }
        }

        /// <summary>
        /// Runs when the temperature binding formats a value for display, and replaces the bound
        /// raw value with display text.
        /// </summary>
        private void TempConv_Format(object sender, ConvertEventArgs e)
        {
            // An inactive channel always shows "OFF", whatever temperature value is bound.
            if (channel.Active)
            {
                // A null value skips parsing and shows the empty resource string.
                if (e.Value != null)
                {
                    // Null or non-numeric values show the empty resource string instead of a stale
                    // reading.
                    if (short.TryParse(e.Value.ToString(), out short val))
                    {
                        // The raw value is in tenths of a degree and is formatted with the culture
                        // from the settings. For example, 235 -> "23.5°C", or "23,5°C" in a
                        // comma-decimal culture.
                        e.Value = $"{string.Format(currentCulture, "{0:F1}", val / 10d)}°C";
                    }
                    else
                    {
                        // A value that is not numeric or lies outside the short range ends up
                        // here, because short.TryParse fails for both.
                        e.Value = Resources.EmptyString;
                    }
                }
                else
                {
                    e.Value = Resources.EmptyString;
                }
            }
            else
            {
                // The literal "OFF" is not taken from resources, so it is not localized like the
                // other texts.
                e.Value = "OFF";
            }
        }

        private void UCBindingChannel_Load(object sender, EventArgs e)
        {
            // The temperature binding gets a Format handler so that the raw bound value is shown
            // through TempConv_Format.
            Binding tbTemperatureBind = AsyncBinding.GetBinding(tbTemperature, "Text", channel, "Temperatur");
            // The Format handler is attached before the binding is added to DataBindings, so the
            // first value shown already goes through TempConv_Format.
            tbTemperatureBind.Format += TempConv_Format;

            // The toggle's Checked state follows channel.Active, which BtnChannelEnable_Click sets
            // only after the device accepts the new mask.
            Binding tsChannelEnableBind = AsyncBinding.GetBinding(tsChannelEnable, "Checked", channel, "Active");

            tbTemperature.DataBindings.Add(tbTemperatureBind);
            tsChannelEnable.DataBindings.Add(tsChannelEnableBind);
            // Fits the font to the name set in the constructor, measured at the label's size now.
            // A later resize does not refit it.
            ChannelNameLabelFont();
        }

        /// <summary>
        /// The event is static, so one handler list is shared by all channel panels. Subscribers
        /// stay referenced until they unsubscribe.
        /// </summary>
        public static event EventHandler<BitArray> ChannelsChanged;

        /// <summary>
        /// Being protected virtual, it lets a derived panel change how the event is raised. The
        /// EventArgs wrapper is unwrapped, so handlers receive the BitArray itself.
        /// </summary>
        protected virtual void OnChannelsChanged(EventArgs<BitArray> e)
        {
            // The sender is always null. Handlers get only the mask, not which panel raised it.
            ChannelsChanged?.Invoke(null, e.Value);
        }

        #region // Designer Code

        /// <summary>
        /// This is the container for designer components. Dispose releases it only when it has been
        /// created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer container is disposed here, and base.Dispose then releases the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Generated layout: it creates the controls, applies the resource layout, and sets the
        /// averaging range to 1..20 with a default of 1 and the offset range to -200.0..300.0 with
        /// one decimal place. It wires the Get and Set buttons, the toggle's Click event, which
        /// runs BtnChannelEnable_Click, and Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBindingChannel));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpTempAvg = new System.Windows.Forms.GroupBox();
            this.btnTempAvgCntSet = new System.Windows.Forms.Button();
            this.btnTempAvgCntGet = new System.Windows.Forms.Button();
            this.nudTempAvgCnt = new System.Windows.Forms.NumericUpDown();
            this.grpTempOffs = new System.Windows.Forms.GroupBox();
            this.btnTempOffSet = new System.Windows.Forms.Button();
            this.btnTempOffGet = new System.Windows.Forms.Button();
            this.nudTempOffs = new System.Windows.Forms.NumericUpDown();
            this.grTemp = new System.Windows.Forms.GroupBox();
            this.tsChannelEnable = new Belsator.Controls.ToggleSwitch();
            this.lblChannelNum = new System.Windows.Forms.Label();
            this.tbIntTime = new System.Windows.Forms.TextBox();
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.grpTempAvg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).BeginInit();
            this.grpTempOffs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).BeginInit();
            this.grTemp.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpTempAvg);
            this.panel1.Controls.Add(this.grpTempOffs);
            this.panel1.Controls.Add(this.grTemp);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            this.btnTempAvgCntSet.Click += new System.EventHandler(this.BtnTempAvgCntSet_Click);
            // 
            // btnTempAvgCntGet
            // 
            resources.ApplyResources(this.btnTempAvgCntGet, "btnTempAvgCntGet");
            this.btnTempAvgCntGet.Name = "btnTempAvgCntGet";
            this.btnTempAvgCntGet.UseVisualStyleBackColor = true;
            this.btnTempAvgCntGet.Click += new System.EventHandler(this.BtnTempAvgCntGet_Click);
            // 
            // nudTempAvgCnt
            // 
            resources.ApplyResources(this.nudTempAvgCnt, "nudTempAvgCnt");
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
            this.nudTempAvgCnt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.btnTempOffSet.Click += new System.EventHandler(this.BtnTempOffSet_Click);
            // 
            // btnTempOffGet
            // 
            resources.ApplyResources(this.btnTempOffGet, "btnTempOffGet");
            this.btnTempOffGet.Name = "btnTempOffGet";
            this.btnTempOffGet.UseVisualStyleBackColor = true;
            this.btnTempOffGet.Click += new System.EventHandler(this.BtnTempOffGet_Click);
            // 
            // nudTempOffs
            // 
            this.nudTempOffs.DecimalPlaces = 1;
            resources.ApplyResources(this.nudTempOffs, "nudTempOffs");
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
            resources.ApplyResources(this.tsChannelEnable, "tsChannelEnable");
            this.tsChannelEnable.Name = "tsChannelEnable";
            this.tsChannelEnable.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OffForeColor = System.Drawing.Color.White;
            this.tsChannelEnable.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsChannelEnable.OnForeColor = System.Drawing.Color.White;
            this.tsChannelEnable.Click += new System.EventHandler(this.BtnChannelEnable_Click);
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "UCBindingChannel";
            this.Load += new System.EventHandler(this.UCBindingChannel_Load);
            this.panel1.ResumeLayout(false);
            this.grpTempAvg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempAvgCnt)).EndInit();
            this.grpTempOffs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOffs)).EndInit();
            this.grTemp.ResumeLayout(false);
            this.grTemp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Starts empty, and the constructor adds the analog and relay sub-panels to it at runtime.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private GroupBox grTemp;
        private TextBox tbIntTime;
        private TextBox tbTemperature;
        private GroupBox grpTempOffs;
        private Button btnTempOffSet;
        private Button btnTempOffGet;
        /// <summary>
        /// Holds the offset in degrees with one decimal. The device side uses tenths of a degree,
        /// so every read and write scales by 10.
        /// </summary>
        private NumericUpDown nudTempOffs;
        private GroupBox grpTempAvg;
        private Button btnTempAvgCntSet;
        private Button btnTempAvgCntGet;
        private NumericUpDown nudTempAvgCnt;
        private Label lblChannelNum;
        /// <summary>
        /// The toggle shows channel.Active through data binding, and its Click handler performs the
        /// device write.
        /// </summary>
        private ToggleSwitch tsChannelEnable;

        #endregion
    }
}
