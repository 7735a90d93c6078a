namespace Belsator.Logging
{
    using Belsator.Enums;
    using Belsator.Interfaces;
    using Belsator.Logging.Database;
    using Belsator.Logging.Files;
    using Belsator.Utilities;
    using Belsator.Logging.Views;
    using System.Windows.Forms;

    /// <summary>
    /// Static front end for logging. Initialization must run before any Write call, because backend is
    /// null until then.
    /// </summary>
    public static partial class Logger
    {
        #region Fields

        private static LoggingType logType;
        #endregion Fields

        #region Public Methods

        public static void Initialization(LoggingType type, string name, IComSettings settings)
        {
            logType = type;
            logSettings = (Interfaces.ILogSettings)settings;
            // GetTeleLogger (Logger.cs) follows the same backend.
            logTarget = type == LoggingType.Database ? Enums.LogTarget.Database : Enums.LogTarget.File;
            switch (logType)
            {
                case LoggingType.Database:
                    // The same database as Init opens, so the tele loggers and every Write of both
                    // APIs find their tables.
                    InternalDataBase2.Initialization(LongSessionId, logSettings.AppLogPath);
                    backend = new DatabaseLogger2();
                    break;

                case LoggingType.File:
                    backend = new FileLogger(logSettings);
                    break;

                default:
                    backend = new FileLogger(logSettings);
                    break;
            }
        }

        public static void ShowError(ISource source, string errorLabel, string errorMessage)
        {
            // The error is logged before the dialog, which shows the label and keeps the message
            // in its details.
            backend.WriteError(source, errorMessage);
            ErrorBox.ShowError(errorLabel, Application.ProductName, errorMessage);

        }

        public static void WriteError(ISource source, string error)
        {
            backend.WriteError(source, error);
        }

        public static void WriteError(ISource source, string error, string parameter)
        {
            backend.WriteError(source, error, parameter);
        }

        public static void WriteMessage(string task, string msg)
        {
            backend.WriteMessage(task, msg);
        }

        public static void WriteMessage(string task, string msg, string parameter)
        {
            backend.WriteMessage(task, msg, parameter);
        }

        public static void WriteAddIn(string addIn, string msg, string parameter)
        {
            backend.WriteAddIn(addIn, msg, parameter);
        }

        public static void WriteWarning(string task, string error, string parameter)
        {
            backend.WriteWarning(task, error, parameter);
        }

        public static void WriteWarning(string task, string error)
        {
            backend.WriteWarning(task, error);
        }
        public static void WriteDebug(string task, string error, string parameter)
        {
            backend.WriteDebug(task, error, parameter);
        }

        public static void WriteDebug(string task, string error)
        {
            backend.WriteDebug(task, error);
        }
        #endregion Public Methods
    }
}
