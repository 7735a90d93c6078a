/*
 * Writes temperature log rows as separator-delimited text. CreateLogFile must run first to set
 * FilePath and write the header line. WriteLine then appends one line per call, opening and
 * closing the file each time. The lock is static, so writes from all TextLogger instances are
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.IO.Properties;

namespace Belsator.IO.Export
{
    public class TextLogger : IExportLogger
    {
        #region Members
        /// <summary>
        /// Shared by every instance, unlike the per-instance lock in ExcelLogger.
        /// </summary>
        private static readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        private readonly IExportSettings settings;
        private readonly Source source;
        #endregion Members

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">ExportSettings</param>
        /// <param name="logJobName">LogFileName without path and filename extension</param>
        public TextLogger(IExportSettings settings, string logJobName)
        {
            this.settings = settings;

            source = new Source(nameof(TextLogger), logJobName + "_CSVExport");
        }
        #endregion Constructor

        #region Properties
        public string FilePath { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Create log file for temperatures
        /// </summary>
        /// <param name="fileName">LogFileName without path and filename extension</param>
        /// <param name="channelNames">List with channel names - no channels; no names</param>
        /// <returns>true for success</returns>
        public bool CreateLogFile(string fileName, List<string> channelNames)
        {
            FilePath = Path.Combine(settings.DataPath, fileName + LoggingFileType.Csv.Description());

            locker.EnterWriteLock();
            try {
                Logger.WriteMessage(source.Task, LoggingDict.CreateFile, Path.GetFileName(FilePath));

                // Append is false, so an existing file of that name is overwritten and starts
                // again with only the header.
                using (StreamWriter sw = new StreamWriter(FilePath, false)) {
                    // The header is the Datum text followed by each channel name, each preceded by
                    // settings.Seperator; an empty list leaves the Datum text alone.
                    string logEntry = Resources.Datum;

                    foreach (var item in channelNames)
                    {
                        logEntry += settings.Seperator + item;
                    }
                    sw.WriteLine(logEntry);
                }
                return true;
            } catch (Exception) {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.CreateFile);
                return false;
            } finally { locker.ExitWriteLock(); }
        }

        /// <summary>
        /// Write temperatures to log file
        /// </summary>
        /// <param name="logRow">ILogRow</param>
        /// <returns>for interface</returns>
        public int WriteLine(ILogRow logRow)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(FilePath, true))
                {
                    // Same 22-character timestamp layout as ExcelLogger, which TextImport reads
                    // back with Substring(0, 22).
                    string logEntry = logRow.Timestamp.ToString("dd.MM.yyyy HH:mm:ss.ff");
                    foreach (var item in logRow.Values)
                    {
                        if (item != null)
                        {
                            // The invariant culture keeps a point as the decimal mark whatever the
                            // thread culture. Tenths become degrees, so 215 gives 21.5.
                            logEntry += settings.Seperator + string.Format(CultureInfo.InvariantCulture, "{0:F1}", item / 10.0);
                        }
                        else
                        {
                            logEntry += settings.Seperator + "---";
                        }
                    }

                    sw.WriteLine(logEntry);
                }
                return 0;
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteTemps);
                // Returns 0 on failure as well, so unlike ExcelLogger no row is handed back for a
                // retry.
                return 0;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }
        #endregion Methods
    }
}
