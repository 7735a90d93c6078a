/*
 * Records serial-line traffic for one port and device serial as TeleMessage rows added to the
 * shared InternalDataBase instance, one row per sent text, read text or ACK/NAK signal. The
 * instance is looked up on each call, and any failure while building or adding a row is passed to
 * ErrorServer instead of reaching the caller.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Obsolet;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;

namespace Belsator.Logging.Database
{
    internal class DatabaseTeleLogger : ITeleLogger
    {
        private string port;

        private string serial;

        private TeleType type;

        public DatabaseTeleLogger(TeleType type, string port, string serial)
        {
            this.type = type;
            this.port = port;
            this.serial = serial;
        }

        /// <summary>
        /// Uses the TeleMessage default direction, so the row is marked "Send".
        /// </summary>
        public void LogSend(string message)
        {
            try
            {
                InternalDataBase.Instance.Add(new TeleMessage(type, port, serial, message));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void LogRead(string message)
        {
            try
            {
                InternalDataBase.Instance.Add(new TeleMessage(type, port, serial, message, "Read"));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// true is stored as a read "ACK" and false as a read "NAK".
        /// </summary>
        public void LogSignal(bool signal = true)
        {
            try
            {
                InternalDataBase.Instance.Add(new TeleMessage(type, port, serial, signal));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Only rows created after this call carry the new serial; earlier rows keep the old one.
        /// </summary>
        public void UpdateSerial(string serial)
        {
            this.serial = serial;
        }
    }
}
