/*
 * Stores log and error records as LogMessage and ErrorMessage objects added to the
 * InternalDataBase instance captured when the logger is built. Informational and add-in calls
 * create LogMessage records, while warnings and errors both create ErrorMessage records. Sources
 * here are plain strings rather than ISource objects. A failure while adding a record is sent to
 * ErrorServer, and errors are sent there whether or not the insert succeeds.
 */
namespace Belsator.Logging.Obsolet
{
    using Belsator.Interfaces;
    using System;

    internal class DatabaseLogger
    {
        /// <summary>
        /// Taken once in the constructor, so every call writes to the instance that existed at that
        /// moment.
        /// </summary>
        private readonly InternalDataBase db;

        #region Constructor

        public DatabaseLogger()
        {
            this.db = InternalDataBase.Instance;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The add-in name takes the task position of the LogMessage.
        /// </summary>
        public void WriteAddIn(string addIn, string msg, string parameter)
        {
            try
            {
                this.db.Add(new Utilities.LogMessage(addIn, msg, parameter));
            }
            catch (Exception e)
            {
                Utilities.ErrorServer.Input(new Belsator.Utilities.ExtendedException(e));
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
                // The two-argument form stores msg unchanged, with no trailing space.
                this.db.Add(new Utilities.LogMessage(task, msg));
            }
            catch (Exception e)
            {
                Utilities.ErrorServer.Input(new Belsator.Utilities.ExtendedException(e));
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
                // LogMessage joins msg and parameter with one space, so "done" and "42" are stored
                // as "done 42".
                this.db.Add(new Utilities.LogMessage(task, msg, parameter));
            }
            catch (Exception e)
            {
                Utilities.ErrorServer.Input(new Belsator.Utilities.ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="source">Źródło zapisu.</param>
        /// <param name="error">Zapis informacyjny.</param>
        public void WriteWarning(string source, string error)
        {
            try
            {
                // Warnings share the error record type, so they go to the errorlogs table rather
                // than to the informational logs.
                this.db.Add(new Utilities.ErrorMessage(source, error));
            }
            catch (Exception e)
            {
                Utilities.ErrorServer.Input(new Belsator.Utilities.ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu informacyjnego.
        /// </summary>
        /// <param name="source">Źródło zapisu.</param>
        /// <param name="error">Zapis informacyjny.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteWarning(string source, string error, string parameter)
        {
            try
            {
                this.db.Add(new Utilities.ErrorMessage(source, error, parameter));
            }
            catch (Exception e)
            {
                Utilities.ErrorServer.Input(new Belsator.Utilities.ExtendedException(e));
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu błędu.
        /// </summary>
        /// <param name="source">Źródło błędu.</param>
        /// <param name="error">Rejestrowany błąd.</param>
        public void WriteError(string source, string error)
        {
            // Created before the insert so that it exists whether the insert succeeds or not.
            Belsator.Utilities.ExtendedException eE = new Belsator.Utilities.ExtendedException(source, error);
            try
            {
                this.db.Add(new Utilities.ErrorMessage(source, error));
            }
            catch (Exception e)
            {
                // The insert failure is attached to the report instead of being raised.
                eE.Exception = e;
            }
            finally
            {
                // Runs on both paths, so every error reaches ErrorServer, with the insert
                // exception attached only if the insert threw.
                Utilities.ErrorServer.Input(eE);
            }
        }

        /// <summary>
        /// Rejestracja nowego zapisu błędu.
        /// </summary>
        /// <param name="source">Źródło błędu.</param>
        /// <param name="error">Rejestrowany błąd.</param>
        /// <param name="parameter">Parametr message.</param>
        public void WriteError(string source, string error, string parameter)
        {
            // The report text matches the stored text: the error, one space, then the parameter.
            Belsator.Utilities.ExtendedException eE = new Belsator.Utilities.ExtendedException(source, error + ' ' + parameter);
            try
            {
                this.db.Add(new Utilities.ErrorMessage(source, error, parameter));
            }
            catch (Exception e)
            {
                eE.Exception = e;
            }
            finally
            {
                Utilities.ErrorServer.Input(eE);
            }
        }
        #endregion Methods
    }
}
