/*
 * Holds one task message with its creation time in ticks and renders it as an INSERT into logs
 * that fills only session, time, task and message.
 */
namespace Belsator.Logging.Utilities
{
    using Belsator.Interfaces;
    using System;

    public class LogMessage : IMessage
    {
        private readonly string message;

        private readonly string task;

        private readonly long time;

        public LogMessage(string task, string message, string parameter)
        {
            this.time = DateTime.Now.Ticks;

            this.task = task;
            // Joined with one space, so "saved" and "3" become "saved 3"; a null parameter leaves
            // "saved ".
            this.message = message + ' ' + parameter;
        }

        public LogMessage(string task, string message)
        {
            this.time = DateTime.Now.Ticks;

            this.task = task;
            this.message = message;
        }

        public string GetMessage()
        {
            // Quotes in the task and the message are doubled before insertion.
            return string.Format("INSERT INTO logs (logsession, logtime, logtask, logmessage) VALUES (@session, {0}, '{1}', '{2}');", this.time, Escape(this.task), Escape(this.message));
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
