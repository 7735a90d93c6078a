namespace Belsator.Logging.Database
{
    using System;
    using System.Windows.Forms;

    using Belsator.Enums;
    using Belsator.Interfaces;
    using Belsator.Logging.Database;
    using Belsator.Logging.Utilities;
    using Belsator.Utilities;

    /// <summary>
    /// Database logger that passes message objects to NoticeServer. Failures go to ErrorServer and
    /// are not thrown.
    /// </summary>
    public class DatabaseLogger2 : ILogger
    {
        #region Constructor

        public DatabaseLogger2()
        {
        }

        #endregion Constructor

        #region Methods

        public void WriteAddIn(string addIn, string msg, string parameter)
        {
            try
            {
                NoticeServer.Refers(new LogMessage(addIn, msg, parameter));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        public void WriteMessage(string task, string msg)
        {
            try
            {
                NoticeServer.Refers(new LogMessage(task, msg));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteMessage(string task, string msg, string parameter)
        {
            try
            {
                NoticeServer.Refers(new LogMessage(task, msg, parameter));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        public void WriteWarning(string task, string msg)
        {
            try
            {
                // Warnings become ErrorMessage rows and share the errorlogs table with errors.
                NoticeServer.Refers(new ErrorMessage(task, msg));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteWarning(string task, string msg, string parameter)
        {
            try
            {
                NoticeServer.Refers(new ErrorMessage(task, msg, parameter));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        public void WriteDebug(string task, string msg)
        {
            try
            {
                // Debug entries are stored as ErrorMessage too, so they appear in errorlogs next
                // to real errors.
                NoticeServer.Refers(new ErrorMessage(task, msg));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="task">Numer jednostkowego zadania.</param>
        /// <param name="msg">Zapis informacyjny.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteDebug(string task, string msg, string parameter)
        {
            try
            {
                NoticeServer.Refers(new ErrorMessage(task, msg, parameter));
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu błędu.
        /// </summary>
        /// <param name="source">Źródło błędu.</param>
        /// <param name="error">Rejestrowany błąd.</param>
        public void WriteError(ISource source, string error)
        {
            // Built before the write so that ErrorServer receives the error even when NoticeServer
            // throws.
            ExtendedException eE = new ExtendedException(source.Trace, error);
            try
            {
                // Only the task is stored; the trace goes only into the exception.
                NoticeServer.Refers(new ErrorMessage(source.Task, error));
            }
            catch (Exception e)
            {
                eE.Exception = e;
            }
            finally
            {
                // Runs on both success and failure, so every error reaches ErrorServer exactly
                // once.
                ErrorServer.Input(eE);
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu błędu.
        /// </summary>
        /// <param name="source">Źródło błędu.</param>
        /// <param name="error">Rejestrowany błąd.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteError(ISource source, string error, string parameter)
        {
            // A null parameter leaves a trailing space.
            ExtendedException eE = new ExtendedException(source.Trace, error + ' ' + parameter);
            try
            {
                NoticeServer.Refers(new ErrorMessage(source.Task, error, parameter));
            }
            catch (Exception e)
            {
                eE.Exception = e;
            }
            finally
            {
                ErrorServer.Input(eE);
            }
        }
        #endregion Methods
    }
}
