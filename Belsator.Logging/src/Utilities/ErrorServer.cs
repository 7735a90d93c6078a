/*
 * A process-wide list of messages whose normal logging failed, plus warning and failure counters.
 * Loggers add to these, and the events tell observers when the counters change.
 */
using Belsator.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Security;
using System.Threading;

namespace Belsator.Logging.Utilities
{
    public class ErrorServer : ObservableCollection<string>
    {
        private static readonly ErrorServer instance = new ErrorServer();

        public static ErrorServer Instance => instance;

        public static event EventHandler WarningsChanged;
        public static event EventHandler FailuresChanged;

        private static int warnings = 0;
        private static int failures = 0;

        public static int Warnings => warnings;
        public static int Failures => failures;

        private static readonly object _syncRoot = new object();

        public static void LogMessage(string msg)
        {
            try
            {
                // Adds are serialized under one lock. Any exception, such as one thrown by a
                // CollectionChanged handler, is swallowed so this call does not throw.
                lock (_syncRoot)
                {
                    instance.Add(msg);
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Keeps an error report of the other API generation as one message: its source and text,
        /// then the exception that was caught while reporting it, if any.
        /// </summary>
        public static void Input(ExtendedException exception)
        {
            string msg = exception.Source + ": " + exception.Message;
            if (exception.Exception != null)
                msg += "\n  " + exception.Exception;
            LogMessage(msg);
        }

        public static void AddWarning()
        {
            // Incremented atomically; the event fires on the calling thread after the change, with
            // the singleton as sender.
            Interlocked.Increment(ref warnings);
            OnWarningsChanged(EventArgs.Empty);
        }

        public static void AddFailure()
        {
            Interlocked.Increment(ref failures);
            OnFailuresChanged(EventArgs.Empty);
        }

        public static void Reset()
        {
            // Both counters are zeroed before either event fires, so handlers see 0 for both.
            Interlocked.Exchange(ref warnings, 0);
            Interlocked.Exchange(ref failures, 0);

            OnWarningsChanged(EventArgs.Empty);
            OnFailuresChanged(EventArgs.Empty);
        }

        private static void OnWarningsChanged(EventArgs args)
        {
            WarningsChanged?.Invoke(instance, args);
        }

        private static void OnFailuresChanged(EventArgs args)
        {
            FailuresChanged?.Invoke(instance, args);
        }
    }
}
