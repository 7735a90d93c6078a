/*
 * Reads a temperature log that a module's own data logger recorded (CSV, ';' separated): an
 * optional header line with the channel names, then one line per record, the timestamp
 * "dd.MM.yyyy HH:mm:ss" first and one raw value per channel after it, in tenths of a degree
 * (235 = 23.5 °C), 9999 where the channel had no reading. Channels without a header name are
 * called K1, K2, ... Lines that do not start with a timestamp are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Belsator.Utilities;

namespace Belsator.IO.Import
{
    public class BelsatorTempImport : ICsvParser, IDisposable
    {
        #region Members
        private const char seperator = ';';
        private readonly string filePath;
        #endregion Members

        #region Constructor
        public BelsatorTempImport(string filePath)
        {
            this.filePath = filePath;
        }
        #endregion Constructor

        #region Properties
        public DateTime EndDate { get; private set; }
        public DateTime StartDate { get; private set; }
        #endregion Properties

        #region Methods
        public DateTime GetDateTime(string line)
        {
            return DateTime.ParseExact(line.Split(seperator)[0].Trim(), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Iterator: one pair of channel name and reading per value; StartDate and EndDate are set
        /// while enumerating, so read them afterwards.
        /// </summary>
        public IEnumerable<KeyValuePair<string, DataPoint>> ReadData()
        {
            List<string> names = new List<string>();
            bool first = true;

            foreach (string line in File.ReadLines(filePath))
            {
                string[] cols = line.Split(seperator);
                DateTime timestamp;
                try
                {
                    timestamp = GetDateTime(line);
                }
                catch (FormatException)
                {
                    // Kopfzeile mit den Kanalnamen
                    if (first)
                        names = cols.Skip(1).Select(c => c.Trim()).ToList();
                    continue;
                }

                if (first)
                {
                    StartDate = timestamp;
                    first = false;
                }
                EndDate = timestamp;

                for (int i = 1; i < cols.Length; i++)
                {
                    if (double.TryParse(cols[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    {
                        string name = i <= names.Count && names[i - 1] != string.Empty ? names[i - 1] : "K" + i;
                        yield return new KeyValuePair<string, DataPoint>(name, new DataPoint(timestamp, value, true));
                    }
                }
            }
        }

        public void Dispose()
        {
        }
        #endregion Methods
    }
}
