/*
 * Immutable result of a device communication step, holding a success flag, a short message for
 * display and a detailed log text. The constructor is protected, so instances come from the static
 * factories or from derived classes. Success leaves both messages null. One Failure overload
 * builds the log text from a response state and the caller's member, file and line, which the
 * compiler fills in. The other builds it from an exception's source, message, target site, stack
 * trace and Data entries.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Belsator.Utilities
{
    public class ComResult : IComResult
    {
        public bool IsSuccess { get; }

        /// <summary>
        /// Kurzbeschreibung des Fehlers
        /// </summary>
        public string ShowMessage { get; }

        /// <summary>
        /// Detaillierte Fehlerbeschreibung
        /// </summary>
        public string LogMessage { get; }

        protected ComResult(bool isSuccess, string showMessage, string logMessage)
        {
            IsSuccess = isSuccess;
            ShowMessage = showMessage;
            LogMessage = logMessage;
        }

        public static ComResult Success()
        {
            return new ComResult(true, null, null);
        }

        /// <summary>
        /// Callers pass only the first three arguments; an explicit value for the caller-info
        /// parameters would replace what the compiler inserts.
        /// </summary>
        public static ComResult Failure(string errorMessage, RspState errorCode, string errorDescription,
                                        [CallerMemberName] string memberName = "",
                                        [CallerFilePath] string sourceFilePath = "",
                                        [CallerLineNumber] int sourceLineNumber = 0)
        {
            // For a call from Connect with description "timeout", the text reads "<state text> in
            // [Connect]: timeout", then "at Line" and "in File" on indented lines below.
            string logMessage = StateToString.RspStateToString(errorCode) + " in [" + memberName + "]";
            logMessage += ": " + errorDescription;
            logMessage += string.Format("\n  at Line: {0}", sourceLineNumber);
            logMessage += "\n  in File: " + sourceFilePath;
            return new ComResult(false, errorMessage, logMessage);
        }

        public static ComResult Failure(string errorMessage, Exception ex)
        {
            // Display basic exception traits.
            string logMessage = "Exception in [" + ex.Source + "]";
            // Each part is appended only when present, so an exception that was never thrown, and
            // so has no stack trace, adds no empty StackTrace line.
            if (!string.IsNullOrWhiteSpace(ex.Message))
                logMessage += ": " + ex.Message;
            if (ex.TargetSite != null)
                logMessage += string.Format("\n  at: {0}", ex.TargetSite);
            if (!string.IsNullOrWhiteSpace(ex.StackTrace))
                logMessage += "\n  StackTrace: " + ex.StackTrace;

            if (ex.Data != null && ex.Data.Count > 0)
            {
                logMessage += "\n  Data:";
                // Each Data entry goes on its own indented line as key: value.
                foreach (DictionaryEntry de in ex.Data)
                {
                    logMessage += string.Format("\n    {0}: {1}", de.Key, de.Value);
                }
            }
            return new ComResult(false, errorMessage, logMessage);
        }
    }
}
