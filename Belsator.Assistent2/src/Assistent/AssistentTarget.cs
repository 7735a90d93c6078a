/*
 * Wraps one measuring device for the application. It picks a protocol object by bus type and
 * firmware release, keeps one channel object per measuring channel, and turns channel switching,
 * reads and port handling into calls on that protocol object. GetTemperature uses the read type
 * last set by SetReadType and copies one value into each channel. Channel switching changes the
 * channels' Active flags and ActualChannel only after the device accepts the command. Name and
 * visibility changes raise the static ChannelNamesChanged event and the per-instance
 * VisibilityUpdated event, and port operations always end by raising PortUpdated with the current
 * port state.
 */
using Belsator.Device.Models;
using Belsator.Device.Models.Ascii;
using Belsator.Device.Models.Modbus;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;

using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using BusAss2 = Belsator.Assistent2.Properties.Resources;
using static Belsator.Dictionaries.PortErrorDict;
using static Belsator.Dictionaries.CommunicationErrorDict;
using static Belsator.Dictionaries.PortDict;
using static Belsator.Dictionaries.DeviceDict;


namespace Belsator.Assistent2.Assistent {

    /// <summary>
    /// All methods re resulting in update of the channelnames will fire the ChannelNamesChanged event.
    /// </summary>
    public class AssistentTarget : NotifyPropertyChangedBase, IAssistentTarget {
        /// <summary>
        /// Set by SilentClose; when true, Dispose skips BelsatorCom.Reassign.
        /// </summary>
        bool ignoreReassign = false;

        public bool Visible { get; set; } = true;

        /// <summary>
        /// Wait in milliseconds before each poll of the active channel in
        /// TryActivateOneChannelAsync.
        /// </summary>
        const int messDelay = 1000;

        public AssistentTarget(BelsatorItem belsator, IComSettings settings) {
            this.settings = settings;
            belsatorItem = belsator;
            BelsatorRelease = belsator.Release;
            BelsatorHardware = belsator.Hardware;

            // The protocol class follows the bus type. Within each bus type the V2 class is chosen
            // when the release passes CheckRelease(3, 1, 600), otherwise V1. Any other bus type
            // gets the ASCII V2 class.
            switch (belsator.ComType) {
                case ComType.ModbusASCII:
                    if (BelsatorRelease.CheckRelease(3, 1, 600))
                        BelsatorCom = new BelsatorAsciiV2(belsator, settings);
                    else
                        BelsatorCom = new BelsatorAsciiV1(belsator, settings);
                    break;
                case ComType.ModbusRTU:
                    if (BelsatorRelease.CheckRelease(3, 1, 600)) BelsatorCom = new BelsatorModbusV2(belsator, settings);
                    else
                        BelsatorCom = new BelsatorModbusV1(belsator, settings);

                    break;
                default:
                    // You shouldnt be here
                    BelsatorCom = new BelsatorAsciiV2(belsator, settings);
                    break;
            }       // switch

            ChannelList = new List<IChannel>();

            // Channels are numbered from 1, so ChannelList[i] holds channel i + 1; other methods
            // rely on this when they index by Number - 1.
            for (int c = 1; c <= belsator.ChannelCnt; c++)
                ChannelList.Add(new AssistentChannel(c, belsator));

            // A single-channel device always measures channel 1; with more channels, -1 means no
            // single channel has been selected.
            if (belsator.ChannelCnt == 1)
                ActualChannel = 1;
            else
                ActualChannel = -1;     // Initial

            // One bit per channel, all true; ActivateAllChannels sends this mask so every channel
            // is switched on.
            channelArray = new BitArray(belsator.ChannelCnt);
            channelArray.SetAll(true);

        }       // constructor

