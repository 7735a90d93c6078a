/*
 * Shows and edits the general parameters of one selected device and hosts one channel control per
 * device channel. The user picks a target in the combo box. The selection handler caches that
 * target's communication, hardware and release objects, chooses the numeric options for time
 * values and shows only the panels the hardware supports. It then reads the general parameters,
 * builds the channel controls and reads all channels, in that order. Each edit button reads the
 * current value from the device, opens a dialog seeded with it, writes the new value back, and
 * shows the written value, the unchanged read value, or an empty field after an error. A static
 * channel-change event is subscribed in the constructors and removed on closing, when the channel
 * controls are also disposed.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Dict = Belsator.Dictionaries;
using Util = Belsator.Utilities;
using Win = Belsator.Views;

namespace Belsator.Device.Views.Assistant
{
    using UCBindingChannel = Controls.UCBindingChannel;

    public partial class FormChannelList : Form
    {
        /// <summary>
        /// Targets offered in the combo box; the combo index is used directly as the index into
        /// this list, so both must keep the same order.
        /// </summary>
        private readonly List<IAssistentTarget> mTargets;
        /// <summary>
        /// Channel controls created for the current target. They are kept here so they can be
        /// disposed on a target change or on closing, and so ReadAllChannels can push integration
        /// times into each one.
        /// </summary>
        private readonly List<Controls.UCBindingChannel> listTempChannel = new List<Controls.UCBindingChannel>();
        private readonly ILanguageSettings settings;
        /// <summary>
        /// Logging source for this form; its Task and Stack values tag every log message and error
        /// box written below.
        /// </summary>
        private readonly Util.Source source;
        /// <summary>
        /// Numeric options for switch and integration times. They are replaced on each target
        /// selection, depending on the release check, and passed to every channel control. They
        /// must be set before AddChannelObjects or ReadDeviceParameter run.
        /// </summary>
        private Util.NumericOptions inttimeOpt;
        /// <summary>
        /// The communication, hardware and release objects are copied from mTarget when a target is
        /// selected and are null until then; every handler and read method goes through them
        /// without a null check.
        /// </summary>
        private IBelsaTorCom mBelsatorCom;
        private IHardwareConfiguration mBelsatorHardware;
        private IReleaseInformation mBelsatorRelease;

        // device
        private IAssistentTarget mTarget;

        /// <summary>
        /// Constructor for a list of targets: it fills the combo box from each target's ToString
        /// but selects nothing, so no device is loaded until the user picks an entry and the
        /// selection handler runs.
        /// </summary>
        public FormChannelList(List<IAssistentTarget> list, ILanguageSettings settings)
        {
            // InitializeComponent must run first so that cbFotemps exists before items are added
            // to it.
            InitializeComponent();
            source = new Util.Source(nameof(FormChannelList), "Moduleinstellungen");
            this.settings = settings;

            // ChannelsChanged is reached through the type name, so it is a static event; the form
            // stays subscribed, and reachable through the event, until FormClosing removes the
            // handler.
            UCBindingChannel.ChannelsChanged += UCTempChannel_ChannelsChanged;
            mTargets = list;
            // Items are added in list order, which is what lets the selection handler index
            // mTargets with the combo index.
            foreach (var e in mTargets)
                cbFotemps.Items.Add(e.ToString());
        }

        /// <summary>
        /// Constructor for a single target: it wraps the target in a one-element list and selects
        /// index 0, which raises SelectedIndexChanged and loads the device before the constructor
        /// returns.
        /// </summary>
        public FormChannelList(IAssistentTarget item, ILanguageSettings settings)
        {
            InitializeComponent();
            source = new Util.Source(nameof(FormChannelList), "Moduleinstellungen");
            // settings must be assigned before SelectedIndex is set below, because the selection
            // handler passes it to each channel control it creates.
            this.settings = settings;

            UCBindingChannel.ChannelsChanged += UCTempChannel_ChannelsChanged;

            mTargets = new List<IAssistentTarget>() { item };
            foreach (var e in mTargets)
                cbFotemps.Items.Add(e.ToString());
            // Changing the index from -1 to 0 raises CbFotemps_SelectedIndexChanged synchronously;
            // that handler reads the device and builds the channel controls.
            cbFotemps.SelectedIndex = 0;
        }

        #region ReadFromDevice

        /// <summary>
        /// Reads the general parameters from the current device and fills the read-only fields.
        /// Each value is read on its own: a response other than RspState.Data blanks that field, or
        /// puts an LED row into its error state, and the method moves on. Only an exception stops
        /// the remaining reads, and it is shown as one error. Needs a selected target, because the
        /// cached device objects are used directly.
        /// </summary>
        public void ReadDeviceParameter()
        {
            try
            {
                // The log entry is written before any device access, so a read that fails later
                // still leaves a trace of the attempt.
                Logger.WriteMessage(source.Task, Dict.DeviceDict.ReadDeviceParameter);

                // read and setting
                if (mBelsatorCom.GetSpecAveraging(out var result) == RspState.Data)
                    tbSpecAvgCnt.Text = Convert.ToString(result);
                else
                    tbSpecAvgCnt.Text = string.Empty;

                // read and setting
                if (mBelsatorCom.GetSpecSmooth(out result) == RspState.Data)
                    tbSpecSmooth.Text = Convert.ToString(result);
                else
                    tbSpecSmooth.Text = string.Empty;

                // read and setting
                if (mBelsatorCom.GetChannelSwitchTime(out var value) == RspState.Data)
                    tbChannelChangeDelay.Text = inttimeOpt.FormatString(value);
                else
                    tbChannelChangeDelay.Text = string.Empty;

                // The active-channel bits fill the LED row; on a failed read the row shows its
                // error state instead of keeping stale bits.
                if (mBelsatorCom.GetActiveChannel(out var bitVal) == RspState.Data)
                {
                    clrChannelEnabled.SetChannelEnabled(bitVal);
                }
                else
                    clrChannelEnabled.SetError();

                //read analog form
                if (mBelsatorHardware.Analog != AnalogType.HWNo && mBelsatorRelease.CheckRelease(3, 1, 202))
                {
                    // The analog form is read only when the hardware has an analog output and the
                    // release check passes, the same condition that makes the analog fields
                    // visible; true is shown as Voltage and false as Current.
                    if (mBelsatorCom.GetAnalogForm(out var analogType) == RspState.Data)
                        tbAnalogOut.Text = ((analogType == true ) ? AnalogOutputType.Voltage : AnalogOutputType.Current).GetDisplayDescription();
                    else
                        tbAnalogOut.Text = string.Empty;
                }

                // read relays
                if (mBelsatorHardware.Relay == RelayType.FourRelays)
                {
                    // One call returns both relay targets: Item1 fills the K3 row and Item2 the K4
                    // row, and a failed read puts both rows into error.
                    if (mBelsatorCom.GetRelayTarget(out var resultB) == RspState.Data)
                    {
                        clrRelayK3.SetChannelEnabled(resultB.Item1);
                        clrRelayK4.SetChannelEnabled(resultB.Item2);
                    }
                    else
                    {
                        clrRelayK3.SetError();
                        clrRelayK4.SetError();
                    }
                }

                // read date
                if (mBelsatorHardware.Logging)
                {
                    // The device time is shown in the fixed pattern dd.MM.yyyy HH:mm:ss, the same
                    // pattern BtnDateTime_Click uses for its display.
                    if (mBelsatorCom.GetSystemTime(out var d) == RspState.Data)
                        tbDate.Text = d.ToString("dd.MM.yyyy HH:mm:ss");
                    else
                        tbDate.Text = string.Empty;

                    if (mBelsatorCom.GetLogConfig(out var tdc) == RspState.Data)
                    {
                        // Only OverInterval shows an interval and the other two modes clear it; a
                        // mode value not listed here leaves both fields as they were.
                        switch (tdc.Modus)
                        {
                            case DeviceLogMode.Disabled:
                                tbLogMode.Text = DeviceLogMode.Disabled.GetDisplayDescription();
                                tbLogInterval.Text = null;
                                break;

                            case DeviceLogMode.EveryChnage:
                                tbLogMode.Text = DeviceLogMode.EveryChnage.GetDisplayDescription();
                                tbLogInterval.Text = null;
                                break;

                            case DeviceLogMode.OverInterval:
                                tbLogMode.Text = DeviceLogMode.OverInterval.GetDisplayDescription();
                                tbLogInterval.Text = tdc.Interval.ToString();
                                break;
                        }
                    }
                    else
                    {
                        tbLogMode.Text = string.Empty;
                        tbLogInterval.Text = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers the whole try block, so an exception in an early read skips
                // all later reads and leaves those fields with their previous text.
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ReadDeviceParameterError, ex.Message);
            }
        }

        #endregion ReadFromDevice

        #region Additional Functions

        /// <summary>
        /// Creates one UCBindingChannel per entry of the current target's ChannelList, in list
        /// order. Each one is added to the flow panel for display and recorded in listTempChannel.
        /// inttimeOpt and settings must already be set. A second call without clearing first would
        /// add a second set of controls.
        /// </summary>
        private void AddChannelObjects()
        {
            foreach (var e in mTarget.ChannelList)
            {
                var channel = new Controls.UCBindingChannel(e, mBelsatorCom, mTarget.BelsatorHardware, inttimeOpt, settings);
                flowLayoutPanel1.Controls.Add(channel);
                listTempChannel.Add(channel);
            }
        }

        #endregion Additional Functions

        #region EventHanlder

        /// <summary>
        /// Changes the analog output form. The current form is read first and turned into a dialog
        /// index (true to 1, false to 0). On OK the chosen index is written back as a boolean (1 to
        /// true) and its display text is shown; on cancel the form that was read is shown again. A
        /// failed read raises ArgumentException, a failed write raises InvalidOperationException,
        /// and each catch blanks the value that finally writes into tbAnalogOut.
        /// </summary>
        private void BtnAnalogOut_Click(object sender, EventArgs e)
        {
            Util.DialogSelectedIndexResult result;
            string value = null;
            try
            {
                if (mBelsatorCom.GetAnalogForm(out var analogType) == RspState.Data)
                {
                    result = Win.AnalogDialog.Show(Properties.Resources.AnalogOutput, analogType == true ? 1 : 0);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        // The dialog index is cast straight to AnalogOutputType for the log text
                        // and the display, so the enum's numeric values must follow the dialog's
                        // index order.
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteAnalogForm, ((AnalogOutputType)result.Value).GetDisplayDescription());
                        if (mBelsatorCom.SetAnalogForm(result.Value == 1) == RspState.OK)
                        {
                            value = ((AnalogOutputType)result.Value).GetDisplayDescription();
                        }
                        else
                        {
                            // Throwing here sends the write failure to the
                            // InvalidOperationException catch, which shows the write-error
                            // caption.
                            throw new InvalidOperationException(Dict.ErrorDict.WriteAnalogForm);
                        }
                    }
                    else
                    {
                        value = ((analogType == true) ? AnalogOutputType.Voltage : AnalogOutputType.Current).GetDisplayDescription();
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadAnalogForm);
            }
            catch (ArgumentException ex)
            {
                // Besides the read failure thrown above, this catch also takes any
                // ArgumentException raised by the dialog or a conversion, all shown under the
                // argument-error caption.
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                value = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                value = string.Empty;
            }
            catch (Exception ex)
            {
                // The general Exception catch has to stay last, because C# rejects a catch clause
                // that follows one for its base type.
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                value = string.Empty;
            }
            finally
            {
                // finally copies value into the field on every path, so after an error the field
                // is empty, and otherwise it matches what the device last reported or accepted.
                tbAnalogOut.Text = value;
            }
        }

        /// <summary>
        /// Edits the channel switch time with the same read, dialog, write and display flow. The
        /// raw device value is converted by inttimeOpt.GetDecimal for the dialog. The ushort the
        /// dialog returns is written unchanged and formatted with inttimeOpt.FormatString for both
        /// the log and the field, so the text depends on which options the target selection chose.
        /// </summary>
        private void BtnChannelChangeDelay_Click(object sender, EventArgs e)
        {
            Util.DialogUshortResult result;
            string value = null;
            try
            {
                if (mBelsatorCom.GetChannelSwitchTime(out var switchTime) == RspState.Data)
                {
                    result = Win.InputDialog.ShowUshort(Properties.Resources.ChannelSwitchTime, Properties.Resources.TimeUnitString, inttimeOpt, inttimeOpt.GetDecimal(switchTime));
                    if (result.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteChannelChangeDelay, inttimeOpt.FormatString(result.Value));
                        if (mBelsatorCom.SetChannelSwitchTime(result.Value) == RspState.OK)
                        {
                            value = inttimeOpt.FormatString(result.Value);
                        }
                        else
                        {
                            throw new InvalidOperationException(Dict.ErrorDict.WriteChannelSwitch);
                        }
                    }
                    else
                    {
                        value = inttimeOpt.FormatString(switchTime);
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadChannelSwitch);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                value = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                value = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                value = string.Empty;
            }
            finally
            {
                tbChannelChangeDelay.Text = value;
            }
        }

        /// <summary>
        /// Edits which channels are active. The current bit set is read, shown in a bit dialog
        /// sized to mTarget.ChannelCnt, and written back on OK. After a successful write, or on
        /// cancel, the bits go both to the LED row and to every channel in mTarget.ChannelList, so
        /// the models match the device. Any failure only marks the LED row as an error and leaves
        /// the channel models unchanged.
        /// </summary>
        private void BtnChannelsEnable_Click(object sender, EventArgs e)
        {
            try
            {
                if (mBelsatorCom.GetActiveChannel(out var activChannel) == RspState.Data)
                {
                    var result = Win.BitArrayDialog.Show(Properties.Resources.SelectedChannel, mTarget.ChannelCnt, activChannel, true);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        // The new bit set is logged in hexadecimal before the write, so the log
                        // shows the attempt even if the write fails.
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteChannelEnable, result.Value.ConvertToHexadecimal());
                        if (mBelsatorCom.SetActiveChannel(result.Value) == RspState.OK)
                        {
                            clrChannelEnabled.SetChannelEnabled(result.Value);
                            foreach (var e1 in mTarget.ChannelList)
                            {
                                e1.SetChannelEnabled(result.Value);
                            }
                        }
                        else
                            throw new InvalidOperationException(Dict.ErrorDict.WriteActivChannel);
                    }
                    else
                    {
                        // On cancel the freshly read bits are applied again, which also brings the
                        // row and the models back in line with the device.
                        clrChannelEnabled.SetChannelEnabled(activChannel);
                        foreach (var e2 in mTarget.ChannelList)
                        {
                            e2.SetChannelEnabled(activChannel);
                        }
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadActivChannel);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                clrChannelEnabled.SetError();
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                clrChannelEnabled.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                clrChannelEnabled.SetError();
            }
        }

        /// <summary>
        /// Sets the device clock: the current device time seeds the dialog. On OK the chosen time
        /// is formatted once, and that same text is logged and, after a successful write,
        /// displayed.
        /// </summary>
        private void BtnDateTime_Click(object sender, EventArgs e)
        {
            Util.DialogDateTimeResult result;
            string value = null;
            try
            {
                if (mBelsatorCom.GetSystemTime(out var date) == RspState.Data)
                {
                    result = Win.DateTimeDialog.Show(Properties.Resources.DeviceTime, date);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        var text = result.Value.ToString("dd.MM.yyyy HH:mm:ss");
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteDeviceTime, text);
                        if (mBelsatorCom.SetSystemTime(result.Value) == RspState.OK)
                        {
                            value = text;
                        }
                        else
                        {
                            throw new InvalidOperationException(Dict.ErrorDict.WriteDeviceTime);
                        }
                    }
                    else
                    {
                        value = date.ToString("dd.MM.yyyy HH:mm:ss");
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadDeviceTime);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                value = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                value = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                value = string.Empty;
            }
            finally
            {
                tbDate.Text = value;
            }
        }

        /// <summary>
        /// Edits the log configuration. The received configuration seeds the dialog; on OK the new
        /// one is written and shown, and on cancel the received one is shown. In both branches only
        /// OverInterval produces interval text, while Disabled and EveryChnage set it to null. Any
        /// failure sets both fields to empty strings, and finally writes mode and interval together
        /// so the two fields stay consistent.
        /// </summary>
        private void BtnLogConf_Click(object sender, EventArgs e)
        {
            Util.DialogLogConfigResult result;
            string mode = null;
            string interval = null;
            try
            {
                if (mBelsatorCom.GetLogConfig(out var receive) == RspState.Data)
                {
                    result = Win.LogConfigDialog.Show(Properties.Resources.LogConfig, receive);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        // Only the mode goes into the log message; the interval does not appear in
                        // it.
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteLogConf, result.Value.Modus.GetDisplayDescription());
                        if (mBelsatorCom.SetLogConfig(result.Value) == RspState.OK)
                        {
                            switch (result.Value.Modus)
                            {
                                case DeviceLogMode.Disabled:
                                    mode = DeviceLogMode.Disabled.GetDisplayDescription();
                                    interval = null;
                                    break;

                                case DeviceLogMode.EveryChnage:
                                    mode = DeviceLogMode.EveryChnage.GetDisplayDescription();
                                    interval = null;
                                    break;

                                case DeviceLogMode.OverInterval:
                                    mode = DeviceLogMode.OverInterval.GetDisplayDescription();
                                    interval = result.Value.Interval.ToString();
                                    break;
                            }
                        }
                        else
                        {
                            throw new InvalidOperationException(Dict.ErrorDict.WriteLogConf);
                        }
                    }
                    else
                    {
                        switch (receive.Modus)
                        {
                            case DeviceLogMode.Disabled:
                                mode = DeviceLogMode.Disabled.GetDisplayDescription();
                                interval = null;
                                break;

                            case DeviceLogMode.EveryChnage:
                                mode = DeviceLogMode.EveryChnage.GetDisplayDescription();
                                interval = null;
                                break;

                            case DeviceLogMode.OverInterval:
                                mode = DeviceLogMode.OverInterval.GetDisplayDescription();
                                interval = receive.Interval.ToString();
                                break;
                        }
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadLogConf);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                mode = string.Empty;
                interval = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                mode = string.Empty;
                interval = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                mode = string.Empty;
                interval = string.Empty;
            }
            finally
            {
                tbLogMode.Text = mode;
                tbLogInterval.Text = interval;
            }
        }

        /// <summary>
        /// Edits the channel set assigned to relay K3. Both relay targets are read, but only Item1
        /// is offered and only SetRelay3Target is called, so K4 is left alone. On cancel the read
        /// bits are applied again, and any failure puts only the K3 row into its error state.
        /// </summary>
        private void BtnRelay3Change_Click(object sender, EventArgs e)
        {
            try
            {
                if (mBelsatorCom.GetRelayTarget(out var receive) == RspState.Data)
                {
                    var result = Win.BitArrayDialog.Show(Properties.Resources.SelectedChannel, mTarget.ChannelCnt, receive.Item1, false);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteRelay3Conf, result.Value.ConvertToHexadecimal());
                        if (mBelsatorCom.SetRelay3Target(result.Value) == RspState.OK)
                        { clrRelayK3.SetChannelEnabled(result.Value); }
                        else
                            throw new InvalidOperationException(Dict.ErrorDict.WriteRelay3Conf);
                    }
                    else
                    { clrRelayK3.SetChannelEnabled(receive.Item1); }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadRelay3Conf);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                clrRelayK3.SetError();
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                clrRelayK3.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                clrRelayK3.SetError();
            }
        }

        /// <summary>
        /// Same flow as BtnRelay3Change_Click for relay K4, using Item2 and SetRelay4Target; only
        /// the K4 row is changed or marked as an error.
        /// </summary>
        private void BtnRelay4Change_Click(object sender, EventArgs e)
        {
            try
            {
                if (mBelsatorCom.GetRelayTarget(out var receive) == RspState.Data)
                {
                    var result = Win.BitArrayDialog.Show(Properties.Resources.SelectedChannel, mTarget.ChannelCnt, receive.Item2, false);
                    if (result.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteRelay4Conf, result.Value.ConvertToHexadecimal());
                        if (mBelsatorCom.SetRelay4Target(result.Value) == RspState.OK)
                        { clrRelayK4.SetChannelEnabled(result.Value); }
                        else
                            throw new InvalidOperationException(Dict.ErrorDict.WriteRelay4Conf);
                    }
                    else
                    { clrRelayK4.SetChannelEnabled(receive.Item2); }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadRelay4Conf);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                clrRelayK4.SetError();
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                clrRelayK4.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                clrRelayK4.SetError();
            }
        }

        /// <summary>
        /// Reads the active channels and integration times again without rebuilding the channel
        /// controls.
        /// </summary>
        private void BtnReloadChannelParams_Click(object sender, EventArgs e)
        {
            ReadAllChannels();
        }

        /// <summary>
        /// Reads only the general parameters again; panel visibility and inttimeOpt stay as the
        /// last target selection set them.
        /// </summary>
        private void BtnReloadGeneral_Click(object sender, EventArgs e)
        {
            ReadDeviceParameter();
        }

        /// <summary>
        /// Edits the spectrum averaging count with the same read, dialog, write and display flow. A
        /// new NumericOptions(1, 10, false) is built on each click for the byte input dialog, and
        /// the value read from the device, converted to decimal, seeds it.
        /// </summary>
        private void BtnSpecAvgCnt_Click(object sender, EventArgs e)
        {
            Util.DialogByteResult result;
            string value = null;

            try
            {
                if (mBelsatorCom.GetSpecAveraging(out var receive) == RspState.Data)
                {
                    var options = new Util.NumericOptions(1, 10, false);
                    result = Win.InputDialog.ShowByte(Properties.Resources.SpecAveraging, Properties.Resources.Amount, options, Convert.ToDecimal(receive));
                    if (result.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteSpecAvg, Convert.ToString(result.Value));
                        if (mBelsatorCom.SetSpecAveraging(result.Value) == RspState.OK)
                        {
                            value = Convert.ToString(result.Value);
                        }
                        else
                        {
                            throw new InvalidOperationException(Dict.ErrorDict.WriteSpecAvg);
                        }
                    }
                    else
                    {
                        value = Convert.ToString(receive);
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadSpecAvg);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                value = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                value = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                value = string.Empty;
            }
            finally
            {
                tbSpecAvgCnt.Text = value;
            }
        }

        /// <summary>
        /// Same flow as BtnSpecAvgCnt_Click for the smoothing value, with its own getter, setter,
        /// titles and error texts.
        /// </summary>
        private void BtnSpecSmooth_Click(object sender, EventArgs e)
        {
            Util.DialogByteResult result;
            string value = null;

            try
            {
                if (mBelsatorCom.GetSpecSmooth(out var receive) == RspState.Data)
                {
                    var options = new Util.NumericOptions(1, 10, false);
                    result = Win.InputDialog.ShowByte(Properties.Resources.SpecSmoothing, Properties.Resources.Amount, options, Convert.ToDecimal(receive));
                    if (result.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(source.Task, Dict.DeviceDict.WriteSpecSmooth, Convert.ToString(result.Value));
                        if (mBelsatorCom.SetSpecSmooth(result.Value) == RspState.OK)
                        {
                            value = Convert.ToString(result.Value);
                        }
                        else
                        {
                            throw new InvalidOperationException(Dict.ErrorDict.WriteSpecSmooth);
                        }
                    }
                    else
                    {
                        value = Convert.ToString(receive);
                    }
                }
                else
                    throw new ArgumentException(Dict.ErrorDict.ReadSpecSmooth);
            }
            catch (ArgumentException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ArgumentErrorString, ex.Message);
                value = string.Empty;
            }
            catch (InvalidOperationException ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.WriteErrorString, ex.Message);
                value = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
                value = string.Empty;
            }
            finally
            {
                tbSpecSmooth.Text = value;
            }
        }

        /// <summary>
        /// Switches the form to the target chosen in the combo box. If a target was already loaded,
        /// its fields are reset and hidden and its channel controls are disposed and removed first,
        /// so nothing from the previous device stays on screen. Then the new target's objects are
        /// cached, inttimeOpt is chosen, the supported panels are shown, and the device is read.
        /// </summary>
        private void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mTarget != null)
            {
                ClearDeviceParameter();
                // Controls are disposed before the flow panel is cleared, because Controls.Clear
                // by itself only detaches them from the panel.
                foreach (var c in listTempChannel)
                    c.Dispose();
                flowLayoutPanel1.Controls.Clear();
                listTempChannel.Clear();
            }

            // The selected index is used directly as the list index, which relies on the
            // constructors having added the combo items in mTargets order.
            mTarget = mTargets[cbFotemps.SelectedIndex];
            mBelsatorCom = mTarget.BelsaTorCom;
            mBelsatorHardware = mTarget.BelsatorHardware;
            mBelsatorRelease = mTarget.BelsatorRelease;

            // The numeric options are chosen from the release check before anything reads times,
            // because ReadDeviceParameter and every new channel control format values with
            // inttimeOpt.
            if (mBelsatorRelease.CheckRelease(3, 1, 204))
                inttimeOpt = new Util.NumericOptions(0, 2097.1m, true);
            else
                inttimeOpt = new Util.NumericOptions(0, 255, false);

            try
            {
                tbSerialNum.Text = mTarget.SerialNumber;
                tbFWRelease.Text = mBelsatorRelease.FWRelease;
                tbFWLibRel.Text = mBelsatorRelease.FWLibRelease;
                // Setting Length before the reads sizes the LED row to this device's channel
                // count, so the bits applied later fit it.
                clrChannelEnabled.Length = mTarget.ChannelCnt;

                // The output panel gets its active background if either an analog output or any
                // relay exists, even when none of the fields below becomes visible.
                if (mBelsatorHardware.Analog != AnalogType.HWNo ||
                    mBelsatorHardware.Relay != RelayType.NoRelays)
                {
                    panelOutput.BackgroundImage = Properties.Resources.outback;
                }

                // The analog fields appear under the same condition ReadDeviceParameter uses to
                // read the analog form; the edit button appears only for bidirectional hardware,
                // so other analog types show the value read-only.
                if (mBelsatorHardware.Analog != AnalogType.HWNo && mBelsatorRelease.CheckRelease(3, 1, 202))
                {
                    lblAnalogOut.Visible = true;
                    tbAnalogOut.Visible = true;

                    if (mBelsatorHardware.Analog == AnalogType.Bidirektional)
                    {
                        btnAnalogOut.Visible = true;
                    }
                }

                // The relay rows and buttons are shown only for the four-relay variant, and their
                // rows are sized to the channel count just like the active-channel row.
                if (mBelsatorHardware.Relay == RelayType.FourRelays)
                {
                    lblRelay_03_Function.Visible = true;
                    lblRelay_04_Function.Visible = true;
                    clrRelayK3.Visible = true;
                    clrRelayK4.Visible = true;
                    BtnRelay3Change.Visible = true;
                    BtnRelay4Change.Visible = true;

                    clrRelayK3.Length = mTarget.ChannelCnt;
                    clrRelayK4.Length = mTarget.ChannelCnt;
                }

                // The logging panel and its fields become active only when the hardware reports
                // logging, the same condition ReadDeviceParameter uses to read the time and log
                // configuration.
                if (mBelsatorHardware.Logging)
                {
                    panelLogging.BackgroundImage = Properties.Resources.logback;
                    lblDate.Visible = true;
                    lblLogMode.Visible = true;
                    lblLogInterval.Visible = true;

                    tbDate.Visible = true;
                    tbLogMode.Visible = true;
                    tbLogInterval.Visible = true;

                    btnDateTime.Visible = true;
                    btnLogMod.Visible = true;
                }

                // Order matters here: general parameters first, then the channel controls are
                // built, and only then ReadAllChannels, which pushes integration times into
                // listTempChannel and would find nothing if it ran before AddChannelObjects.
                ReadDeviceParameter();

                AddChannelObjects();

                ReadAllChannels();
            }
            catch (Exception ex)
            {
                // An exception here, for example from AddChannelObjects, skips the remaining
                // steps, so the form can show the header fields without any channel controls.
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.UnknownErrorString, ex.Message);
            }
        }

        /// <summary>
        /// Resets the form to the state with no device features: text fields emptied, the optional
        /// output and logging fields hidden, and both panel backgrounds set to their disabled
        /// images. The selection handler relies on this so that it only has to enable the parts the
        /// new hardware supports.
        /// </summary>
        private void ClearDeviceParameter()
        {
            tbSerialNum.Text = "";
            tbFWRelease.Text = "";
            tbFWLibRel.Text = "";

            tbSpecAvgCnt.Text = null;
            tbSpecSmooth.Text = null;
            tbChannelChangeDelay.Text = null;

            panelOutput.BackgroundImage = Properties.Resources.outback_disabled;
            tbAnalogOut.Text = null;
            lblAnalogOut.Visible = false;
            tbAnalogOut.Visible = false;
            btnAnalogOut.Visible = false;

            lblRelay_03_Function.Visible = false;
            lblRelay_04_Function.Visible = false;
            clrRelayK3.Visible = false;
            clrRelayK4.Visible = false;
            BtnRelay3Change.Visible = false;
            BtnRelay4Change.Visible = false;

            panelLogging.BackgroundImage = Properties.Resources.logback_disabled;
            lblDate.Visible = false;
            lblLogMode.Visible = false;
            lblLogInterval.Visible = false;

            tbDate.Visible = false;
            tbLogMode.Visible = false;
            tbLogInterval.Visible = false;

            btnDateTime.Visible = false;
            btnLogMod.Visible = false;
        }

        /// <summary>
        /// Unsubscribes the static event first, so the closing form no longer receives channel
        /// changes, then does the same cleanup as a target change.
        /// </summary>
        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            UCBindingChannel.ChannelsChanged -= UCTempChannel_ChannelsChanged;
            if (mTarget != null)
            {
                ClearDeviceParameter();
                foreach (var c in listTempChannel)
                    c.Dispose();
                flowLayoutPanel1.Controls.Clear();
                listTempChannel.Clear();
            }
        }

        /// <summary>
        /// Refreshes all channels from the device. The active-channel bits go to the LED row and to
        /// every channel model in mTarget.ChannelList, and the integration times go to each channel
        /// control through InvalidateChannel. A failed bit read marks the row as an error, but the
        /// integration times are still read.
        /// </summary>
        private void ReadAllChannels()
        {
            try
            {
                Logger.WriteMessage(source.Task, Dict.DeviceDict.ReadAllChannel);

                if (mBelsatorCom.GetActiveChannel(out var result) == RspState.Data)
                {
                    clrChannelEnabled.SetChannelEnabled(result);
                    foreach (var e in mTarget.ChannelList)
                    {
                        e.SetChannelEnabled(result);
                    }
                }
                else
                    clrChannelEnabled.SetError();

                var state = mBelsatorCom.GetIntegrationTimes(out var value);
                // A response other than Data is reported with the state's name instead of an
                // exception message, and the channel controls keep their previous values.
                if (state == RspState.Data)
                {
                    foreach (var e in listTempChannel)
                        e.InvalidateChannel(value);
                }
                else
                    Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ReadAllChannelsError, state.ToString());
            }
            catch (Exception ex)
            {
                Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Properties.Resources.ReadAllChannelsError, ex.Message);
            }
        }

        /// <summary>
        /// Raised by any channel control through the static event; it only updates the LED row and
        /// does not write anything to the device.
        /// </summary>
        private void UCTempChannel_ChannelsChanged(object sender, BitArray e)
        {
            clrChannelEnabled.SetChannelEnabled(e);
        }

        #endregion EventHanlder
    }
}
