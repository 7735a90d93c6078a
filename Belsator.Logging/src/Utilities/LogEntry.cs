/*
 * Holds one typed log record with its creation time in ticks and renders it as an INSERT into logs
 * that fills six columns, leaving @session to be bound where the statement runs.
 */
using Belsator.Interfaces;
using System;

namespace Belsator.Logging.Utilities
{
    public class LogEntry : IMessage
    {
        private readonly string message;

        private readonly string source;

        private readonly string task;

        private readonly long time;

        private readonly string type;

        public LogEntry(string type, string task, string message)
        {
            this.time = DateTime.Now.Ticks;
            this.type = type;
            this.task = task;
            this.message = message;
            // The three-argument form stores an empty source.
            this.source = string.Empty;
        }

        public LogEntry(string type, string task, string message, string source)
        {
            this.time = DateTime.Now.Ticks;
            this.type = type;
            this.task = task;
            this.message = message;
            this.source = source;
        }

        public string GetMessage()
        {
            // Each text value has its single quotes doubled, so "it's" is written as 'it''s'; the
            // time is the raw tick count.
            return string.Format("INSERT INTO logs (logsession, logtime, logtype, logtask, logmessage, logsource) VALUES (@session, {0}, '{1}', '{2}', '{3}', '{4}');", this.time, Escape(this.type), Escape(this.task), Escape(this.message), Escape(this.source));
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
