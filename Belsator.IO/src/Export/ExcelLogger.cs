/*
 * Writes temperature log rows into an .xlsx workbook through EPPlus. CreateLogFile must run first:
 * it sets FilePath and saves a new workbook whose first row holds the date header and channel
 * names. Each WriteLine then reopens that file, fills one row and saves it again. Row numbers come
 * from usedRows, which only this instance advances, and the lock belongs to the instance, so two
 * ExcelLogger objects writing the same file are not serialized against each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

using OfficeOpenXml;

using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.IO.Properties;

namespace Belsator.IO.Export
{
    public class ExcelLogger : IExportLogger
    {
        #region Members
        private readonly ReaderWriterLockSlim locker;
        private readonly string logJobName;
        private readonly IExportSettings settings;
        private readonly Source source;

        /// <summary>
        /// Last row in use; 1 is the header row, so the first appended data row is 2.
        /// </summary>
        private int usedRows = 1;
        #endregion Members

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">ExportSettings</param>
        /// <param name="logJobName">LogFileName without path and filename extension</param>
        public ExcelLogger(IExportSettings settings, string logJobName)
        {
            this.settings = settings;
            this.logJobName = logJobName;

            source = new Source(nameof(ExcelLogger), logJobName + "_ExcelExport");
            locker = new ReaderWriterLockSlim();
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
            // Set before the lock and before any check, so FilePath names the new file even when
            // creating it fails.
            FilePath = Path.Combine(settings.DataPath, fileName + LoggingFileType.Xlsx.Description());

            locker.EnterWriteLock();
            try {
                Logger.WriteMessage(source.Task, LoggingDict.CreateFile, Path.GetFileName(FilePath));

                using (ExcelPackage excel = new ExcelPackage()) {
                    int column = 1;

                    excel.Workbook.Properties.Author = Resources.ExcelAuthor;
                    excel.Workbook.Properties.Title = Resources.ExcelTitle;
                    excel.Workbook.Properties.Subject = Resources.ExcelSubject;

                    // The worksheet takes logJobName as its name; cells are addressed from row 1,
                    // column 1.
                    var ws = excel.Workbook.Worksheets.Add(logJobName); //excel part
                    ws.Cells[usedRows, column++].Value = Resources.Datum;

                    foreach (var item in channelNames)
                    {
                        ws.Cells[usedRows, column++].Value = item;
                    }

                    var fileInfo = new FileInfo(FilePath);                    
                    excel.SaveAs(fileInfo);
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
        /// <returns>row to continue export on failing rows else zero</returns>
        public int WriteLine(ILogRow logRow)
        {
            locker.EnterWriteLock();
            int row = 0, col = 1;
            try {
                var fileInfo = new FileInfo(FilePath);

                // A nonzero RowNumber is a retry of a row that failed earlier, and that row is
                // rewritten in place; otherwise the next free row is claimed. usedRows advances
                // before the save, so a failed row stays reserved and later rows go below it.
                if (logRow.RowNumber != 0)
                {
                    row = logRow.RowNumber;
                }
                else
                {
                    row = ++usedRows;
                }

                // The whole workbook is loaded and saved again for every row.
                using (ExcelPackage excel = new ExcelPackage(fileInfo))
                {
                    var ws = excel.Workbook.Worksheets[1];                  // Col and Row start with 1

                    // The timestamp is stored as text, not as an Excel date, in the 22-character
                    // layout that TextImport parses.
                    ws.Cells[row, col++].Value = logRow.Timestamp.ToString("dd.MM.yyyy HH:mm:ss.ff");

                    foreach (var item in logRow.Values)
                    {
                        // Values are in tenths: 215 is stored as the number 21.5 with a
                        // one-decimal format, and a null value becomes the text ---.
                        if (item != null)
                        {
                            ws.Cells[row, col].Value = item / 10.0;
                            ws.Cells[row, col++].Style.Numberformat.Format = "0.0";
                        }
                        else
                        {
                            ws.Cells[row, col++].Value = "---";
                        }
                    }

                    excel.Save();
                }
                // Zero tells the caller the row was written; any other result is the row number to
                // send back as RowNumber.
                return 0;
            } catch (Exception) {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteTemps);
                return row; // export in the next run from this line again
            } finally { locker.ExitWriteLock(); }
        }
        #endregion Methods
    }
}
