/*
 * Wraps one connected device as an assistant target. It chooses an ASCII or Modbus communication
 * object from the device's ComType, creates one AssistentChannel per device channel, and keeps
 * those channel objects in step with the device. The channel-selection methods send a bit mask
 * with SetActiveChannel and, when the device answers legalTransfer, copy the mask into each
 * channel's Active flag. GetActiveChannel and GetTemperature read state back from the device and
 * push it into the channels. Port open and close report the resulting port state through
 * PortUpdated, and name changes made by Reset or Set are announced once through the static
 * ChannelNamesChanged event. Devices with a single channel skip all channel switching.
 */
using Belsator.Device.Models;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Belsator.Assistent2.Properties;

namespace Belsator.Assistent2.Assistent
{
    public class AssistentTarget : NotifyPropertyChangedBase, IAssistentTarget
    {


        #region Fields

        /// <summary>
        /// Pause in milliseconds after a successful channel switch and before each confirmation
        /// poll in ActivateOneChannel.
        /// </summary>
        private const int messDelay = 1000;
        private readonly BitArray channelArray;
        private readonly BelsaTorItem belsaTorItem;
        private readonly IComSettings settings;
        private readonly Source source;
        /// <summary>
        /// 1-based number of the channel last selected with ActivateOneChannel. A value of -1 means
        /// none is selected, except on single-channel devices, where the constructors set it to 1.
        /// </summary>
        private int actualChannel = -1;
        /// <summary>
        /// Chooses between averaged (the default) and actual temperatures in GetTemperature;
        /// changed by SetTemperaturMode.
        /// </summary>
        private bool averageTemp = true;

        #endregion Fields

        #region Constructors

        public AssistentTarget(BelsaTorItem belsator, IComSettings settings)
        {

            source = new Source(nameof(AssistentTarget),
                          "Gerät SN=" + belsator.SerialNum + ":");
            this.settings = settings;
            belsaTorItem = belsator;
            BelsatorRelease = belsator.Release;
            BelsatorHardware = belsator.Hardware;

            switch (belsator.ComType)
            {
                case ComType.Ascii:
                    BelsaTorCom =new BelsaTorAscii(belsator, Settings.Default);
                    break;
                case ComType.Modbus:
                    BelsaTorCom = new BelsaTorModbus(belsator, Settings.Default);
                    break;
                // Any ComType other than Ascii or Modbus falls back to the ASCII implementation.
                default:
                    BelsaTorCom = new BelsaTorAscii(belsator, Settings.Default);
                    break;
            }

            ChannelList = new List<IChannel>();
            // Channels are numbered from 1, so list index i-1 holds channel i.
            for (int i = 1; i <= belsator.ChannelCnt; i++)
            {
                ChannelList.Add(new AssistentChannel(i,belsator));
            }

            if (belsator.ChannelCnt == 1)
            {
                actualChannel = 1;
            }

            // intern nur zum Aktivieren von allen Kanäle verwendet.
            channelArray = new BitArray((int)belsator.ChannelCnt);
            channelArray.SetAll(true);
        }

        public AssistentTarget(BelsaTorItem belsator, IComSettings settings, DeviceProfile profile)
        {

            source = new Source(nameof(AssistentTarget),
                          "Gerät SN=" + belsator.SerialNum + ":");

            this.settings = settings;
            belsaTorItem = belsator;
            BelsatorRelease = belsator.Release;
            BelsatorHardware = belsator.Hardware;

            switch (belsator.ComType)
            {
                case ComType.Ascii:
                    BelsaTorCom = new BelsaTorAscii(belsator, Settings.Default);
                    break;
                case ComType.Modbus:
                    BelsaTorCom = new BelsaTorModbus(belsator, Settings.Default);
                    break;
                default:
                    BelsaTorCom = new BelsaTorAscii(belsator, Settings.Default);
                    break;
            }

            Visible = profile.Visible;

            ChannelList = new List<IChannel>();
            for (int i = 1; i <= belsator.ChannelCnt; i++)
            {
                // Channel names come from the profile by position; the profile must hold at least
                // ChannelCnt names or indexing throws.
                ChannelList.Add(new AssistentChannel(i, belsator, profile.Channel[i-1]));
            }

            if (belsator.ChannelCnt == 1)
            {
                actualChannel = 1;
            }

            // intern nur zum Aktivieren von allen Kanäle verwendet.
            channelArray = new BitArray((int)belsator.ChannelCnt);
            channelArray.SetAll(true);
        }

