/*
 * A timestamped reading whose Value stays null when the raw value equals the 9999 sentinel; with
 * shiftDouble set, a raw 235 is stored as 23.5.
 */
using System;

namespace Belsator.Utilities
{
    public class DataPoint
    {
        private const double SentinelValue = 9999;

        public DataPoint(DateTime timestamp, double value, bool shiftDouble)
        {
            Timestamp = timestamp;
            if (value != SentinelValue)  // nur ablegen wenn es kein "SentinelValue" ist
            {
                Value = shiftDouble ? value / 10 : value;
            }
        }

        public DateTime Timestamp { get; }
        public double? Value { get; }
    }
}
