/*
 * Holds one error record with its creation time in ticks and renders it as an INSERT into
 * errorlogs, leaving @session for the code that runs the statement to bind.
 */
namespace Belsator.Logging.Utilities
{
    using Belsator.Interfaces;
    using System;

    public class ErrorMessage : IMessage
    {
        private readonly string message;

        private readonly string source;

        private readonly long time;

        public ErrorMessage(string source, string message, string parameter)
        {
            this.time = DateTime.Now.Ticks;

            this.source = source;
            this.message = message + ' ' + parameter;
        }

        public ErrorMessage(string source, string message)
        {
            this.time = DateTime.Now.Ticks;

            this.source = source;
            this.message = message;
        }

        public string GetMessage()
        {
            // The time goes in unquoted as a number. Quotes in the text are doubled, so "it's"
            // becomes 'it''s', and a null text becomes '' through string.Format.
            return string.Format("INSERT INTO errorlogs (logsession, logtime, logsource, logmessage) VALUES (@session, {0}, '{1}', '{2}');", this.time, Escape(this.source), Escape(this.message));
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
