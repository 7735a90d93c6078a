/*
 * Reads a spreadsheet file whose first column holds timestamps and whose other columns hold
 * values. Each data row becomes a timestamped row of strings, and the first row becomes a list of
 * column identifiers. Both readers load the whole file into memory and open the worksheet at index
 * 1 of the workbook. ReadData is lazy, so StartDate and EndDate are set only once its result is
 * enumerated. The lock guards header reads and is released on Dispose.
 */
using Belsator.Dictionaries;
using Belsator.Interfaces.Data;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Belsator.IO.Import
{
    /// <summary>
    /// Keeps only the path, so each read opens the file again and sees its current content.
    /// </summary>
    public class ExcelImport : IDataImport, IDisposable
    {
        private readonly string filePath;
        private readonly ReaderWriterLockSlim locker;
        /// <summary>
        /// Log source tag passed to the logger when a header read fails.
        /// </summary>
        private readonly Source source;
        private bool disposedValue;

        public ExcelImport(string filePath)
        {
            this.filePath = filePath;
            source = new Source("ExcelImport", "Excel-Reader");
            locker = new ReaderWriterLockSlim();
        }

        public DateTime EndDate { get; private set; }
        public DateTime StartDate { get; private set; }

        /// <summary>
        /// As an iterator, this does nothing until enumeration begins. File errors surface during
        /// enumeration rather than from this call, and enumerating twice reads the file twice.
        /// </summary>
        public IEnumerable<IDataRow> ReadData()
        {
            byte[] bytes = File.ReadAllBytes(filePath);

            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (ExcelPackage package = new ExcelPackage(stream))
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[1];

                    DateTime startDate;
                    // The first data row's timestamp becomes the start, and a missing or
                    // unparseable value falls back to the current time. The null format provider
                    // means the current culture is used for parsing.
                    if (DateTime.TryParseExact(worksheet.Cells[2, 1].Value?.ToString(), "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out startDate))
                    {
                        StartDate = startDate;
                    }
                    else
                    {
                        StartDate = DateTime.Now;
                    }

                    DateTime endDate;
                    // The end comes from the last row counted by the worksheet dimension, which is
                    // not checked to be a data row. A trailing row without a timestamp therefore
                    // sets EndDate to the current time.
                    if (DateTime.TryParseExact(worksheet.Cells[worksheet.Dimension.End.Row, 1].Value?.ToString(), "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out endDate))
                    {
                        EndDate = endDate;
                    }
                    else
                    {
                        EndDate = DateTime.Now;
                    }

                    for (int i = 2; i <= worksheet.Dimension.End.Row; i++) // Start from 2 cause headings
                    {
                        DateTime dateTime;
                        // Rows whose first cell is empty or does not exactly match the format,
                        // including its two fractional-second digits, are skipped and produce no
                        // row.
                        if (worksheet.Cells[i, 1].Value != null && DateTime.TryParseExact($"{worksheet.Cells[i, 1].Value}", "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out dateTime))
                        {
                            DataRow row = new DataRow(dateTime);

                            for (int j = 2; j <= worksheet.Dimension.End.Column; j++) // Start from 2 cause Timestamps
                            {
                                // Empty cells become "---" so each row keeps one value per column,
                                // and value positions line up with the identifiers from
                                // ReadHeader.
                                if (worksheet.Cells[i, j].Value != null)
                                {
                                    row.AddValue($"{worksheet.Cells[i, j].Value}");
                                }
                                else
                                {
                                    row.AddValue("---");
                                }
                            }

                            // Yields inside the using blocks, so the package and stream stay open
                            // until enumeration finishes or the enumerator is disposed.
                            yield return row;
                        }
                    }
                }
            }
        }

        public List<string> ReadHeader()
        {
            // Entered before the try, so the finally only exits a lock that is actually held.
            locker.EnterReadLock();
            List<string> identifiers = new List<string>();
            try
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filePath)))
                {
                    using (ExcelPackage package = new ExcelPackage(stream))
                    {
                        ExcelWorksheet worksheet = package.Workbook.Worksheets[1];

                        for (int i = 2; i <= worksheet.Dimension.End.Column; i++) // Start  from 2 because first is Timestamp
                        {
                            if (worksheet.Cells[1, i].Value != null)
                            {
                                identifiers.Add($"{worksheet.Cells[1, i].Value}");
                            }
                            else
                            {
                                // Empty header cells get "Unknown" so list positions match column
                                // positions; three value columns always give three identifiers.
                                identifiers.Add("Unknown");
                            }
                        }
                    }
                }

                return identifiers;
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ReadExcelFile);

                return new List<string>();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposedValue guard means repeated calls dispose the lock only once, and with
        /// disposing false nothing managed is touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    locker.Dispose();
                }
                disposedValue = true;
            }
        }
    }
}
