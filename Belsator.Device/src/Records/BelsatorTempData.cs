/*
 * Keeps one time-series chart line per key, creating a line the first time its key arrives and
 * appending every later point with that key to it. Dequeue copies each line's points into an
 * x-to-y dictionary under a lock on the dictionary, in the order the dictionary enumerates its
 * values. GetChartLines returns the live lines. Dispose clears the dictionary and sets it to null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System;
using Belsator.Device.Utilities;
using Belsator.Interfaces.Data;

namespace Belsator.Device.Records
{
    public class BelsatorTempData : IRecordData
    {
        private bool disposedValue = false;

        public BelsatorTempData(string name)
        {
            this.Name = name;
            this.chartLines = new Dictionary<string, RecordChartLine>();
        }

        public List<Dictionary<double, double>> Dequeue()
        {
            var temp = new List<Dictionary<double, double>>();
            var lines = chartLines;
            Monitor.Enter(lines);
            try
            {
                temp = lines.Values.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First()))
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
            // AsEnumerable returns the values collection itself, so a caller enumerating it sees
            // lines that are added later.
            return this.chartLines.Values.AsEnumerable();
        }

        /// <summary>
        /// For example, enqueuing ("T1", p1), ("T2", p2) and ("T1", p3) gives two lines: T1 with
        /// two points and T2 with one. A null key makes TryGetValue throw.
        /// </summary>
        public void TryEnqueue(KeyValuePair<string, Belsator.Utilities.DataPoint> kvp)
        {
            lock (chartLines)
            {
                if (!this.chartLines.TryGetValue(kvp.Key, out RecordChartLine chartLine))
                {
                    chartLine = new RecordChartLine(kvp.Key);
                    this.chartLines.Add(kvp.Key, chartLine);
                }

                chartLine.Push(kvp.Value);
            }
        }

        #region IDisposable Support

        private Dictionary<string, RecordChartLine> chartLines;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                var lines = this.chartLines;
                Monitor.Enter(lines);
                try
                {
                    if (disposing)
                    {
                        this.chartLines.Clear();
                    }

                    this.chartLines = null;
                }
                finally
                {
                    Monitor.Exit(lines);
                }

                this.disposedValue = true;
            }
        }

        #endregion
    }
}
