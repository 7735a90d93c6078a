/*
 * Holds one logged row: a fixed timestamp and a value list that starts empty for the caller to
 * fill.
 */
using Belsator.Interfaces;
using System;
using System.Collections.Generic;

namespace Belsator.Assistent2.Utilities
{
    public class LogJobRow : ILogRow
    {
        public LogJobRow(DateTime timestamp)
        {
            Timestamp = timestamp;
            Values = new List<short?>();
        }

        public int RowNumber { get; set; }

        public DateTime Timestamp { get; }

        public List<short?> Values { get; }
    }
}
