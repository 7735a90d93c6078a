/*
 * Appends timestamped lines to files in the directory named by the log settings, with one write at
 * a time per instance.
 */
namespace Belsator.Logging.Files
{
    using Belsator.Interfaces;
    using Belsator.Utilities;
    using System;
    using System.IO;
    using System.Threading;

    public class InternalFile
    {
        private readonly ReaderWriterLockSlim locker;

        private readonly ILogSettings logSettings;

        public InternalFile(ILogSettings settings)
        {
            this.logSettings = settings;
            this.locker = new ReaderWriterLockSlim();
        }

        public void Write(string msg, string fileName)
        {
            this.locker.EnterWriteLock();
            try
            {
                // The path is rebuilt on each call and opened in append mode, which creates the
                // file if it is absent; a line looks like "05.03.2024 14:07:09.42:message".
                using (StreamWriter sw = new StreamWriter(Path.Combine(this.logSettings.LogPath, fileName), true))
                {
                    sw.Write("{0}:", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.ff"));
                    sw.WriteLine(msg);
                }
            }
            catch (Exception e)
            {
                // Failures are reported to ErrorServer and not rethrown, and the finally still
                // releases the lock.
                ErrorServer.Input(new ExtendedException(e));
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }
    }
}
