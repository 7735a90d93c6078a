/*
 * One imported row: its timestamp and one reading per column (null where the file has none).
 */
using System;
using System.Collections.Generic;

namespace Belsator.Interfaces.Data
{
    public interface IDataRow
    {
        DateTime Timestamp { get; }
        List<double?> Values { get; }
    }
}
