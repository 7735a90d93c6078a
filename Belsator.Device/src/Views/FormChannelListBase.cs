/*
 * Generic base form whose click handler reads the instrument clock through BelsatorCom, lets the
 * user keep or change it in a dialog, and writes a new time back. Derived forms supply the
 * communication object, the target and the text box that shows the result. The handler is not
 * subscribed here.
 */
using Belsator.Device.Controls;
using Belsator.Device.Properties;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using Polly;
using System;
using System.Windows.Forms;
using Belsator.Enums;

namespace Belsator.Device.Views
{
    public class FormChannelListBase<TTarget> : Form where TTarget : ITarget
    {
        protected FormChannelListBase()
        {
        }

        protected virtual IBelsatorCom BelsatorCom { get; set; }

        protected virtual TTarget BelsatorTarget { get; set; }

        protected virtual ReactTextBox RtbDate { get; }

        protected void BtnDateTime_Click(object sender, EventArgs e)
        {
            // Every branch and catch block assigns this, and the finally block copies it to
            // RtbDate.
            string s = null;
            RspState rsp;

            try
            {
                rsp = BelsatorCom.GetSystemTime(out DateTime dateTime);

                // A read succeeds on NoError, but the write below succeeds only on Ack. Any other
                // state is raised as a CommunicationException carrying that state.
                if (rsp == RspState.NoError)
                {
                    var dateResult = DateTimeDialog.Show(Resources.DeviceTime, dateTime);

                    // Cancelling displays the time just read and writes nothing.
                    if (dateResult.DialogResult == DialogResult.OK)
                    {
                        var strDateTime = dateResult.Value.ToString("dd.MM.yyyy HH:mm:ss");
                        // The write is logged before it is sent, so the log records the attempt
                        // even if the device rejects it.
                        Logger.WriteMessage(DeviceDict.WriteDeviceTime(BelsatorTarget.SerialNumber, strDateTime));
                        rsp = BelsatorCom.SetSystemTime(dateResult.Value);

                        if (rsp == RspState.Ack)
                            s = strDateTime;
                        else
                            throw new CommunicationException(Resources.WriteDeviceTimeError, rsp);
                    }
                    else
                        s = dateTime.ToString("dd.MM.yyyy HH:mm:ss");
                }
                else throw new CommunicationException(Resources.ReadDeviceTimeError, rsp);

            }
            catch (CommunicationException ex)
            {
                // Both catch blocks clear the text, so after a failed read or write no earlier
                // time stays displayed.
                Logger.ShowError(ex.Label, ex);
                s = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.UnknownError, ex);
                s = string.Empty;
            }
            finally
            {
                RtbDate.Text = s;
            }
        }
    }
}
