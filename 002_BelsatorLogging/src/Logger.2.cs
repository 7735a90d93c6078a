namespace Belsator.Logging
{
    using Belsator.Enums;
    using Belsator.Interfaces;
    using Belsator.Logging.Database;
    using Belsator.Logging.Files;
    using Belsator.Utilities;
    using Belsator.Views;
    using System.Windows.Forms;

    /// <summary>
    /// Static front end for logging. Initialization must run before any Write call, because il is
    /// null until then.
    /// </summary>
    public static class Logger
    {
        #region Fields

        private static ILogger il;

        private static IComSettings logSettings;

        private static LoggingType logType;
        #endregion Fields

        #region Public Methods

        public static ITeleLogger GetTeleLogger(TeleType type, string port, string serial)
        {
            // Any type other than Database falls back to file logging.
            switch (logType)
            {
                case LoggingType.Database:
                    return new DatabaseTeleLogger(type, port, serial);
                case LoggingType.File:
                    return new FileTeleLogger(type, port, serial, logSettings);
                default:
                    return new FileTeleLogger(type, port, serial, logSettings);
            }
        }

        public static void Initialization(LoggingType type, string name, IComSettings settings)
        {
            logType = type;
            logSettings = settings;
            // A LoggingType not matched here leaves il unset, and later Write calls then throw
            // NullReferenceException.
            switch (logType)
            {
                case LoggingType.Database:
                    // Database logging uses InternalDataBase2, while database tele loggers write
                    // through InternalDataBase.Instance.
                    InternalDataBase2.Initialization(name);
                    il = new DatabaseLogger2();
                    break;

                case LoggingType.File:
                    il = new FileLogger(settings);
                    break;
            }
        }

        public static void ShowError(ISource source, string errorLabel, string errorMessage)
        {
            // The error is logged before the dialog, which shows only the label and not the
            // message.
            il.WriteError(source, errorMessage);
            MessageCheckBox.ShowError(errorLabel, Application.ProductName);

        }

        public static void WriteError(ISource source, string error)
        {
            il.WriteError(source, error);
        }

        public static void WriteError(ISource source, string error, string parameter)
        {
            il.WriteError(source, error, parameter);
        }

        public static void WriteMessage(string task, string msg)
        {
            il.WriteMessage(task, msg);
        }

        public static void WriteMessage(string task, string msg, string parameter)
        {
            il.WriteMessage(task, msg, parameter);
        }

        public static void WriteAddIn(string addIn, string msg, string parameter)
        {
            il.WriteAddIn(addIn, msg, parameter);
        }

        public static void WriteWarning(string task, string error, string parameter)
        {
            il.WriteWarning(task, error, parameter);
        }

        public static void WriteWarning(string task, string error)
        {
            il.WriteWarning(task, error);
        }
        public static void WriteDebug(string task, string error, string parameter)
        {
            il.WriteDebug(task, error, parameter);
        }

        public static void WriteDebug(string task, string error)
        {
            il.WriteDebug(task, error);
        }
        #endregion Public Methods
    }
}