        /// <summary>
        /// Same setup as the first constructor, but visibility and each channel's settings come
        /// from the profile, which must hold at least ChannelCnt channel entries.
        /// </summary>
        public AssistentTarget(BelsatorItem belsator, IComSettings settings, DeviceProfile profile) {
            this.settings = settings;
            belsatorItem = belsator;
            BelsatorRelease = belsator.Release;
            BelsatorHardware = belsator.Hardware;

            switch (belsator.ComType) {
                case ComType.ModbusASCII:
                    if (BelsatorRelease.CheckRelease(3, 1, 600))
                        BelsatorCom = new BelsatorAsciiV2(belsator, settings);
                    else
                        BelsatorCom = new BelsatorAsciiV1(belsator, settings);
                    break;
                case ComType.ModbusRTU:
                    if (BelsatorRelease.CheckRelease(3, 1, 600)) BelsatorCom = new BelsatorModbusV2(belsator, settings);
                    else
                        BelsatorCom = new BelsatorModbusV1(belsator, settings);

                    break;
                default:
                    // You shouldnt be here
                    BelsatorCom = new BelsatorAsciiV2(belsator, settings);
                    break;
            }       // switch

            Visible = profile.Visible;

            ChannelList = new List<IChannel>();

            for (int c = 1; c <= belsator.ChannelCnt; c++)
                ChannelList.Add(new AssistentChannel(c, belsator, profile.Channel[c - 1]));

            if (belsator.ChannelCnt == 1)
                ActualChannel = 1;
            else
                ActualChannel = -1;     // Initial

            channelArray = new BitArray(belsator.ChannelCnt);
            channelArray.SetAll(true);

        }       // constructor

        /// <summary>
        /// Static event. ChannelNamesChanged affects all channels and devices simultaneously.
        /// </summary>
        public static event EventHandler ChannelNamesChanged;

        /// <summary>
        /// Normal event
        /// </summary>
        public event EventHandler Close;
        public event EventHandler<ISerialPortState> PortUpdated;
        public event EventHandler<bool> VisibilityUpdated;
        public int ActualChannel { get; private set; }
        public int ChannelCnt => belsatorItem.ChannelCnt;

        public List<IChannel> ChannelList { get; private set; }
        public ComType ComType => belsatorItem.ComType;
        public DeviceType DevType => belsatorItem.DevType;
        public IBelsatorCom BelsatorCom { get; }
        public IHardwareConfiguration BelsatorHardware { get; }
        public IReleaseInformation BelsatorRelease { get; }

        public byte ModuleAddress => belsatorItem.BusAddress;

        public string ModuleName => belsatorItem.Name;

        public byte ModuleNumber => belsatorItem.ModuleNumber;
        public string PortName => belsatorItem.PortName;

        public string SerialNumber {
            get => belsatorItem.SerialNum;
            // The serial number comes from the device item and cannot be changed here.
            set => throw new NotSupportedException();
        }

        public void ActivateAllChannels() {

            // Single-channel devices have nothing to switch, so no command is sent.
            if (ChannelCnt == 1) return;

            try {
                Logger.WriteMessage(DeviceDict.SetAllChannel(belsatorItem.SerialNum, channelArray));

                // Channel flags and ActualChannel change only after the device acknowledges; the
                // one-second sleep that follows blocks the calling thread.
                if (BelsatorCom.SetActiveChannel(channelArray) == RspState.Ack) {
                    foreach (var ch in ChannelList)
                        ch.Active = true;

                    ActualChannel = -1;
                    Thread.Sleep(1000);
                } else
                    throw new Exception(CommunicationErrorDict.SetAllChannel);
            } catch (Exception exc) {
                // Every failure, including a refused command thrown just above, is logged with the
                // device serial number and swallowed; callers get no result.
                exc.Data.Add("Device SN", belsatorItem.SerialNum);
                Logger.WriteError(exc);
            }
        }

