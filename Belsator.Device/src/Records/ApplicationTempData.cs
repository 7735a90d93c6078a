/*
 * Holds one time-series chart line for each name given at construction and fills them from data
 * rows, matching each row value to a line by its position. Dequeue copies every line's points into
 * x-to-y dictionaries while holding a lock on the line list. GetChartLines hands the same live
 * line objects to a chart. Dispose clears the list and sets it to null.
 */
namespace Belsator.Device.Records
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms.DataVisualization.Charting;
    using System;
    using Belsator.Device.Utilities;
    using Belsator.Interfaces.Data;

    public class ApplicationTempData : IRecordData
    {
        private bool disposedValue;

        /// <summary>
        /// The order of the names fixes the mapping: the first name's line receives Values[0], the
        /// second receives Values[1], and so on.
        /// </summary>
        public ApplicationTempData(string name, List<string> list)
        {
            this.Name = name;
            this.chartLines = new List<RecordChartLine>();
            foreach (string str in list)
            {
                this.chartLines.Add(new RecordChartLine(str));
            }
        }

        public List<Dictionary<double, double>> Dequeue()
        {
            var temp = new List<Dictionary<double, double>>();
            var lines = chartLines;
            Monitor.Enter(lines);
            try
            {
                // Only the first Y value of each point is kept. ToDictionary throws on a repeated
                // X value, so a line must not hold two points with the same timestamp.
                temp = lines.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First()))
                        .ToList();
            }
            finally
            {
                Monitor.Exit(lines);
            }
            return temp;
        }

        public DateTime EndDate { get; set; }
        public int Length { get; set; }
        public string Name { get; }

        public DateTime StartDate { get; set; }

        public IEnumerable<Series> GetChartLines()
        {
            return this.chartLines;
        }

        public void TryEnqueue(IDataRow row)
        {
            lock (this.chartLines)
            {
                for (int i = 0; i < row.Values.Count; ++i)
                {
                    this.chartLines[i].Push(row.Timestamp, row.Values[i]);
                }
            }
        }

        #region IDisposable Support

        private List<RecordChartLine> chartLines;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                var lines = chartLines;
                Monitor.Enter(lines);
                try
                {
                    if (disposing)
                    {
                        chartLines.Clear();
                    }

                    chartLines = null;
                }
                finally
                {
                    Monitor.Exit(lines);
                }
                disposedValue = true;
            }
        }

        #endregion
    }
}
