/*
 * Drives a settings window that reads and writes the parameters of one chosen instrument through
 * its communication object. Choosing an entry in cbFotemps clears the previous instrument's view
 * and selects the new target. It then derives hardware, release and number options from that
 * target and turns on only the panels the hardware and release checks allow. Next it reads the
 * general parameters, builds one UCBindingChannel per channel and reads all channels. Each write
 * button makes the same round trip: a read that must answer RspState.TRUE, a dialog seeded with
 * the read value, a log entry and a write that must answer RspState.OK on confirm, and a final
 * update of its box. Failures are shown through Logger and blank the box or mark the LED row as
 * error. Two static UCBindingChannel events send channel changes and sync requests back to the
 * form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Belsator.Device.Controls;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using Belsator.Views.Controls;


namespace Belsator.Device.Views.Assistant
{
    public partial class FormBindingChannelList : FormChannelListBase<IAssistentTarget>
    {
        #region local

        /// <summary>
        /// Picture buttons for logical relays 1 to 4 in that order, so index i is relay i+1; the
        /// selection handler enables the first min(ChannelCnt, 4) of them.
        /// </summary>
        private readonly UCPictureButton[] relayButtons;
        private readonly ILanguageSettings settings;
        /// <summary>
        /// Targets in the same order as the cbFotemps items, because both constructors add the
        /// items in list order; cbFotemps.SelectedIndex therefore indexes straight into this list.
        /// </summary>
        private readonly List<IAssistentTarget> targets;
        /// <summary>
        /// Mirrors the channel controls placed in flowLayoutPanel1, so the sync and reload loops
        /// reach every control; it is cleared together with the panel whenever the target changes
        /// or the form closes.
        /// </summary>
        private readonly List<UCBindingChannel> listBindingChannel = new List<UCBindingChannel>();

        /// <summary>
        /// Hardware and release data of the selected target, set in CbFotemps_SelectedIndexChanged
        /// and read by ReadDeviceParameter; they stay unset until a target has been chosen.
        /// </summary>
        private IHardwareConfiguration hardware;
        /// <summary>
        /// Formats the channel switch time and is handed to every new channel control, so it must
        /// be set before AddChannelObjects and ReadDeviceParameter run.
        /// </summary>
        private NumericOptions numOpt;
        private IReleaseInformation release;
        /// <summary>
        /// Current state of the sync toggle; it survives a target switch because AddChannelObjects
        /// passes it to every newly built channel control.
        /// </summary>
        private bool synchronization;

        #endregion
        #region external

        /// <summary>
        /// These overrides give the base class the communication object, the selected target and
        /// the date box; the first two are replaced each time a target is picked.
        /// </summary>
        protected override IBelsatorCom BelsatorCom { get; set; }

        protected override IAssistentTarget BelsatorTarget { get; set; }

        protected override ReactTextBox RtbDate { get => tbDate; }

        #endregion
        #region constructors

        /// <summary>
        /// Lists every target in cbFotemps but selects none, so no device is read until the user
        /// picks one, and BelsatorTarget stays null until then.
        /// </summary>
        public FormBindingChannelList(List<IAssistentTarget> list, ILanguageSettings settings)
        {
            InitializeComponent();

            this.settings = settings;

            // The events are static, so every UCBindingChannel instance reports channel changes
            // and sync requests to this form through these handlers.
            UCBindingChannel.ChannelsChanged += UCBindingChannel_ChannelsChanged;
            UCBindingChannel.SyncNeeded += UCBindingChannel_Synchronization;

            // The order matters: index 0 must be relay 1 for the Math.Min loop in the selection
            // handler.
            relayButtons = new UCPictureButton[] { pbLogicalRelay1, pbLogicalRelay2, pbLogicalRelay3, pbLogicalRelay4 };

            targets = list;

            foreach (ITarget target in targets)
            {
                cbFotemps.Items.Add(target.ToString());
            }
        }

        /// <summary>
        /// Wraps the single target in a list so that both constructors share the same selection
        /// path.
        /// </summary>
        public FormBindingChannelList(IAssistentTarget item, ILanguageSettings settings)
        {
            InitializeComponent();

            this.settings = settings;

            UCBindingChannel.ChannelsChanged += UCBindingChannel_ChannelsChanged;
            UCBindingChannel.SyncNeeded += UCBindingChannel_Synchronization;

            relayButtons = new UCPictureButton[] { pbLogicalRelay1, pbLogicalRelay2, pbLogicalRelay3, pbLogicalRelay4 };

            targets = new List<IAssistentTarget>() { item };

            foreach (ITarget target in targets)
            {
                cbFotemps.Items.Add(target.ToString());
            }

            // Setting the index raises CbFotemps_SelectedIndexChanged at once, because
            // InitializeComponent has already attached it. The device is therefore read during
            // construction, before Load attaches the date button handler.
            cbFotemps.SelectedIndex = 0;
        }

        #endregion
        #region eventHandler

        /// <summary>
        /// Reads the analog output form, lets the user pick a new one in an enum dialog and writes
        /// it. The box ends with the written value on success, the read value on cancel, or empty
        /// on any failure.
        /// </summary>
        private void BtnAnalogOut_Click(object sender, EventArgs e)
        {
            DialogEnumResult<AnalogOutputType> dialogResult;
            RspState state;
            string text = null;

            try
            {
                // A read counts as successful only on RspState.TRUE, while the write below needs
                // RspState.OK. Any other state becomes a CommunicationException carrying the
                // matching read or write label.
                state = BelsatorCom.GetAnalogForm(out AnalogOutputType analogOutput);
                if (state == RspState.TRUE)
                {
                    dialogResult = EnumDialog.Show(Properties.Resources.AnalogOutput, analogOutput);
                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        // The log entry is written before the device is asked, so it is kept even
                        // when the write then fails.
                        Logger.WriteMessage(DeviceDict.WriteAnalogForm(BelsatorTarget.SerialNumber, dialogResult.Value.GetDisplayDescription()));

                        state = BelsatorCom.SetAnalogForm(dialogResult.Value);
                        if (state == RspState.OK)
                        {
                            text = dialogResult.Value.GetDisplayDescription();
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteAnalogFormError, state);
                        }
                    }
                    else
                    {
                        text = analogOutput.GetDisplayDescription();
                    }

                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadAnalogFormError, state);
                }
            }
            catch (CommunicationException com)
            {
                // A CommunicationException supplies its own label, and every other exception is
                // reported as an unknown error; both paths empty the box.
                Logger.ShowError(com.Label, com);
                text = String.Empty;

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                text = String.Empty;
            }
            finally
            {
                // Runs on every path, so the box always shows the outcome of this attempt: the new
                // value, the read value, or empty after an error.
                tbAnalogOut.Text = text;
            }
        }
        /// <summary>
        /// The same read, dialog and write round trip for the channel switch time, with the value
        /// passed through numOpt in both directions.
        /// </summary>
        private void BtnChannelChangeDelay_Click(object sender, EventArgs e)
        {
            RspState state;
            string text = null;


            try
            {
                state = BelsatorCom.GetChannelSwitchTime(out ushort channelSwitchTime);

                if (state == RspState.TRUE)
                {
                    // numOpt turns the raw ushort into the decimal the dialog starts with, and
                    // FormatString turns values back into display text. Which NumericOptions
                    // applies was chosen from the release check when the target was selected.
                    DialogUshortResult dialogResult = InputDialog.ShowUshort(
                        Properties.Resources.ChannelSwitchTime,
                        Properties.Resources.TimeUnit,
                        numOpt,
                        numOpt.GetDecimal(channelSwitchTime));

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteChannelChangeDelay(BelsatorTarget.SerialNumber, numOpt.FormatString(dialogResult.Value)));

                        state = BelsatorCom.SetChannelSwitchTime(dialogResult.Value);
                        if (state == RspState.OK)
                        {
                            text = numOpt.FormatString(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteChannelSwitch, state);
                        }
                    }
                    else
                    {
                        text = numOpt.FormatString(channelSwitchTime);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadChannelSwitch, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);
                text = String.Empty;

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                text = String.Empty;
            }
            finally
            {

                tbChannelChangeDelay.Text = text;
            }
        }
        /// <summary>
        /// Reads the active channel mask, lets the user edit it for ChannelCnt channels and writes
        /// it. The resulting mask then goes to the LED row and to every IChannel of the target.
        /// </summary>
        private void BtnChannelsEnable_Click(object sender, EventArgs e)
        {
            try
            {
                RspState state = BelsatorCom.GetActiveChannel(out BitArray channelsEnable);
                if (state == RspState.TRUE)
                {
                    DialogBitArrayResult dialogResult = BitArrayDialog.Show(Properties.Resources.SelectedChannel, BelsatorTarget.ChannelCnt, channelsEnable, true);

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.SetChannelSetup(BelsatorTarget.SerialNumber, dialogResult.Value));

                        state = BelsatorCom.SetActiveChannel(dialogResult.Value);

                        if (state == RspState.OK)
                        {
                            // The LED row and each channel object get the same mask so they agree.
                            // On cancel the same is done with the mask just read, which also
                            // refreshes an outdated display.
                            clrChannelEnabled.SetChannelEnabled(dialogResult.Value);

                            foreach (IChannel channel in BelsatorTarget.ChannelList)
                            {
                                channel.SetChannelEnabled(dialogResult.Value);
                            }
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteActivChannelError, state);
                        }
                    }
                    else
                    {
                        clrChannelEnabled.SetChannelEnabled(channelsEnable);

                        foreach (IChannel channel in BelsatorTarget.ChannelList)
                        {
                            channel.SetChannelEnabled(channelsEnable);
                        }
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadActivChannelError, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);
                // A failure marks the LED row as error, so an old mask does not stay visible.
                clrChannelEnabled.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                clrChannelEnabled.SetError();
            }
        }
        /// <summary>
        /// Reads the log configuration, edits it in LogConfigDialog and writes it. The mode box
        /// gets the mode description, and the interval box gets the interval only in Timer mode.
        /// </summary>
        private void BtnLogConf_Click(object sender, EventArgs e)
        {
            DialogLogConfigResult dialogResult;
            RspState state;
            string mode = null;
            string interval = null;

            try
            {
                state = BelsatorCom.GetLogConfig(out ILogConfig logConf);

                if (state == RspState.TRUE)
                {
                    dialogResult = LogConfigDialog.Show(Properties.Resources.LogConfig, logConf);
                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(
                            DeviceDict.WriteLogConf(
                                BelsatorTarget.SerialNumber,
                                dialogResult.Value.Modus.GetDisplayDescription()));

                        state = BelsatorCom.SetLogConfig(dialogResult.Value);
                        if (state == RspState.OK)
                        {
                            // Off and Bootup clear the interval box, and only Timer shows
                            // Interval. A Modus outside these three cases leaves both strings
                            // null, so the finally block empties both boxes.
                            switch (dialogResult.Value.Modus)
                            {
                                case DeviceLogMode.Off:
                                    {
                                        mode = DeviceLogMode.Off.GetDisplayDescription();
                                        interval = null;

                                        break;
                                    }
                                case DeviceLogMode.Bootup:
                                    {
                                        mode = DeviceLogMode.Bootup.GetDisplayDescription();
                                        interval = null;
                                        break;
                                    }
                                case DeviceLogMode.Timer:
                                    {
                                        mode = DeviceLogMode.Timer.GetDisplayDescription();
                                        interval = dialogResult.Value.Interval.ToString();
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteLogConfError, state);
                        }
                    }
                    else
                    {
                        // The same mapping as above, applied to the configuration just read when
                        // the dialog is cancelled.
                        switch (logConf.Modus)
                        {
                            case DeviceLogMode.Off:
                                {
                                    mode = DeviceLogMode.Off.GetDisplayDescription();
                                    interval = null;

                                    break;
                                }
                            case DeviceLogMode.Bootup:
                                {
                                    mode = DeviceLogMode.Bootup.GetDisplayDescription();
                                    interval = null;
                                    break;
                                }
                            case DeviceLogMode.Timer:
                                {
                                    mode = DeviceLogMode.Timer.GetDisplayDescription();
                                    interval = logConf.Interval.ToString();
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadLogConfError, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);
                mode = String.Empty;
                interval = String.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                mode = String.Empty;
                interval = String.Empty;
            }
            finally
            {
                // Both boxes are set together on every path, with String.Empty after an error.
                tbLogMode.Text = mode;
                tbLogInterval.Text = interval;
            }
        }
        /// <summary>
        /// Reads and writes the bus address as a byte, using dialog options built from 1, 255 and
        /// NumericDepth.NONE; the box handling matches the other write buttons.
        /// </summary>
        private void BtnModbusId_Click(object sender, EventArgs e)
        {
            DialogByteResult dialogResult;
            RspState state;
            string text = null;

            try
            {
                state = BelsatorCom.GetModbusID(out byte modbusID);

                if (state == RspState.TRUE)
                {
                    NumericOptions modbusOptions = new NumericOptions(1, 255, NumericDepth.NONE);
                    // The byte is widened to decimal to seed the dialog.
                    dialogResult = InputDialog.ShowByte(Properties.Resources.ModbusID, Properties.Resources.ID, modbusOptions, Convert.ToDecimal(modbusID));

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteModbusID(BelsatorTarget.SerialNumber, Convert.ToString(dialogResult.Value)));

                        state = BelsatorCom.SetModbusID(dialogResult.Value);

                        if (state == RspState.OK)
                        {
                            text = Convert.ToString(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteModbusIDError, state);
                        }
                    }
                    else
                    {
                        text = Convert.ToString(modbusID);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadModbusIDError, state);
                }
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
                text = String.Empty;

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                text = String.Empty;
            }
            finally
            {
                tbModbusID.Text = text;
            }
        }
        /// <summary>
        /// GetRelayTarget returns the masks of both relays at once, Item1 for K3 and Item2 for K4.
        /// This handler shows and writes only Item1 and leaves K4 untouched.
        /// </summary>
        private void BtnRelay3Change_Click(object sender, EventArgs e)
        {
            try
            {
                RspState state = BelsatorCom.GetRelayTarget(out Tuple<BitArray, BitArray> relayTargets);

                if (state == RspState.TRUE)
                {
                    // The last argument is false here, whereas the active channel dialog passes
                    // true.
                    DialogBitArrayResult dialogResult = BitArrayDialog.Show(Properties.Resources.SelectedChannel, BelsatorTarget.ChannelCnt, relayTargets.Item1, false);
                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteRelay3Conf(BelsatorTarget.SerialNumber, dialogResult.Value));

                        state = BelsatorCom.SetRelay3Target(dialogResult.Value);

                        if (state == RspState.OK)
                        {
                            clrRelayK3.SetChannelEnabled(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteRelay3ConfError, state);
                        }
                    }
                    else
                    {
                        clrRelayK3.SetChannelEnabled(relayTargets.Item1);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadRelay3ConfError, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);
                clrRelayK3.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                clrRelayK3.SetError();
            }
        }
        /// <summary>
        /// Mirrors the K3 handler, using Item2, SetRelay4Target and clrRelayK4.
        /// </summary>
        private void BtnRelay4Change_Click(object sender, EventArgs e)
        {
            try
            {
                RspState state = BelsatorCom.GetRelayTarget(out Tuple<BitArray, BitArray> relayTargets);

                if (state == RspState.TRUE)
                {
                    DialogBitArrayResult dialogResult = BitArrayDialog.Show(Properties.Resources.SelectedChannel, BelsatorTarget.ChannelCnt, relayTargets.Item2, false);

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteRelay4Conf(BelsatorTarget.SerialNumber, dialogResult.Value));

                        state = BelsatorCom.SetRelay4Target(dialogResult.Value);

                        if (state == RspState.OK)
                        {
                            clrRelayK4.SetChannelEnabled(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteRelay4ConfError, state);
                        }
                    }
                    else
                    {
                        clrRelayK4.SetChannelEnabled(relayTargets.Item2);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadRelay4ConfError, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);
                clrRelayK4.SetError();
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                clrRelayK4.SetError();
            }
        }
        /// <summary>
        /// The reload buttons repeat the full reads without any dialog: channel data here and
        /// general parameters below.
        /// </summary>
        private void BtnReloadChannelParams_Click(object sender, EventArgs e)
        {
            ReadAllChannels();
        }
        private void BtnReloadGeneral_Click(object sender, EventArgs e)
        {
            ReadDeviceParameter();
        }
        /// <summary>
        /// Spectrum averaging count as a byte, with dialog options built from 1, 10 and
        /// NumericDepth.NONE; the round trip and box handling match the other write buttons.
        /// </summary>
        private void BtnSpecAvgCnt_Click(object sender, EventArgs e)
        {
            DialogByteResult dialogResult;
            RspState state;
            string text = null;

            try
            {
                state = BelsatorCom.GetSpecAveraging(out byte averaging);
                if (state == RspState.TRUE)
                {
                    NumericOptions specOpt = new NumericOptions(1, 10, NumericDepth.NONE);
                    dialogResult = InputDialog.ShowByte(Properties.Resources.SpecAveraging, Properties.Resources.Amount, specOpt, Convert.ToDecimal(averaging));

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteSpecAvg(BelsatorTarget.SerialNumber, Convert.ToString(dialogResult.Value)));

                        state = BelsatorCom.SetSpecAveraging(dialogResult.Value);
                        if (state == RspState.OK)
                        {
                            text = Convert.ToString(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteSpecAvgError, state);
                        }
                    }
                    else
                    {
                        text = Convert.ToString(averaging);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadSpecAvgError, state);
                }
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
                text = String.Empty;

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                text = String.Empty;

            }
            finally
            {

                tbSpecAvgCnt.Text = text;
            }
        }
        /// <summary>
        /// Smoothing uses the same options and flow as averaging, with GetSpecSmooth and
        /// SetSpecSmooth.
        /// </summary>
        private void BtnSpecSmooth_Click(object sender, EventArgs e)
        {
            DialogByteResult dialogResult;
            RspState state;
            string text = null;

            try
            {
                state = BelsatorCom.GetSpecSmooth(out byte smooth);
                if (state == RspState.TRUE)
                {
                    NumericOptions specOpt = new NumericOptions(1, 10, NumericDepth.NONE);
                    dialogResult = InputDialog.ShowByte(Properties.Resources.SpecSmoothing, Properties.Resources.Amount, specOpt, Convert.ToDecimal(smooth));

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(DeviceDict.WriteSpecSmooth(BelsatorTarget.SerialNumber, Convert.ToString(dialogResult.Value)));

                        state = BelsatorCom.SetSpecSmooth(dialogResult.Value);

                        if (state == RspState.OK)
                        {
                            text = Convert.ToString(dialogResult.Value);
                        }
                        else
                        {
                            throw new CommunicationException(Properties.Resources.WriteSpecSmoothError, state);
                        }
                    }
                    else
                    {
                        text = Convert.ToString(smooth);
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadSpecSmoothError, state);
                }
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
                text = String.Empty;

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
                text = String.Empty;

            }
            finally
            {

                tbSpecSmooth.Text = text;
            }
        }
        /// <summary>
        /// Makes the link image and the synchronization flag follow the checkbox, then copies the
        /// flag to every channel control currently shown.
        /// </summary>
        private void CbChannelSync_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox box)
            {
                if (box.Checked)
                {
                    box.BackgroundImage = Belsator.Device.Properties.Resources.link_medium;

                    synchronization = true;
                }
                else
                {
                    box.BackgroundImage = Belsator.Device.Properties.Resources.unlink_medium;

                    synchronization = false;
                }
            }

            // Runs even if the sender is not a CheckBox; the existing flag is then pushed again
            // unchanged.
            foreach (UCBindingChannel bindingChannel in listBindingChannel)
            {
                bindingChannel.Synchronized = synchronization;
            }
        }
        /// <summary>
        /// Loads the chosen target: it resets the view, selects the target and its communication
        /// object, derives the number options, turns on the panels the hardware supports, and then
        /// reads everything.
        /// </summary>
        private void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first selection there is nothing to tear down; the designer already starts
            // the output and logging panels with their disabled backgrounds.
            if (BelsatorTarget != null)
            {
                ClearDeviceParameter();
                flowLayoutPanel1.Controls.Clear();
                foreach (UCBindingChannel bindingChannel in listBindingChannel)
                {
                    bindingChannel.Dispose();
                }
                listBindingChannel.Clear();
            }

            // Picks the target by index into targets, which lines up with the combo items.
            BelsatorTarget = targets[cbFotemps.SelectedIndex];
            BelsatorCom = BelsatorTarget.BelsatorCom;

            hardware = BelsatorTarget.BelsatorHardware;
            release = BelsatorTarget.BelsatorRelease;
            // The release check chooses between two NumericOptions: zero to 2097.1m with
            // NumericDepth.ONE, or zero to 0xFF with NumericDepth.NONE. The choice formats the
            // switch time and is passed into each channel control.
            if (release.CheckRelease(3, 1, 204))
            {
                numOpt = new NumericOptions(decimal.Zero, 2097.1m, NumericDepth.ONE);
            }
            else
            {
                numOpt = new NumericOptions(decimal.Zero, Convert.ToDecimal(0xFF), NumericDepth.NONE);
            }

            try
            {
                tbSerialNum.Text = BelsatorTarget.SerialNumber;
                tbFWRelease.Text = release.FirmwareRelease;
                tbFWLibRel.Text = release.FirmwareLibraryRelease;

                // The LED row is resized to the target's channel count, replacing the designer's
                // Length of 4; the K3 and K4 rows below follow the same rule.
                clrChannelEnabled.Length = BelsatorTarget.ChannelCnt;

                // The output panel background becomes active when either analog or relay hardware
                // is present. The analog box needs analog hardware and a passing release check,
                // and the write button additionally needs AnalogType.ECD2.
                if (hardware.Analog != AnalogType.NONE || hardware.Relay != RelayType.NONE)
                {
                    panelOutput.BackgroundImage = Properties.Resources.outback;
                }

                if (hardware.Analog != AnalogType.NONE && release.CheckRelease(3, 1, 202))
                {
                    lblAnalogOut.Visible = true;
                    tbAnalogOut.Visible = true;

                    if (hardware.Analog == AnalogType.ECD2)
                    {
                        btnAnalogOut.Visible = true;
                    }
                }

                // The K3 and K4 target rows appear only for RelayType.MA_RELAY, and the logical
                // relay buttons only for RelayType.LogicRelay.
                if (hardware.Relay == RelayType.MA_RELAY)
                {
                    pRelayExtended.Visible = true;

                    clrRelayK3.Length = BelsatorTarget.ChannelCnt;
                    clrRelayK4.Length = BelsatorTarget.ChannelCnt;
                }

                if (hardware.Relay == RelayType.LogicRelay)
                {
                    pRelayLogic.Visible = true;

                    // With ChannelCnt 2, only relay buttons 1 and 2 are enabled; with 8 channels,
                    // the Math.Min cap stops the loop at four.
                    for (int i = 0; i < Math.Min(BelsatorTarget.ChannelCnt, 4); i++)
                    {
                        relayButtons[i].Enabled = true;
                    }
                }

                // Logging hardware shows the date, mode and interval boxes with their labels and
                // buttons, and switches the panel to its active background.
                if (hardware.Logging)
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

                // The bus address controls are enabled only for Modbus hardware reached over
                // something other than ComType.UART; ReadDeviceParameter uses the same test before
                // reading the address.
                if (hardware.Modbus && BelsatorTarget.ComType != ComType.UART)
                {
                    lblModbusId.Enabled = true;
                    tbModbusID.Enabled = true;
                    btnModbusId.Enabled = true;
                }

                // The sync toggle is shown only when CheckRelease(3, 1, 600) holds;
                // ClearDeviceParameter hides it again.
                if (release.CheckRelease(3, 1, 600))
                {
                    cbChannelSync.Visible = true;
                }

                // This order is required: AddChannelObjects fills listBindingChannel, which
                // ReadAllChannels iterates, and both rely on the numOpt choice made above.
                ReadDeviceParameter();
                AddChannelObjects();
                ReadAllChannels();
            }
            catch (Exception ex)
            {
                // Any exception during setup shows an unknown error; the panels switched on before
                // it stay as they are.
                Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }
        /// <summary>
        /// Returns every device box and panel to the state of a target without optional hardware,
        /// so the selection handler only has to turn on what the next target supports.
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

            pRelayExtended.Visible = false;
            pRelayLogic.Visible = false;
            foreach (UCPictureButton relayButton in relayButtons)
            {
                relayButton.Enabled = false;
            }

            panelLogging.BackgroundImage = Properties.Resources.logback_disabled;

            lblDate.Visible = false;
            lblLogMode.Visible = false;
            lblLogInterval.Visible = false;

            tbDate.Visible = false;
            tbLogMode.Visible = false;
            tbLogInterval.Visible = false;

            btnDateTime.Visible = false;
            btnLogMod.Visible = false;

            tbModbusID.Text = null;
            lblModbusId.Enabled = false;
            tbModbusID.Enabled = false;
            btnModbusId.Enabled = false;

            cbChannelSync.Visible = false;
        }
        private void FormBindingChannelList_Load(object sender, EventArgs e)
        {
            // The date button gets its Click handler here, at load, instead of in
            // InitializeComponent like the other buttons.
            btnDateTime.Click += BtnDateTime_Click;
        }
        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The same teardown as a target switch, so the channel controls leave flowLayoutPanel1
            // and listBindingChannel before the form closes.
            UCBindingChannel.ChannelsChanged -= UCBindingChannel_ChannelsChanged;
            UCBindingChannel.SyncNeeded -= UCBindingChannel_Synchronization;
            if (BelsatorTarget != null)
            {
                ClearDeviceParameter();
                flowLayoutPanel1.Controls.Clear();
                foreach (UCBindingChannel bindingChannel in listBindingChannel)
                {
                    bindingChannel.Dispose();
                }
                listBindingChannel.Clear();
            }
        }

        /// <summary>
        /// Reads one logical relay's configuration, edits it in RelayLogicDialog and writes it
        /// back. No box on the form shows this value, so success has no visible effect and failures
        /// only produce the error message.
        /// </summary>
        private void LogicalRelay_Click(object sender, EventArgs e)
        {
            DialogRelayLogicResult dialogResult;
            RspState state;
            // The relay number comes from the sender's Tag; the designer gives the four picture
            // buttons ButtonTag values 1 to 4.
            int number = Convert.ToInt32(((Button)sender).Tag);

            try
            {
                state = BelsatorCom.GetRelayLogic(number, out IRelayLogic relayLogic);
                if (state == RspState.TRUE)
                {
                    dialogResult = RelayLogicDialog.Show(Properties.Resources.RelayLogic, number, relayLogic, BelsatorTarget.ChannelCnt);

                    if (dialogResult.DialogResult == DialogResult.OK)
                    {
                        Logger.WriteMessage(RelayDict.WriteRelayLogic(BelsatorTarget.SerialNumber, number, dialogResult.Value.ToString()));

                        state = BelsatorCom.SetRelayLogic(number, dialogResult.Value);
                        if (state != RspState.OK)
                        {
                            throw new CommunicationException(Properties.Resources.WriteRelayLogicError, state);
                        }
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadRelayLogicError, state);
                }
            }
            catch (CommunicationException com)
            {
                Logger.ShowError(com.Label, com);

            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        /// <summary>
        /// Refreshes the channel data: it updates the active mask on the LED row and on each
        /// IChannel, then reads the integration times and asks every channel control to reload with
        /// them.
        /// </summary>
        private void ReadAllChannels()
        {
            try
            {
                Logger.WriteMessage(DeviceDict.ReadAllChannel(BelsatorTarget.SerialNumber));

                if (BelsatorCom.GetActiveChannel(out BitArray channelsEnable) == RspState.TRUE)
                {
                    clrChannelEnabled.SetChannelEnabled(channelsEnable);

                    foreach (IChannel channel in BelsatorTarget.ChannelList)
                    {
                        channel.SetChannelEnabled(channelsEnable);
                    }
                }
                else
                {
                    // A failed mask read only marks the LED row; the integration times and channel
                    // reloads below still run.
                    clrChannelEnabled.SetError();
                }

                _ = BelsatorCom.GetIntegrationTimes(out List<ushort> integrationTimes);

                foreach (UCBindingChannel bindingChannel in listBindingChannel)
                {
                    // ReadChannelFlag.All asks each control to reload all its data, using the list
                    // just read.
                    bindingChannel.InvalidateChannel(ReadChannelFlag.All, integrationTimes);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.ReadAllChannelsError, ex);
            }
        }

        /// <summary>
        /// When a channel control reports a changed mask, the LED row is updated to match it.
        /// </summary>
        private void UCBindingChannel_ChannelsChanged(object sender, BitArray e)
        {
            clrChannelEnabled.SetChannelEnabled(e);
        }
        /// <summary>
        /// Sync requests go to every channel control in the list, including the sender, with the
        /// given flag and null instead of integration times.
        /// </summary>
        private void UCBindingChannel_Synchronization(object sender, ReadChannelFlag e)
        {
            foreach (UCBindingChannel channel in listBindingChannel)
            {

                channel.InvalidateChannel(e, null);
            }
        }
        #endregion
        #region methods

        /// <summary>
        /// Builds one UCBindingChannel per IChannel of the target, in ChannelList order. Each
        /// shares the target's communication object, hardware, numOpt and language settings, and
        /// starts with the current sync flag.
        /// </summary>
        private void AddChannelObjects()
        {
            foreach (IChannel item in BelsatorTarget.ChannelList)
            {
                UCBindingChannel bc = new UCBindingChannel(item, BelsatorCom, BelsatorTarget.BelsatorHardware, numOpt, settings)
                {
                    Synchronized = synchronization
                };
                flowLayoutPanel1.Controls.Add(bc);

                // Each control is kept in listBindingChannel as well as in the panel, so later
                // loops can walk the list instead of the panel's controls.
                listBindingChannel.Add(bc);
            }
        }

        /// <summary>
        /// Reads all general parameters one after another. A failed read blanks its box or marks
        /// its LED row and the next read still runs; only an exception stops the rest and shows
        /// ReadDeviceParameterError.
        /// </summary>
        public void ReadDeviceParameter()
        {
            try
            {
                Logger.WriteMessage(DeviceDict.ReadDeviceParameter(BelsatorTarget.SerialNumber));

                if (BelsatorCom.GetSpecAveraging(out byte averaging) == RspState.TRUE)
                {
                    tbSpecAvgCnt.Text = Convert.ToString(averaging);
                }
                else
                {
                    tbSpecAvgCnt.Text = String.Empty;
                }

                if (BelsatorCom.GetSpecSmooth(out byte smooth) == RspState.TRUE)
                {
                    tbSpecSmooth.Text = Convert.ToString(smooth);
                }
                else
                {
                    tbSpecSmooth.Text = String.Empty;
                }

                if (BelsatorCom.GetChannelSwitchTime(out ushort switchTime) == RspState.TRUE)
                {
                    // Formatted through numOpt as in the switch time dialog, so numOpt must
                    // already be set.
                    tbChannelChangeDelay.Text = numOpt.FormatString(switchTime);
                }
                else
                {
                    tbChannelChangeDelay.Text = String.Empty;
                }

                if (BelsatorCom.GetActiveChannel(out BitArray channelsEnable) == RspState.TRUE)
                {
                    clrChannelEnabled.SetChannelEnabled(channelsEnable);
                }
                else
                {
                    clrChannelEnabled.SetError();
                }

                // The optional reads below run under the same hardware and release tests that made
                // their controls visible in the selection handler.
                if (hardware.Analog != AnalogType.NONE && release.CheckRelease(3, 1, 202))
                {
                    if (BelsatorCom.GetAnalogForm(out AnalogOutputType analogType) == RspState.TRUE)
                    {
                        tbAnalogOut.Text = analogType.GetDisplayDescription();
                    }
                    else
                    {
                        tbAnalogOut.Text = String.Empty;
                    }
                }

                if (hardware.Relay == RelayType.MA_RELAY)
                {
                    // One call supplies both relay masks, so a failed read marks both the K3 and
                    // the K4 rows.
                    if (BelsatorCom.GetRelayTarget(out Tuple<BitArray, BitArray> relayTargets) == RspState.TRUE)
                    {
                        clrRelayK3.SetChannelEnabled(relayTargets.Item1);
                        clrRelayK4.SetChannelEnabled(relayTargets.Item2);
                    }
                    else
                    {
                        clrRelayK3.SetError();
                        clrRelayK4.SetError();
                    }
                }

                if (hardware.Modbus && BelsatorTarget.ComType != ComType.UART)
                {
                    if (BelsatorCom.GetModbusID(out byte modbusID) == RspState.TRUE)
                    {
                        tbModbusID.Text = Convert.ToString(modbusID);
                    }
                    else
                    {
                        tbModbusID.Text = String.Empty;
                    }
                }

                if (hardware.Logging)
                {
                    if (BelsatorCom.GetSystemTime(out DateTime systemTime) == RspState.TRUE)
                    {
                        // Shows the device clock as day.month.year with 24-hour time.
                        tbDate.Text = systemTime.ToString("dd.MM.yyyy HH:mm:ss");
                    }
                    else
                    {
                        tbDate.Text = String.Empty;
                    }

                    if (BelsatorCom.GetLogConfig(out ILogConfig dialogUshortResult) == RspState.TRUE)
                    {
                        // The same Off, Bootup and Timer mapping as in BtnLogConf_Click; any other
                        // Modus leaves both boxes unchanged.
                        switch (dialogUshortResult.Modus)
                        {
                            case DeviceLogMode.Off:
                                {
                                    tbLogMode.Text = DeviceLogMode.Off.GetDisplayDescription();
                                    tbLogInterval.Text = null;

                                    break;
                                }
                            case DeviceLogMode.Bootup:
                                {
                                    tbLogMode.Text = DeviceLogMode.Bootup.GetDisplayDescription();
                                    tbLogInterval.Text = null;
                                    break;
                                }
                            case DeviceLogMode.Timer:
                                {
                                    tbLogMode.Text = DeviceLogMode.Timer.GetDisplayDescription();
                                    tbLogInterval.Text = dialogUshortResult.Interval.ToString();
                                    break;
                                }
                        }
                    }
                    else
                    {
                        tbLogMode.Text = String.Empty;
                        tbLogInterval.Text = String.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.ReadDeviceParameterError, ex);
            }
        }
        #endregion
    }
}
