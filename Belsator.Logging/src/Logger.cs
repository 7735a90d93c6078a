/*
 * A static front for the logging component: Init runs once and picks a file or database backend
 * from the LogTarget. Every later write and error dialog goes through that backend. The Write
 * methods only log. The ShowError methods log at Error level and then open a modal error dialog
 * whose details hold the logged text. GetTeleLogger builds per-port traffic loggers for the same
 * target. Init must run before any other call, because the backend field stays unset until then.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Database;
using Belsator.Logging.Enums;
using Belsator.Logging.Files;
using Belsator.Logging.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Logging.Views;
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

namespace Belsator.Logging
{
    public static partial class Logger
    {
        /// <summary>
        /// Backend chosen by Init; every Write and ShowError call goes through it.
        /// </summary>
        private static ILogger backend;
        private static ILogSettings logSettings;
        /// <summary>
        /// Also read by GetTeleLogger, so tele loggers follow the same backend.
        /// </summary>
        private static LogTarget logTarget;
        private static bool _initialized = false;
        private static readonly object _lock = new object();

        /// <summary>
        /// Both ids are fixed from UTC time when Logger is first used. The day id names the text
        /// files, so runs started on the same UTC day append to one file. The second-precision id
        /// tags the database session.
        /// </summary>
        public static readonly string ShortSessionId = DateTime.UtcNow.ToString("yyyyMMdd");
        public static readonly string LongSessionId = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");

        public static void Init(LogTarget target, ILogSettings settings)
        {
            // Fast path without locking
            if (_initialized)
            {
                return;
            }
            // Only the first call takes effect; later calls return without applying their target
            // or settings, even if these differ.
            lock (_lock)
            {
                // Recheck in case the value has been changed between outer check and getting a lock
                if (_initialized)
                {
                    return;
                }
                logTarget = target;
                logSettings = settings;
                switch (logTarget)
                {
                    case LogTarget.Database:
                        // The database singleton is set up first, because the DatabaseLogger2
                        // constructor takes InternalDataBase2.Instance.
                        InternalDataBase2.Initialization(LongSessionId, settings.AppLogPath);
                        backend = new DatabaseLogger2();
                        break;

                    case LogTarget.File:
                        backend = new FileLogger(ShortSessionId, settings.AppLogPath);
                        break;

                    default:
                        backend = new FileLogger(ShortSessionId, settings.AppLogPath);
                        break;
                }
                _initialized = true;
            }
        }

        /// <summary>
        /// Returns a new logger on each call; any target other than Database falls back to a file
        /// logger built from the settings given to Init.
        /// </summary>
        public static ITeleLogger GetTeleLogger(TeleType type, string port, string serial = "")
        {
            switch (logTarget)
            {
                case LogTarget.Database:
                    return new DatabaseTeleLogger(type, port, serial);

                case LogTarget.File:
                    return new FileTeleLogger(type, port, serial, ShortSessionId, logSettings.AppLogPath);

                default:
                    return new FileTeleLogger(type, port, serial, ShortSessionId, logSettings.AppLogPath);
            }
        }

        public static void ShowError(RspState errorCode, string errorDescription, [CallerMemberName] string memberName = "",
                                                                          [CallerFilePath] string sourceFilePath = "",
                                                                          [CallerLineNumber] int sourceLineNumber = 0)
        {
            string log = StateToString.RspStateToString(errorCode) +
                " in [" + memberName + "]";

            log += ": " + errorDescription;

            log += string.Format("\n  at Line: {0}", sourceLineNumber);
            log += "\n  in File: " + sourceFilePath;

            backend.Write(LogLevel.Error, log);
            ErrorBox.ShowError(errorDescription, Application.ProductName, log);
        }

        public static void ShowError(IComResult comResult)
        {
            backend.Write(LogLevel.Error, comResult.LogMessage);
            ErrorBox.ShowError(comResult.ShowMessage, Application.ProductName, comResult.LogMessage);
        }

        public static void ShowError(string errorLabel, Exception ex)
        {
            backend.Write(LogLevel.Error, ex.FormatString());
            ErrorBox.ShowError(errorLabel, Application.ProductName, ex.FormatString());
        }

        public static void WriteDebug(string msg) => backend.Write(LogLevel.Debug, msg);

        public static void WriteWarning(string msg) => backend.Write(LogLevel.Warning, msg);

        public static void WriteMessage(string msg) => backend.Write(LogLevel.Info, msg);

        /// <summary>
        /// Builds the same text as ShowError and logs it at Error level, without a dialog.
        /// </summary>
        public static void WriteError(RspState errorCode, string errorDescription, [CallerMemberName] string memberName = "",
                                                                          [CallerFilePath] string sourceFilePath = "",
                                                                          [CallerLineNumber] int sourceLineNumber = 0)
        {
            string log = StateToString.RspStateToString(errorCode) +
                " in [" + memberName + "]";

            log += ": " + errorDescription;

            log += string.Format("\n  at Line: {0}", sourceLineNumber);
            log += "\n  in File: " + sourceFilePath;

            backend.Write(LogLevel.Error, log);
        }

        public static void WriteError(Exception ex) => backend.Write(LogLevel.Error, ex.FormatString());

        /// <summary>
        /// Joins the source, message, target method, stack trace and each Data entry on indented
        /// lines, leaving out parts that are empty or null.
        /// </summary>
        private static string FormatString(this Exception ex)
        {
            string msg = "Exception in [" + ex.Source + "]";

            if (!string.IsNullOrWhiteSpace(ex.Message))
                msg += ": " + ex.Message;

            if (ex.TargetSite != null)
                msg += string.Format("\n  at: {0}", ex.TargetSite);

            if (!string.IsNullOrWhiteSpace(ex.StackTrace))
                msg += "\n  StackTrace: " + ex.StackTrace;

            if (ex.Data != null && ex.Data.Count > 0)
            {
                msg += "\n  Data:";
                foreach (System.Collections.DictionaryEntry pair in ex.Data)
                    msg += string.Format("\n    {0}: {1}", pair.Key, pair.Value);
            }
            return msg;
        }
    }
}
