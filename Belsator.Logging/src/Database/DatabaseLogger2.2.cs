/*
 * Stores log entries of add-in, debug, info, warning and error kinds in the shared
 * InternalDataBase2 instance, each tagged with its LogType name and a task or add-in name.
 * Overloads that take a parameter append it to the message after one space. Each write is wrapped
 * so that a failure in db.Add goes to ErrorServer.Input instead of reaching the caller. Warnings
 * and errors also increment ErrorServer counters, but only once the entry has been added.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;

namespace Belsator.Logging.Database
{
    internal class DatabaseLogger2 : ILogger
    {
        /// <summary>
        /// Taken from the singleton in the constructor, so every instance of this logger writes to
        /// the same store.
        /// </summary>
        private readonly InternalDataBase2 db;
        public DatabaseLogger2()
        {
            db = InternalDataBase2.Instance;
        }
        /// <summary>
        /// A null parameter concatenates as an empty string, so the stored message becomes msg
        /// followed by a trailing space.
        /// </summary>
        public void WriteAddIn(string addIn, string msg, string parameter)
        {
            try
            {
                db.Add(new LogEntry(LogType.Addin.ToString(), addIn, msg + " " + parameter));
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        public void WriteDebug(string task, string msg, string parameter)
        {
            try
            {
                db.Add(new LogEntry(LogType.Debug.ToString(), task, msg + " " + parameter));
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        public void WriteDebug(string task, string msg)
        {
            try
            {
                db.Add(new LogEntry(LogType.Debug.ToString(), task, msg));
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        /// <summary>
        /// The ExtendedException is built before the try so that, if storing fails, the caught
        /// exception is attached to it and the report to ErrorServer still carries the source trace
        /// and the original message.
        /// </summary>
        public void WriteError(ISource source, string msg)
        {
            var exception = new ExtendedException(source.Trace, msg);

            try
            {
                // Unlike the other kinds, error entries also store source.Trace.
                db.Add(new LogEntry(LogType.Error.ToString(), source.Task, msg, source.Trace));
                // Runs only after Add succeeds, so a failed write reports the exception but does
                // not count a failure.
                ErrorServer.AddFailure();
            }
            catch (Exception e)
            {
                exception.Exception = e;
                ErrorServer.Input(exception);
            }
        }

        public void WriteError(ISource source, string msg, string parameter)
        {
            // The combined text is built once and used both for the fallback exception and for the
            // stored entry, e.g. msg "Timeout" with parameter "retry 3" gives "Timeout retry 3".
            var exception = new ExtendedException(source.Trace, msg + " " + parameter);

            try
            {
                db.Add(new LogEntry(LogType.Error.ToString(), source.Task, msg + " " + parameter, source.Trace));
                ErrorServer.AddFailure();
            }
            catch (Exception e)
            {
                exception.Exception = e;
                ErrorServer.Input(exception);
            }
        }

        public void WriteMessage(string task, string msg)
        {
            try
            {
                db.Add(new LogEntry(LogType.Info.ToString(), task, msg));
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        public void WriteMessage(string task, string msg, string parameter)
        {
            try
            {
                db.Add(new LogEntry(LogType.Info.ToString(), task, msg + " " + parameter));
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        public void WriteWarning(string task, string msg, string parameter)
        {
            try
            {
                db.Add(new LogEntry(LogType.Warning.ToString(), task, msg + " " + parameter));
                // Like AddFailure, this is skipped if Add throws, because the exception jumps
                // straight to the catch.
                ErrorServer.AddWarning();
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        public void WriteWarning(string task, string msg)
        {
            try
            {
                db.Add(new LogEntry(LogType.Warning.ToString(), task, msg));
                ErrorServer.AddWarning();
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }
    }
}
