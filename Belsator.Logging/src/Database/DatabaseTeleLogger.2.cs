/*
 * Records traffic for one device and port as TeleMessage rows in the shared InternalDataBase2:
 * received and sent text tagged "Read" or "Send", plus signal on/off entries. Type and port are
 * fixed at construction, while the serial can be replaced through UpdateSerial so that later rows
 * carry the new value. Any failure while adding a row is handed to ErrorServer rather than thrown
 * to the caller.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;

namespace Belsator.Logging.Database
{
    internal class DatabaseTeleLogger : ITeleLogger
    {
        private readonly string port;
        private readonly TeleType type;
        private readonly InternalDataBase2 db;
        /// <summary>
        /// Not readonly because UpdateSerial replaces it; rows added before the change were created
        /// with the earlier value.
        /// </summary>
        private string serial;

        public DatabaseTeleLogger(TeleType type, string port, string serial)
        {
            this.type = type;
            this.port = port;
            this.serial = serial;
            db = InternalDataBase2.Instance;
        }

        public void LogRead(string message)
        {
            try
            {
                db.Add(new TeleMessage(type, port, serial, message, "Read"));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void LogSend(string message)
        {
            try
            {
                db.Add(new TeleMessage(type, port, serial, message, "Send"));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// With no argument a signal-on row is written; each branch uses the TeleMessage
        /// constructor that takes a bool instead of a message and direction.
        /// </summary>
        public void LogSignal(bool signal = true)
        {
            try
            {
                if (signal)
                {
                    db.Add(new TeleMessage(type, port, serial, true));
                }
                else
                {
                    db.Add(new TeleMessage(type, port, serial, false));
                }
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }
        /// <summary>
        /// The value is not checked, so null or empty is stored as given on subsequent rows.
        /// </summary>
        public void UpdateSerial(string serial)
        {
            this.serial = serial;
        }
    }
}
