/*
 * Records one device's traffic as rows in the telelogs table of the shared InternalDataBase2. Each
 * row carries the port, the device type name, the current serial, a READ or SEND direction and the
 * message text. Failures are dropped silently, so tele logging never reaches the caller.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections.Generic;

namespace Belsator.Logging.Database
{
    internal class DatabaseTeleLogger : ITeleLogger
    {
        private readonly InternalDataBase2 db;
        private readonly string port;
        private readonly TeleType type;

        /// <summary>
        /// Not readonly, because UpdateSerial can set it later; rows added after that carry the new
        /// serial.
        /// </summary>
        private string serial;

        public DatabaseTeleLogger(TeleType type,string port,string serial)
        {
            this.type = type;
            this.port = port;
            this.serial = serial;
            this.db = InternalDataBase2.Instance;
        }

        public void LogRead(string message)
        {
            try
            {
                string Query = "INSERT INTO telelogs (logsession, logtime, logport, logtype, logserial, direction, logmessage) VALUES (@session, @logtime, @logport, @logtype, @logserial, @direction, @logmessage);";
                var parameters = BuildTeleParams("READ", message);
                // Any exception from the insert is swallowed.
                db.Add(Query, parameters);
            }
            catch
            {
                // Nothing
            }
        }

        public void LogSend(string message)
        {
            try
            {
                string Query = "INSERT INTO telelogs (logsession, logtime, logport, logtype, logserial, direction, logmessage) VALUES (@session, @logtime, @logport, @logtype, @logserial, @direction, @logmessage);";
                var parameters = BuildTeleParams("SEND", message);
                db.Add(Query, parameters);
            }
            catch
            {
                // Nothing
            }
        }

        public void LogSignal(bool signal = true)
        {
            try
            {
                string Query = "INSERT INTO telelogs (logsession, logtime, logport, logtype, logserial, direction, logmessage) VALUES (@session, @logtime, @logport, @logtype, @logserial, @direction, @logmessage);";
                string msg;
                if (signal)
                    msg = "ACK";
                else
                    msg = "NAK";

                // ACK and NAK are stored as READ rows with the text "ACK" or "NAK".
                var parameters = BuildTeleParams("READ", msg);
                db.Add(Query, parameters);
            }
            catch
            {
                // Nothing
            }
        }

        public void UpdateSerial(string serial)
        {
            this.serial = serial;
        }

        /// <summary>
        /// Builds the bound values for one row; port and type are fixed at construction, and serial
        /// is read at call time.
        /// </summary>
        Dictionary<string, Object> BuildTeleParams(string direction, string message)
        {
            return new Dictionary<string, Object>
            {
                {"@logport", port},
                {"@logtype", type.ToString()},
                {"@logserial", serial},
                {"@direction", direction},
                {"@logmessage", message}
            };
        }
    }
}
