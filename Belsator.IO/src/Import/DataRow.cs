/*
 * One row of an imported log: its timestamp and one value per column. The files hold the values
 * as text, with one decimal ("23.5"); "---" or any other text that is no number stands for a
 * missing reading and becomes null, so every value keeps the position of its column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Belsator.Interfaces.Data;

namespace Belsator.IO.Import
{
    public class DataRow : IDataRow
    {
        public DataRow(DateTime timestamp)
        {
            Timestamp = timestamp;
            Values = new List<double?>();
        }

        public DateTime Timestamp { get; }
        public List<double?> Values { get; }

        public void AddValue(string value)
        {
            // TextLogger writes the invariant '.', while Excel cells come back in the current
            // culture's form ("23,5" on a German system).
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ||
                double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                Values.Add(number);
            }
            else
            {
                Values.Add(null);
            }
        }

        public void SetValues(List<string> values)
        {
            foreach (var value in values)
            {
                AddValue(value);
            }
        }
    }
}
