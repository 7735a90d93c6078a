/*
 * Shows and switches the relays of one device over the communication interface taken from the
 * target passed to the constructor. Loading the form and every change of the channel selector call
 * ReadRelayParameter, which reads all relay states and then that channel's logic; the result sets
 * the icon, the text, whether the switch buttons are enabled and whether the details box is
 * visible. The open and close buttons log the request, send it for the selected channel and change
 * the icon only when the device answers OK. Every failure is caught and shown through the Logger
 * rather than thrown out of an event handler.
 */
using Belsator.Controls;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Views
{
    public partial class FormRelayInfo : Form
    {
        #region Variables

        /// <summary>
        /// Used only to tag log messages with the device being switched.
        /// </summary>
        private readonly string serialNumber;

        #endregion Variables

        #region Constructors

        public FormRelayInfo(IAssistentTarget item)
        {
            this.InitializeComponent();

            this.BelsatorCom = item.BelsatorCom;
            this.serialNumber = item.SerialNumber;

            // Caps the selectable channel at four, so ChannelCnt 2 gives a maximum of 2 and
            // ChannelCnt 8 gives 4.
            this.nudRelay.Maximum = item.ChannelCnt >= 4 ? 4 : (decimal)item.ChannelCnt;
            this.nudRelay.Value = 1;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Taken from the target once and used for every relay read and write of the form.
        /// </summary>
        private IBelsatorCom BelsatorCom { get; }

        #endregion Properties

        #region Methods

        private void BtnCLose_Click(object sender, EventArgs e)
        {
            RspState rspState;
            int channel = (int)nudRelay.Value.Value;

            try
            {
                // Logged before sending, so the request is recorded even when the device then
                // fails to answer.
                Logger.WriteMessage(RelayDict.WriteRelayState(this.serialNumber, channel, true));
                rspState = this.BelsatorCom.SetRelayState((int)nudRelay.Value.Value, true);

                // A write counts as successful only on AnswerOk; the icon keeps its old image
                // otherwise.
                if (rspState == RspState.AnswerOk)
                {
                    //Procedure in case of success
                    this.msgIcon.Image = Properties.Resources.relay_closed_medium;
                }
                else
                {
                    // Thrown here so that the catch below shows it with its own label.
                    throw new CommunicationException(Properties.Resources.WriteRelayStateError, rspState);
                }
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        private void BtnOpen_Click(object sender, EventArgs e)
        {
            RspState rspState;
            int channel = (int)nudRelay.Value.Value;

            try
            {
                // Same flow as closing, but with false, which selects the open state and the
                // open-relay icon.
                Logger.WriteMessage(RelayDict.WriteRelayState(this.serialNumber, channel, false));
                rspState = this.BelsatorCom.SetRelayState((int)nudRelay.Value.Value, false);

                if (rspState == RspState.AnswerOk)
                {
                    //Procedure in case of success
                    this.msgIcon.Image = Properties.Resources.relay_medium;
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.WriteRelayStateError, rspState);
                }
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void FormRelayInfo_Load(object sender, EventArgs e)
        {
            this.ReadRelayParameter();
        }

        private void NudRelay_ValueChanged(object sender, EventArgs e)
        {
            this.ReadRelayParameter();
        }

        /// <summary>
        /// Reads the Relay parametrs
        /// </summary>
        private void ReadRelayParameter()
        {
            RspState rspState;
            int channel = (int)nudRelay.Value.Value;

            try
            {
                // The device returns the states of all relays at once as a bit array.
                rspState = this.BelsatorCom.GetRelayState(out BitArray relayState);

                // Reads expect AnswerData, not the AnswerOk used for writes.
                if (rspState == RspState.AnswerData)
                {
                    // Channels are 1-based and bits are 0-based, so channel 3 reads bit 2.
                    if (relayState[channel - 1])
                    {
                        this.msgIcon.Image = Properties.Resources.relay_closed_medium;
                    }
                    else
                    {
                        this.msgIcon.Image = Properties.Resources.relay_medium;
                    }
                }
                else
                {
                    // Throwing here skips the logic read, so the buttons and the details box keep
                    // their previous state.
                    throw new CommunicationException(Properties.Resources.ReadRelayLogicError, rspState);
                }

                rspState = this.BelsatorCom.GetRelayLogic(channel, out IRelayLogic relayLogic);

                if (rspState == RspState.AnswerData)
                {
                    this.content.Text = relayLogic.ToString();
                    // Only manual logic lets the user switch the relay by hand.
                    if (relayLogic.Logic == LogicRelayType.Manual)
                    {
                        this.btnOpen.Enabled = true;
                        this.btnCLose.Enabled = true;
                    }
                    else
                    {
                        this.btnOpen.Enabled = false;
                        this.btnCLose.Enabled = false;
                    }

                    if (relayLogic.Logic == LogicRelayType.Currents)
                    {
                        this.rtbDetails.Visible = true;
                    }
                    else
                    {
                        this.rtbDetails.Visible = false;
                    }
                }
                else
                {
                    throw new CommunicationException(Properties.Resources.ReadRelayLogicError, rspState);
                }

                this.nudRelay.Value = channel;
            }
            catch (CommunicationException ex)
            {
                Logger.ShowError(ex.Label, ex);
                // 9999 is the ErrorValue set for nudRelay in the designer, so a failed read shows
                // the selector in its error value.
                this.nudRelay.Value = new decimal(BelsatorErrorValues.IntError);
            }
            catch (Exception ex)
            {
                // Also reached when the selector holds no value, because reading Value of an empty
                // nullable throws.
                Logger.ShowError(Properties.Resources.UnknownError, ex);
            }
        }

        #endregion Methods
    }
}
