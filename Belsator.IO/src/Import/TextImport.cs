/*
 * Reads a separator-delimited temperature log back into data rows. ReadHeader must run first: it
 * finds the separator in the header line and stores it in a field that ReadData uses to split each
 * line. Without that call the separator is the default char, no line splits, and rows holding
 * values fail the timestamp parse and are dropped. StartDate and EndDate come from the first and
 * last data lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using Belsator.Utilities;
using Belsator.Interfaces.Data;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Dictionaries;

namespace Belsator.IO.Import
{
    public class TextImport : IDisposable, IDataImport
    {
        #region Members
        /// <summary>
        /// Taken only by ReadHeader; ReadData reads the file without it.
        /// </summary>
        private readonly ReaderWriterLockSlim locker;
        private readonly string filePath;
        private readonly Source source;
        /// <summary>
        /// Set by ReadHeader and holds the default char until then.
        /// </summary>
        private char seperator;

        private bool disposedValue;
        #endregion Members

        #region Constructor
        public TextImport(string filePath)
        {
            this.filePath = filePath;
            source = new Source(nameof(TextImport), "CSV-Reader");

            locker = new ReaderWriterLockSlim();
        }
        #endregion Constructor

        #region Properties
        public DateTime EndDate { get; private set; }
        public DateTime StartDate { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Iterator: nothing is read and StartDate and EndDate stay unset until the caller starts
        /// enumerating. Any, First, Last and the loop each reopen the file, so it is read four times.
        /// </summary>
        public IEnumerable<IDataRow> ReadData()
        {
            // Skip(1) drops the header line, so an empty or header-only file yields nothing and
            // leaves both dates unset.
            var data = File.ReadLines(filePath).Skip(1);           // Skip first line
            if (!data.Any())
            {
                yield break;
            }

            // The first 22 characters are the timestamp written by TextLogger and ExcelLogger; an
            // unparsable one falls back to the current time. A line shorter than 22 characters
            // makes Substring throw, and nothing here catches it.
            if (DateTime.TryParseExact(data.First().Substring(0, 22), "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out DateTime start))
            {
                StartDate = start;
            }
            else
            {
                StartDate = DateTime.Now;
            }

            if (DateTime.TryParseExact(data.Last().Substring(0, 22), "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out DateTime end))
            {
                EndDate = end;
            }
            else
            {
                EndDate = DateTime.Now;
            }

            // Lines whose first column is not a valid timestamp are skipped without a log entry;
            // the remaining columns go to DataRow as strings.
            foreach (string line in data)
            {
                string[] cols = line.Split(seperator);

                if (cols.Length != 0 && DateTime.TryParseExact(cols[0], "dd.MM.yyyy HH:mm:ss.ff", null, DateTimeStyles.None, out DateTime timestamp))
                {
                    var dataRow = new DataRow(timestamp);
                    dataRow.SetValues(cols.Skip(1).ToList());

                    yield return dataRow;
                }
            }
        }

        public List<string> ReadHeader()
        {
            locker.EnterReadLock();
            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    string topLine = sr.ReadLine();
                    if (topLine.StartsWith("Date"))
                    {
                        // A header starting with Date has its separator right after those four
                        // letters. Any other header takes the character at index 5, the one after
                        // a five-character first word.
                        seperator = topLine[4];
                    }
                    else
                    {
                        seperator = topLine[5];
                    }

                    // The first column name is dropped, so the list holds only the channel names.
                    // An empty or missing file throws, and the catch returns an empty list.
                    return topLine.Split(seperator).Skip(1).ToList();
                }
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ReadCSVFile);
                return new List<string>();
            }
            finally { locker.ExitReadLock(); }
        }

        #region IDisposable
        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// The lock is the only resource released here, and disposedValue makes a second call a
        /// no-op. With no finalizer, this runs only through Dispose().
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
        #endregion IDisposable
        #endregion Methods
    }
}
