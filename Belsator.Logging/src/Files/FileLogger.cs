/*
 * Writes application log lines to one text file per session id and raises the ErrorServer counters
 * for errors and warnings.
 */
using Belsator.Logging.Enums;
using Belsator.Logging.Interfaces;
using Belsator.Logging.Utilities;

namespace Belsator.Logging.Files
{
    public partial class FileLogger : ILogger
    {
        private readonly InternalFile file;
        private readonly string fileName;

        public FileLogger(string sessionID,string appLogPath)
        {
            this.file = new InternalFile(appLogPath);
            this.fileName = "log_" + sessionID + ".txt";
        }

        public void Write(LogLevel logLevel, string msg)
        {
            try
            {
                // InternalFile adds a timestamp in front, so a line reads "<time>:[Warning]:msg".
                file.Write(string.Format("[{0}]:{1}", logLevel.ToString(), msg),fileName);

                // InternalFile.Write reports its own I/O errors and returns, so errors and
                // warnings are still counted when the write failed.
                switch (logLevel)
                {
                    case LogLevel.Error:
                        ErrorServer.AddFailure();
                        break;

                    case LogLevel.Warning:
                        ErrorServer.AddWarning();
                        break;

                    case LogLevel.Info:
                        break;

                    case LogLevel.Debug:
                        break;

                    default:
                        break;
                }
            }
            catch
            {
                // Reached only if something above throws; the bare message, without its level,
                // goes to ErrorServer.
                ErrorServer.LogMessage(msg);
            }
        }
    }
}
