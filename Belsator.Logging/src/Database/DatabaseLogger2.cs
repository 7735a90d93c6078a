/*
 * Sends application log lines to the shared InternalDataBase2 as inserts into the logs table, and
 * hands the message to ErrorServer if that fails.
 */
using Belsator.Interfaces;
using Belsator.Logging.Enums;
using Belsator.Logging.Interfaces;
using Belsator.Logging.Utilities;
using System;
using System.Collections.Generic;

namespace Belsator.Logging.Database
{
    internal class DatabaseLogger2 : ILogger
    {
        private readonly InternalDataBase2 db;

        public DatabaseLogger2()
        {
            this.db = InternalDataBase2.Instance;
        }

        public void Write(LogLevel logLevel, string msg)
        {
            try
            {
                // Only @loglevel and @logmessage are given here, with the level stored as its enum
                // name.
                string Query = "INSERT INTO logs (logsession, logtime, loglevel, logmessage) VALUES (@session, @logtime, @loglevel, @logmessage);";
                var parameters = new Dictionary<string, Object>
                {
                    {"@loglevel", logLevel.ToString()},
                    {"@logmessage", msg}
                };
                db.Add(Query, parameters);
            }
            catch
            {
                // The bare message, without its level, is kept in ErrorServer's list.
                ErrorServer.LogMessage(msg);
            }
        }

        // The task-based writes of Logger.Tasks.cs go into the same rows as "task:msg", the text the
        // file logger writes for them.
        public void WriteAddIn(string addIn, string msg, string parameter) => Write(LogLevel.AddIn, addIn + ":" + msg + " " + parameter);

        public void WriteDebug(string task, string msg) => Write(LogLevel.Debug, task + ":" + msg);

        public void WriteDebug(string task, string msg, string parameter) => Write(LogLevel.Debug, task + ":" + msg + " " + parameter);

        public void WriteError(ISource source, string msg) => Write(LogLevel.Error, source.Task + ":" + msg);

        public void WriteError(ISource source, string msg, string parameter) => Write(LogLevel.Error, source.Task + ":" + msg + " " + parameter);

        public void WriteMessage(string task, string msg) => Write(LogLevel.Info, task + ":" + msg);

        public void WriteMessage(string task, string msg, string parameter) => Write(LogLevel.Info, task + ":" + msg + " " + parameter);

        public void WriteWarning(string task, string msg) => Write(LogLevel.Warning, task + ":" + msg);

        public void WriteWarning(string task, string msg, string parameter) => Write(LogLevel.Warning, task + ":" + msg + " " + parameter);
    }
}
