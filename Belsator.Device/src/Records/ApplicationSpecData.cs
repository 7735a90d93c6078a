/*
 * Collects spectrum chart lines, building one new line from a spectrum row and an index on each
 * TryEnqueue call. Dequeue copies the points of all lines into x-to-y dictionaries under a lock on
 * the list. GetChartLines exposes the live lines to a chart. Lines only accumulate until Dispose
 * clears the list and sets it to null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System;
using Belsator.Device.Utilities;
using Belsator.Interfaces.Data;
using Belsator.Utilities;

namespace Belsator.Device.Records
{
    public class ApplicationSpecData : IData
    {
        private bool disposedValue = false;

        public ApplicationSpecData(string name)
        {
            this.Name = name;
            this.chartLines = new List<SpectrumChartLine>();
        }

        public int Length { get; set; }
        public string Name { get; }

        public List<Dictionary<double, double>> Dequeue()
        {
            var temp = new List<Dictionary<double, double>>();
            var lines = chartLines;
            Monitor.Enter(lines);
            try
            {
                // One dictionary per line, keyed by X, so X values repeated within a line make
                // ToDictionary throw.
                temp = lines.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First()))
                        .ToList();
            }
            finally
            {
                Monitor.Exit(lines);
            }
            return temp;
        }

        public IEnumerable<Series> GetChartLines()
        {
            return this.chartLines;
        }

        /// <summary>
        /// The line is appended, never replaced, so enqueuing the same row twice yields two lines.
        /// </summary>
        public void TryEnqueue(SpecRow row, int index)
        {
            lock (this.chartLines)
            {
                this.chartLines.Add(new SpectrumChartLine(row, index));
            }
        }

        #region IDisposable Support

        private List<SpectrumChartLine> chartLines;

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
