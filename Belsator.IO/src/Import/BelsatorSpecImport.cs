/*
 * Reads a spectrum log that a module's own data logger recorded (CSV, ';' separated): one line
 * per spectrum, the timestamp "dd.MM.yyyy HH:mm:ss" first, then the channel and the spectrum's
 * values as whole numbers. Lines that do not start with a timestamp (a header) are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Belsator.Utilities;

namespace Belsator.IO.Import
{
    public class BelsatorSpecImport : ICsvParser, IDisposable
    {
        #region Members
        private const char seperator = ';';
        private readonly string filePath;
        #endregion Members

        #region Constructor
        public BelsatorSpecImport(string filePath)
        {
            this.filePath = filePath;
        }
        #endregion Constructor

        #region Methods
        public DateTime GetDateTime(string line)
        {
            return DateTime.ParseExact(line.Split(seperator)[0].Trim(), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public IEnumerable<SpecRow> ReadData()
        {
            foreach (string line in File.ReadLines(filePath))
            {
                string[] cols = line.Split(seperator);
                try
                {
                    GetDateTime(line);
                }
                catch (FormatException)
                {
                    continue;
                }

                if (cols.Length < 2)
                {
                    continue;
                }

                var row = new SpecRow(cols[0].Trim(), cols[1].Trim());
                row.SetValues(cols.Skip(2).Select(c => c.Trim()).ToList());
                yield return row;
            }
        }

        public void Dispose()
        {
        }
        #endregion Methods
    }
}
