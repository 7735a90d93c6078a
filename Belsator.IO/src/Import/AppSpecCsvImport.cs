/*
 * Reads a spectrum log (.spt) that the program wrote through SpecFile: one line per spectrum,
 * space separated, with temperature, edge and integration time first and the spectrum's values
 * after them. A line whose spectrum could not be read ends in "Error" and gives a row without
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belsator.Utilities;

namespace Belsator.IO.Import
{
    public class AppSpecCsvImport : IDisposable
    {
        #region Members
        private readonly string filePath;
        #endregion Members

        #region Constructor
        public AppSpecCsvImport(string filePath)
        {
            this.filePath = filePath;
        }
        #endregion Constructor

        #region Methods
        public IEnumerable<SpecRow> ReadData()
        {
            foreach (string line in File.ReadLines(filePath))
            {
                string[] cols = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Leere oder unvollständige Zeilen überspringen
                if (cols.Length < 3)
                {
                    continue;
                }

                var row = new SpecRow(cols[0], cols[1], cols[2]);
                row.SetValues(cols.Skip(3).ToList());
                yield return row;
            }
        }

        public void Dispose()
        {
        }
        #endregion Methods
    }
}
