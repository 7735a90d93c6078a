/*
 * Appends timestamped lines to named files in one log folder. Each write opens and closes the
 * file, and I/O errors go to ErrorServer instead of the caller.
 */
using Belsator.Logging.Utilities;
using System;
using System.IO;
using System.Threading;

namespace Belsator.Logging.Files
{
    public class InternalFile
    {
        /// <summary>
        /// One lock per instance, so writes are serialized only among callers that share this
        /// object.
        /// </summary>
        private readonly ReaderWriterLockSlim locker;
        private readonly string appLogPath;

        public InternalFile(string appLogPath)
        {
            this.appLogPath = appLogPath;
            this.locker = new ReaderWriterLockSlim();
        }

        public void Write(string msg, string fileName)
        {
            locker.EnterWriteLock();
            try
            {
                // Append mode creates a missing file but not a missing folder; any failure is
                // reported to ErrorServer and the lock is still released.
                using (StreamWriter writer = new StreamWriter(Path.Combine(appLogPath, fileName), true))
                {
                    writer.Write("{0}:", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.ff"));
                    writer.WriteLine(msg);
                }
            }
            catch (Exception ex)
            {
                ErrorServer.LogMessage(ex.ToString());
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }
    }
}