        public void CloseComPort() {
            try {
                Logger.WriteMessage(PortDict.ClosePort(belsatorItem.PortName));
                // OnClose is raised only when closing did not throw; the finally block reports the
                // port state in both cases.
                BelsatorCom.Close(true);
                OnClose(EventArgs.Empty);
            } catch (Exception exc) {
                exc.Data.Add("Device SN", belsatorItem.SerialNum);
                Logger.WriteError(exc);
            } finally {
                OnPortUpdated(BelsatorCom.GetPortState());
            }
        }

        public void GetActiveChannel() {
            var rsp = BelsatorCom.GetActiveChannel(out var setup);

            // Channel enable flags are updated only when the read succeeds; otherwise the previous
            // flags stay.
            if (rsp == RspState.Ok) {
                foreach (var ch in ChannelList) ch.SetChannelEnabled(setup);
            }
        }

        public void GetTemperature() {
            RspState rsp;
            List<short?> value;
            // The read command follows the current read type; any type not listed here, including
            // the default AverageTemperature, reads average temperatures.
            switch (readType) {
                case ReadType.ActTemperature:
                    rsp = BelsatorCom.GetActualTemps(out value);
                    break;
                case ReadType.Edge:
                    rsp = BelsatorCom.GetEdges(out value);
                    break;
                case ReadType.Quality:
                    rsp = BelsatorCom.GetSignalStrengths(out value);
                    break;
                default:
                    rsp = BelsatorCom.GetAverageTemps(out value);
                    break;
            }

            // Values are copied only when the read succeeded and returned exactly one value per
            // channel. For example, a 4-channel device answering with 3 values leaves all four
            // channels on their previous values.
            if (rsp == RspState.Ok && value.Count == ChannelCnt) {
                for (int i = 0; i < value.Count; i++) {
                    ChannelList[i].Value = value[i];
                }
            }
        }

        public void OpenComPort() {
            try {
                Logger.WriteMessage(PortDict.OpenPort(belsatorItem.PortName));
                BelsatorCom.Open();
            } catch (InvalidOperationException) {
                Logger.WriteMessage(AlreadyOpenPort(belsatorItem.PortName));
            } catch (Exception exc) {
                exc.Data.Add("Device SN", belsatorItem.SerialNum);
                Logger.WriteError(exc);
            } finally {
                OnPortUpdated(BelsatorCom.GetPortState());
            }
        }

        public void Reset() {
            var noNames = false;
            // The non-short-circuit |= makes every channel reset its name; the event then fires
            // once if any ResetName returned true.
            foreach (var ch in ChannelList)
                noNames |= ch.ResetName();

            if (noNames) OnChannelNamesChanged(EventArgs.Empty);
            // Visibility is always reported as true after a reset.
            OnVisibilityUpdated(true);
        }

        public void RestoreChannelSetup(BitArray setup) {
            if (ChannelCnt == 1) return;

            try {
                Logger.WriteMessage(SetChannelSetup(belsatorItem.SerialNum, setup));
                // setup must hold a bit for every channel, with bit n - 1 for channel n. After
                // acknowledgement each channel's Active flag mirrors its bit, so bits 1,0,1 leave
                // channels 1 and 3 on.
                if (BelsatorCom.SetActiveChannel(setup) == RspState.Ack) {
                    foreach (var ch in ChannelList)
                        ch.Active = setup[ch.Number - 1];

                    ActualChannel = -1;
                    Thread.Sleep(1000);
                } else
                    throw new Exception(ErrorDict.ActivChannelSetup);
            } catch (Exception exc) {
                exc.Data.Add("Device SN", belsatorItem.SerialNum);
                Logger.WriteError(exc);
            }
        }

        public void Set(IDeviceProfile profile) {
            var noNames = false;
            // profile.Channel must have at least ChannelCnt entries. Every channel gets its name,
            // and the names event fires once if any SetName returned true.
            for (var i = 0; i < ChannelCnt; i++) {
                noNames |= ChannelList[i].SetName(profile.Channel[i]);
            }

            if (noNames) OnChannelNamesChanged(EventArgs.Empty);
            OnVisibilityUpdated(profile.Visible);
        }

