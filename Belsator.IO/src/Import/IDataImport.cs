/*
 * Reads a saved temperature or edge log: the column names of its header, then its rows, and the
 * time span that the rows cover.
 */
using System;
using System.Collections.Generic;
using Belsator.Interfaces.Data;

namespace Belsator.IO.Import
{
    public interface IDataImport : IDisposable
    {
        DateTime EndDate { get; }
        DateTime StartDate { get; }

        IEnumerable<IDataRow> ReadData();

        List<string> ReadHeader();
    }
}
