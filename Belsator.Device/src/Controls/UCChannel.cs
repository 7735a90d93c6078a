/*
 * Shows and edits one measurement channel of a device: a temperature and integration-time readout,
 * a temperature offset, an averaging count, and analog and relay subpanels that are added only
 * when the hardware configuration has them. Every device access goes through the shared
 * IBelsatorCom with this channel's number. The Read helpers throw when the response is not the
 * expected one, and the button and subpanel handlers catch this, show a message box and often mark
 * the affected input with the error colour. SetTemp, SetIntTime and SetChannelEnabled are called
 * from outside. The enable button reads the device's active-channel flags, toggles this channel's
 * flag, writes the flags back and then reports them through the static ChannelsChanged event.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Controls
{
    public partial class UCChannel : UserControl
    {
        /// <summary>
        /// Null unless the hardware reports an analog type other than None; assigned only in the
        /// constructor.
        /// </summary>
        readonly UCChannelAnalog analog;
        readonly IHardwareConfiguration hardware;
        /// <summary>
        /// Channel numbers are treated as 1-based: bit mChannelNum - 1 of the active-channel flags
        /// belongs to this channel, so channel 1 uses bit 0.
        /// </summary>
        readonly int mChannelNum;
        readonly IBelsatorCom mBelsatorCom;
        readonly NumericOptions numOpt;
        /// <summary>
        /// Null unless the relay type is RelayHL or RelaySingle; assigned only in the constructor.
        /// </summary>
        readonly UCChannelRelay relay;

        public UCChannel(int channelNum, IBelsatorCom belsatorCom, IHardwareConfiguration hardware, NumericOptions numOpt)
        {
            InitializeComponent();

            this.mChannelNum = channelNum;
            this.mBelsatorCom = belsatorCom;
            this.hardware = hardware;
            this.numOpt = numOpt;

            this.lblChannelNum.Text = string.Format("Channel {0}", this.mChannelNum);

            // The subpanels' handlers are wired only when the subpanel is created, so those
            // handlers can use the field without a null check.
            if(this.hardware.Analog != Enums.AnalogType.None)
            {
                this.analog = new UCChannelAnalog();
                this.analog.AnalogSet += this.Analog_AnalogSet;
                this.analog.AnalogGet += this.Analog_AnalogGet;
                this.flowLayoutPanel1.Controls.Add(this.analog);
            }

            if(this.hardware.Relay == Enums.RelayType.RelayHL ||
                this.hardware.Relay == Enums.RelayType.RelaySingle)
            {
                this.relay = new UCChannelRelay();
                this.relay.RelaySet += this.Relay_RelaySet;
                this.relay.RelayGet += this.Relay_RelayGet;
                this.relay.RelayConfSet += this.Relay_RelayConfSet;
                this.relay.RelayConfGet += this.Relay_RelayConfGet;
                this.flowLayoutPanel1.Controls.Add(this.relay);
            }
        }

        public int ChannelNum
        {
            get { return this.mChannelNum; }
        }

        /// <summary>
        /// Runs the reads in a fixed order inside a single try block, so the first failing read
        /// skips all later ones and shows a single message box. For example, if the offset read
        /// fails, the averaging, analog and relay values are not read.
        /// </summary>
        public void ReadExtendedChannel()
        {
            try
            {
                this.ReadTempOffs();
                this.ReadTempAvgCnt();

                if(this.analog != null)
                {
                    this.ReadAnalog();
                }

                if(this.relay != null)
                {
                    this.ReadRelay();
                    this.ReadRelayConf();
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetChannelEnabled(BitArray chFlags)
        {
            try
            {
                // A channel number outside the BitArray's length makes the indexer throw
                // ArgumentOutOfRangeException, which is caught below and shown as a message box.
                if(chFlags[this.mChannelNum - 1])
                {
                    this.tbTemperature.BackColor = BelsatorColors.BackColor;
                    this.tbIntTime.BackColor = BelsatorColors.BackColor;
                    this.grpTempOffs.Enabled = true;
                    this.grpTempAvg.Enabled = true;

                    if(this.analog != null)
                    {
                        this.analog.Enabled = true;
                    }

                    if(this.relay != null)
                    {
                        this.relay.Enabled = true;
                    }
                }
                else
                {
                    // A disabled channel keeps its readouts visible and only turns them orange;
                    // the offset, averaging and subpanel inputs are disabled so no writes can be
                    // sent for it.
                    this.tbTemperature.BackColor = System.Drawing.Color.Orange;
                    this.tbIntTime.BackColor = System.Drawing.Color.Orange;
                    this.grpTempOffs.Enabled = false;
                    this.grpTempAvg.Enabled = false;

                    if(this.analog != null)
                    {
                        this.analog.Enabled = false;
                    }

                    if(this.relay != null)
                    {
                        this.relay.Enabled = false;
                    }
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.SetChannel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetIntTime(ushort intTime)
        {
            this.tbIntTime.Text = string.Concat(this.numOpt.FormatString(intTime), " ms");
        }

        /// <summary>
        /// The device value is in tenths of a degree: 235 becomes 23.5 and is shown as "23.50°C".
        /// Null means no valid reading and shows "---" on the error colour.
        /// </summary>
        public void SetTemp(short? temp)
        {
            if(temp.HasValue)
            {
                var t = Convert.ToDouble(temp.Value) / 10.0;
                this.tbTemperature.Text = string.Format("{0:F2}°C", t);
            }
            else
            {
                this.tbTemperature.Text = "---";
                this.tbTemperature.BackColor = BelsatorColors.ErrorColor;
            }
        }

        /// <summary>
        /// The event is static, so subscribers receive changes from every channel instance. It is
        /// raised with a null sender, and the handler receives the whole flag set rather than just
        /// this channel's flag.
        /// </summary>
        public static event EventHandler<BitArray> ChannelsChanged;

        protected virtual void OnChannelsChanged(EventArgs<BitArray> e)
        {
            EventHandler<BitArray> handler = ChannelsChanged;
            handler?.Invoke(null, e.Value);
        }

        #region Zustandsparameter allgemein und Temperaturkanal

        void Analog_AnalogGet(object sender, EventArgs e)
        {
            try
            {
                this.ReadAnalog();
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.analog.SetError();
            }
        }

        void Analog_AnalogSet(object sender, EventArgs e)
        {
            try
            {
                var rsp = this.mBelsatorCom.SetAnalogOut(this.mChannelNum, this.analog.GetLimits());

                if(rsp != Enums.RspState.None)
                {
                    throw new InvalidOperationException(ErrorDict.WriteAnalogTemps);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Write, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.analog.SetError();
            }
        }

        /// <summary>
        /// Does a read-modify-write of the device's full active-channel set. Only this channel's
        /// bit is flipped and the other channels' bits are written back unchanged. The UI and the
        /// ChannelsChanged event are updated only after the write returns None.
        /// </summary>
        void BtnChannelEnable_Click(object sender, EventArgs e)
        {
            try
            {
                var rsp = this.mBelsatorCom.GetActiveChannel(out var chFlags);

                // Get calls count as successful only when they return Read, and set calls only
                // when they return None.
                if(rsp == Enums.RspState.Read)
                {
                    chFlags[this.mChannelNum - 1] = !chFlags[this.mChannelNum - 1];

                    rsp = this.mBelsatorCom.SetActiveChannel(chFlags);

                    if(rsp == Enums.RspState.None)
                    {
                        this.SetChannelEnabled(chFlags);
                        this.OnChannelsChanged(new EventArgs<BitArray>(chFlags));
                    }
                    else
                    {
                        throw new InvalidOperationException(ErrorDict.WriteActivChannel);
                    }
                }
                else
                {
                    throw new ArgumentException(ErrorDict.ReadActivChannel);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.SetChannel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The exception's own message is discarded here; a fixed read-error text is shown instead.
        /// </summary>
        void BtnTempAvgCntGet_Click(object sender, EventArgs e)
        {
            try
            {
                this.ReadTempAvgCnt();
            }
            catch
            {
                _ = MessageBox.Show(ErrorDict.ReadTempAvg, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
        }

        void BtnTempAvgCntSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer limits this control to whole numbers from 1 to 20, so the value
                // fits in a byte.
                var averaging = Convert.ToByte(this.nudTempAvgCnt.Value);
                var rsp = this.mBelsatorCom.SetTempAveraging(this.mChannelNum, averaging);

                if(rsp == Enums.RspState.None)
                {
                    this.nudTempAvgCnt.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    throw new InvalidOperationException(ErrorDict.WriteTempAvg);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Write, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nudTempAvgCnt.BackColor = BelsatorColors.ErrorColor;
            }
        }

        void BtnTempOffGet_Click(object sender, EventArgs e)
        {
            try
            {
                this.ReadTempOffs();
            }
            catch
            {
                this.nudTempOffs.BackColor = BelsatorColors.ErrorColor;
                _ = MessageBox.Show(ErrorDict.ReadOffTemps, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void BtnTempOffSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The device stores the offset in tenths of a degree: an entry of 2.5 is sent as
                // 25, and -1.3 as -13.
                var offset = Convert.ToInt16(this.nudTempOffs.Value * 10);
                var rsp = this.mBelsatorCom.SetTempOffset(this.mChannelNum, offset);

                if(rsp == Enums.RspState.None)
                {
                    this.nudTempOffs.BackColor = BelsatorColors.OkColor;
                }
                else
                {
                    throw new InvalidOperationException(ErrorDict.WriteOffTemps);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Write, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nudTempOffs.BackColor = BelsatorColors.ErrorColor;
            }
        }

        void ReadAnalog()
        {
            var rsp = this.mBelsatorCom.GetAnalogOut(this.mChannelNum, out var limits);

            if(rsp == Enums.RspState.Read)
            {
                this.analog.SetLimits(limits);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadAnalogTemps);
            }
        }

        void ReadRelay()
        {
            var rsp = this.mBelsatorCom.GetRelayOut(this.mChannelNum, out var limits);

            if(rsp == Enums.RspState.Read)
            {
                this.relay.SetLimits(limits);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadRelayTemps);
            }
        }

        void ReadRelayConf()
        {
            var rsp = this.mBelsatorCom.GetRelayConfig(this.mChannelNum, out var conf);

            if(rsp == Enums.RspState.Read)
            {
                this.relay.SetConf(conf);
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadRelayConf);
            }
        }

        void ReadTempAvgCnt()
        {
            var rsp = this.mBelsatorCom.GetTempAveraging(this.mChannelNum, out var averaging);

            if(rsp == Enums.RspState.Read)
            {
                // Setting Value outside the control's Minimum/Maximum (1 to 20 in the designer)
                // throws ArgumentOutOfRangeException, which reaches the caller's catch block.
                this.nudTempAvgCnt.Value = averaging;
                this.nudTempAvgCnt.BackColor = BelsatorColors.OkColor;
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadTempAvg);
            }
        }

        void ReadTempOffs()
        {
            var rsp = this.mBelsatorCom.GetOffset(this.mChannelNum, out var offset);

            if(rsp == Enums.RspState.Read)
            {
                // Converts tenths back to degrees, so a device value of -13 becomes -1.3. The
                // division is done in decimal so no binary rounding is introduced before the value
                // reaches the control.
                var offs = (decimal)offset / 10;
                this.nudTempOffs.Value = offs;
                this.nudTempOffs.BackColor = BelsatorColors.OkColor;
            }
            else
            {
                throw new ArgumentException(ErrorDict.ReadOffTemps);
            }
        }

        void Relay_RelayConfGet(object sender, EventArgs e)
        {
            try
            {
                this.ReadRelayConf();
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.relay.SetConfError();
            }
        }

        /// <summary>
        /// On failure only a message is shown. The relay configuration input is not switched to its
        /// error state here, unlike the read path.
        /// </summary>
        void Relay_RelayConfSet(object sender, EventArgs e)
        {
            try
            {
                var rsp = this.mBelsatorCom.SetRelayConfig(this.mChannelNum, this.relay.GetConf());

                if(rsp != Enums.RspState.None)
                {
                    throw new InvalidOperationException(ErrorDict.WriteRelayConf);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Write, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void Relay_RelayGet(object sender, EventArgs e)
        {
            try
            {
                this.ReadRelay();
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Read, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.relay.SetError();
            }
        }

        void Relay_RelaySet(object sender, EventArgs e)
        {
            try
            {
                var rsp = this.mBelsatorCom.SetRelayOut(this.mChannelNum, this.relay.GetLimits());

                if(rsp != Enums.RspState.None)
                {
                    throw new InvalidOperationException(ErrorDict.WriteRelayTemps);
                }
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(ex.Message, ErrorDict.Write, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