        public void SetReadType(ReadType type) {
            // Stored for later GetTemperature calls and passed to every channel.
            readType = type;
            foreach (var ch in ChannelList) {
                ch.ReadType = readType;
            }
        }

        public void SilentClose() {
            // Raises Close first, then marks the instance so a later Dispose does not call
            // Reassign.
            OnClose(EventArgs.Empty);
            ignoreReassign = true;
        }
        public string ToFileString() => belsatorItem.ToFileString();

        public override string ToString() => belsatorItem.ToString();

        public async Task<IComResult> TryActivateOneChannelAsync(int chNum) {
            var result = ComResult.Success();
            try {
                // A single-channel device is always on channel 1, so success is returned without
                // any bus traffic.
                if (ChannelCnt == 1) return result;

                if (chNum < 1 || chNum > ChannelCnt)
                    return ComResult.Failure(BusAss2.ArgumentError, RspState.Error, ErrorDict.InvalidChannelNumber(chNum, ChannelCnt));
                // Mask with only the requested bit set; for example, chNum 2 on a 4-channel device
                // gives 0,1,0,0.
                var ch = new BitArray(ChannelCnt);
                ch.Set(chNum - 1, true);

                Logger.WriteMessage(SetUniqueChannel(belsatorItem.SerialNum, ch));

                var rsp = BelsatorCom.SetActiveChannel(ch);
                if (rsp != RspState.Ack) return ComResult.Failure(BusAss2.WriteError, rsp, ErrorDict.WriteActivChannel);

                // Polls up to RepeatCounter times, one second apart, until the device reports the
                // requested channel as active. A RepeatCounter of 0 gives an immediate timeout
                // failure, and a failed read ends the loop at once.
                for (int i = 0; i < settings.RepeatCounter; i++) {
                    await Task.Delay(messDelay);

                    rsp = BelsatorCom.GetActualChannel(out var actCh);
                    if (rsp != RspState.Ok)
                        return ComResult.Failure(BusAss2.ReadError, rsp, ErrorDict.ReadActualChannel);

                    // Only now are ActualChannel and the Active flags updated, so they stay
                    // unchanged on every failure path.
                    if (actCh == chNum) {
                        ActualChannel = chNum;
                        foreach (var channel in ChannelList) {
                            channel.Active = ch[channel.Number - 1];
                        }
                        return ComResult.Success();
                    }
                }

                return ComResult.Failure(BusAss2.TimeoutError, RspState.Timeout, CommunicationErrorDict.SetSingleChannel);
            } catch (Exception exc) {
                return ComResult.Failure(BusAss2.UnknownError, exc);
            }
        }
        /// <summary>
        /// The static event carries no sender; subscribers receive null.
        /// </summary>
        protected virtual void OnChannelNamesChanged(EventArgs e) => ChannelNamesChanged?.Invoke(null, e);
        protected virtual void OnClose(EventArgs e) => Close?.Invoke(this, e);
        protected virtual void OnPortUpdated(ISerialPortState e) => PortUpdated?.Invoke(this, e);

        protected virtual void OnVisibilityUpdated(bool e) => VisibilityUpdated?.Invoke(this, e);
        private readonly BitArray channelArray;
        private readonly BelsatorItem belsatorItem;
        private ReadType readType = ReadType.AverageTemperature;
        private readonly IComSettings settings;

        #region Dispose


        // To detect redundant calls
        private bool disposedValue;

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                // Reassign is skipped when SilentClose ran before disposal; repeated Dispose calls
                // do nothing.
                if (!ignoreReassign)
                    BelsatorCom.Reassign();
                disposedValue = true;
            }
        }

        // This code added by VS to properly implement the disposable pattern.
        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }       // class AssistentTarget

}       // namespace Belsator.Assistent2.Assistent
