/*
 * Holds one serial-line record, either text or a signal, with its port, serial, direction and
 * creation time in ticks. It renders the record as an INSERT into telelogs, with @session left to
 * be bound where the statement runs.
 */
namespace Belsator.Logging.Utilities
{
    using Belsator.Enums;
    using Belsator.Interfaces;
    using System;

    public class TeleMessage : IMessage
    {
        private readonly string direction;

        private readonly string message;

        private readonly string port;

        private readonly string serial;

        private readonly long time;

        private readonly TeleType type;

        /// <summary>
        /// direction defaults to "Send"; received text passes "Read".
        /// </summary>
        public TeleMessage(TeleType type, string port, string serial, string message, string direction = "Send")
        {
            this.type = type;

            this.port = port;
            this.serial = serial;

            this.time = DateTime.Now.Ticks;
            this.message = message;
            this.direction = direction;
        }

        /// <summary>
        /// Signals are always stored as read, with true becoming "ACK" and false "NAK".
        /// </summary>
        public TeleMessage(TeleType type, string port, string serial, bool ret = true)
        {
            this.type = type;

            this.port = port;
            this.serial = serial;

            this.time = DateTime.Now.Ticks;
            this.direction = "Read";

            if (ret)
                this.message = "ACK";
            else
                this.message = "NAK";
        }

        public string GetMessage()
        {
            // Quotes in each text value are doubled so that the SQL literal stays closed.
            return string.Format("INSERT INTO telelogs (logsession, logtime, logport, logserial, direction, logmessage) VALUES (@session, {0}, '{1}', '{2}', '{3}', '{4}');", this.time, Escape(this.port), Escape(this.serial), Escape(this.direction), Escape(this.message));
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
