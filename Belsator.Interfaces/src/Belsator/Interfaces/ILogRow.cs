/*
 * One row of a log export: timestamp, readings in tenths, and the sheet row it went to (0 = new).
 */
using System;
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    public interface ILogRow
    {
        int RowNumber { get; }
        DateTime Timestamp { get; }
        List<short?> Values { get; }
    }
}
