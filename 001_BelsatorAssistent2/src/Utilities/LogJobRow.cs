/*
 * Holds one logged row: a fixed timestamp and a value list that starts empty for the caller to
 * fill.
 */
using System;
using System.Collections.Generic;

namespace Belsator.Assistent2.Utilities
{
    public class LogJobRow
    {
        public LogJobRow(DateTime timestamp)
        {
            Timestamp = timestamp;
            Values = new List<short?>();
        }

        public DateTime Timestamp { get; }

        public List<short?> Values { get; }
    }
}