        #endregion Constructors

        #region Events

        public static event EventHandler ChannelNamesChanged;
        public event EventHandler Close;
        public event EventHandler<ISerialPortState> PortUpdated;
        public event EventHandler<bool> VisibilityUpdated;

        #endregion Events

        #region Properties

        public int ChannelCnt => belsaTorItem.ChannelCnt;

        public List<IChannel> ChannelList { get; private set; }

        public IBelsaTorCom BelsaTorCom { get; }

        public IHardwareConfiguration BelsatorHardware { get; }

        public IReleaseInformation BelsatorRelease { get; }

        public string ModelName => belsaTorItem.Name;

        public byte ModelNumber => belsaTorItem.Address;

        public string PortName => belsaTorItem.PortName;

        public bool Visible { get; set; } = true;

        public string SerialNumber
        {
            get => belsaTorItem.SerialNum;
        }

        public int SetChannel
        {
            get => actualChannel;
        }
        public ComType ComType => belsaTorItem.ComType;

        #endregion Properties

        #region Methods


        public void ActivateAllChannels(string task)
        {
            if (ChannelCnt == 1)
                return;

            Logger.WriteMessage(task, DeviceDict.SetAllChannel);
            if (BelsaTorCom.SetActiveChannel(channelArray) == RspState.legalTransfer)
            {
                foreach (IChannel channel in ChannelList)
                {
                    channel.Active = true;
                }
                Thread.Sleep(messDelay);
            }
            else
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                                  ErrorDict.ActivAllChannel);
            }
        }

        public bool ActivateOneChannel(int chNum, string destTask)
        {
            if (ChannelCnt == 1)
            {
                // only one Channel - do nothing
                return true;
            }
            else
            {
                // Only the requested bit is set, e.g. ChannelCnt 4 and chNum 3 give bits 0 to 3 as
                // false, false, true, false. A chNum outside 1..ChannelCnt makes Set throw.
                BitArray activeChannel = new BitArray(ChannelCnt);
                activeChannel.Set((chNum - 1), true);
                Logger.WriteMessage(destTask, DeviceDict.SetUniqueChannel, chNum.ToString());
                if (BelsaTorCom.SetActiveChannel(activeChannel) == RspState.legalTransfer)
                {
                    // actualChannel is updated as soon as the device accepts the command, before
                    // the switch is confirmed, so it stays changed even when the method later
                    // returns false.
                    actualChannel = chNum;
                    // Polls the device up to RepeatCounter times, waiting messDelay before each
                    // read, and succeeds on the first read that reports chNum. With RepeatCounter
                    // 0, or with no matching read, the method falls through to false and the
                    // channels' Active flags are left untouched.
                    for (int n = 0; n < settings.RepeatCounter; n++)
                    {
                        Thread.Sleep(messDelay);
                        if (BelsaTorCom.GetActualChannel(out byte actChannel) == RspState.goodResponse &&
                            actChannel == chNum)
                        {
                            // Channel is set
                            foreach (IChannel channel in ChannelList)
                            {
                                channel.Active = activeChannel[channel.Number - 1];
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                                   ErrorDict.SetChannel);
                }
            }
            return false;
        }

        public void CloseComPort(string task)
        {
            try
            {
                Logger.WriteMessage(task, PortDict.ClosePort, belsaTorItem.PortName);
                BelsaTorCom.Close();
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                                  ErrorDict.ClosePort);
            }
            finally
            {
                // Runs whether or not Close threw, so listeners always get the current port state.
                OnPortUpdated(BelsaTorCom.GetPortState());
            }
        }

        public void GetActiveChannel()
        {

            RspState rsp = BelsaTorCom.GetActiveChannel(out BitArray actChannel);
            if (rsp == RspState.goodResponse)
            {
                foreach (IChannel channel in ChannelList)
                {
                    // Each channel picks its own bit from the device's mask by its number.
                    channel.SetChannelEnabled(actChannel);
                }
            }
        }

        public void GetTemperature()
        {
            RspState rsp;
            List<short?> temps;

            if (averageTemp)
            {
                rsp = BelsaTorCom.GetAverageTemps(out temps);
            }
            else
            {
                rsp = BelsaTorCom.GetActualTemps(out temps);
            }

            // Temperatures are applied only if the device returned one value per channel; any
            // other count leaves all channel temperatures as they were. Values are matched by
            // position, so temps[0] goes to channel 1.
            if (rsp == RspState.goodResponse && temps.Count == ChannelCnt)
            {
                for (int i = 0; i < temps.Count; i++)
                {
                    ChannelList[i].Temperatur = temps[i];
                }
            }
        }

        public void OpenComPort(string task)
        {
            try
            {
                Logger.WriteMessage(task, PortDict.OpenPort, belsaTorItem.PortName);
                BelsaTorCom.Open();
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from Open is treated as an already open port and
                // logged as a message rather than an error.
                Logger.WriteMessage(task, ErrorDict.AlreadyOpenPort);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                                  ErrorDict.OpenPort);
            }
            finally
            {
                OnPortUpdated(BelsaTorCom.GetPortState());
            }
        }

        public void Reset()
        {
            var resetName = false;
            foreach (IChannel channel in ChannelList)
            {
                // The non-short-circuit |= makes every channel reset its name even after one has
                // already reported a change, so the event below is raised at most once.
                resetName |= channel.ResetName();
            }

            if (resetName)
                OnChannelNamesChanged(EventArgs.Empty);

            // VisibilityUpdated(true) is raised on every reset, whether or not any name changed.
            OnVisibilityUpdated(true);
        }

        public void RestoreChannelSetup(BitArray setup, string task)
        {

            if (ChannelCnt == 1)
            {
                //sonstige Kanäle werden nicht geändert
                return;
            }

            // The mask is logged in hexadecimal before it is sent.
            Logger.WriteMessage(task, DeviceDict.SetChannelSetup, BitArrayExtension.ConvertToHexadecimal(setup));
            if (BelsaTorCom.SetActiveChannel(setup) == RspState.legalTransfer)
            {
                foreach (IChannel channel in ChannelList)
                {
                    // setup is indexed by channel number minus one and must hold at least
                    // ChannelCnt bits.
                    channel.Active = setup[channel.Number - 1];
                }
                Thread.Sleep(messDelay);
            }
            else
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                                  ErrorDict.ActivChannelSetup);
            }
        }

        public void Set(IDeviceProfile profile)
        {
            var resetName = false;
            // Names are taken from profile.Channel by position, so it needs at least ChannelCnt
            // entries. The profile's visibility is announced even when no name changed.
            for(int i=0; i< ChannelCnt; i++)
            {
                resetName |= ChannelList[i].SetName(profile.Channel[i]);
            }
            if (resetName)
                OnChannelNamesChanged(EventArgs.Empty);

            OnVisibilityUpdated(profile.Visible);
        }

        public void SetTemperaturMode(bool averageTemp)
        {
            this.averageTemp = averageTemp;
        }

        public string ToFileString()
        {
            return belsaTorItem.ToFileString();
        }

        public override string ToString()
        {
            return belsaTorItem.ToString();
        }

        protected virtual void OnChannelNamesChanged(EventArgs e)
        {
            // Static event raised with a null sender, so subscribers hear of renames on every
            // target.
            ChannelNamesChanged?.Invoke(null, e);
        }

        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        protected virtual void OnPortUpdated(ISerialPortState e)
        {
            PortUpdated?.Invoke(this, e);
        }

        protected virtual void OnVisibilityUpdated(bool e)
        {
            VisibilityUpdated?.Invoke(this, e);
        }

        #endregion Methods
    }
}
