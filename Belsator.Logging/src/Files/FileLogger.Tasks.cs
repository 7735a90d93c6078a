/*
 * Writes the ILogger levels as single text lines through an InternalFile. Each line is tagged
 * [Info], [Warning], [Debug], [Error] or [AddIn], followed by the task or add-in name and the
 * message, separated by colons. GetFileName picks the target file on each call, so a logger
 * without a fixed file name moves to a new file when the date changes. An error is also counted
 * with ErrorServer.AddFailure once it is written. Any exception that escapes a write goes to
 * ErrorServer rather than to the caller.
 */
namespace Belsator.Logging.Files
{
    using Belsator.Interfaces;
    using Belsator.Logging.Utilities;
    using Belsator.Utilities;
    using System;

    public partial class FileLogger
    {
        /// <summary>
        /// The file is given the application log path from the settings.
        /// </summary>
        public FileLogger(Interfaces.ILogSettings settings)
        {
            this.file = new InternalFile(settings.AppLogPath);
        }

        public void WriteAddIn(string addIn, string msg, string parameter)
        {
            try
            {
                // For example, addIn "Exp", msg "loaded" and parameter "v2" give
                // "[AddIn]:Exp:loaded v2".
                this.file.Write(string.Format("[AddIn]:{0}:{1} {2}", addIn, msg, parameter), this.GetFileName());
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
        public void WriteDebug(string task, string msg, string parameter)
        {
            try
            {
                this.file.Write(string.Format("[Debug]:{0}:{1} {2}", task, msg, parameter), this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }
        

        public void WriteDebug(string task, string msg)
        {
            try
            {
                // The two-argument forms write no trailing space, while the three-argument forms
                // put one space between msg and parameter.
                this.file.Write(string.Format("[Debug]:{0}:{1}", task, msg), this.GetFileName());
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
        /// <param name="msg">Rejestrowany błąd.</param>
        public void WriteError(ISource source, string msg)
        {
            // Built before the try from source.Trace, so a null source throws to the caller
            // instead of being reported.
            ExtendedException eE = new ExtendedException(source.Trace, msg);
            try
            {
                this.file.Write(string.Format("[Error]:{0}:{1}", source.Task, msg), this.GetFileName());
                // Counted only after Write returns without throwing; a failed write is reported
                // below as eE instead.
                ErrorServer.AddFailure();
            }
            catch (Exception e)
            {
                // On success eE is never passed on; ErrorServer sees it only when the write itself
                // failed, with the caught exception attached.
                eE.Exception = e;
                ErrorServer.Input(eE);
            }
        }

        public void WriteError(ISource source, string msg, string parameter)
        {
            // The parameter is joined with one space, as in the file line; a null parameter leaves
            // a trailing space.
            ExtendedException eE = new ExtendedException(source.Trace, msg + ' ' + parameter);
            try
            {
                this.file.Write(string.Format("[Error]:{0}:{1} {2}", source.Task, msg, parameter), this.GetFileName());
                ErrorServer.AddFailure();
            }
            catch (Exception e)
            {
                eE.Exception = e;
                ErrorServer.Input(eE);
            }
        }

        public void WriteMessage(string task, string msg)
        {
            try
            {
                this.file.Write(string.Format("[Info]:{0}:{1}", task, msg), this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void WriteMessage(string task, string msg, string parameter)
        {
            try
            {
                this.file.Write(string.Format("[Info]:{0}:{1} {2}", task, msg, parameter), this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void WriteWarning(string task, string msg, string parameter)
        {
            try
            {
                this.file.Write(string.Format("[Warning]:{0}:{1} {2}", task, msg, parameter), this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void WriteWarning(string task, string msg)
        {
            try
            {
                this.file.Write(string.Format("[Warning]:{0}:{1}", task, msg), this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// Produces a date-based file name; for example, 5 March 2024 gives "20240305.log", with
        /// month and day padded to two digits. A logger made by Logger.Init writes these lines
        /// into its session file instead.
        /// </summary>
        private string GetFileName()
        {
            // A fixed name, once set, takes priority over the date, so every line goes to that one
            // file.
            if (this.fileName != null)
                return this.fileName;

            DateTime d = DateTime.Today;

            return Convert.ToString(d.Year) + string.Format("{0:D2}{1:D2}.log", d.Month, d.Day);
        }
    }
}
