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
    /// <summary>
    /// Gathers spectrum chart lines, adding one line per TryEnqueue call built from the row and
    /// index passed in. Dequeue turns every line into an x-to-y dictionary while locking the line
    /// list. GetChartLines returns the live lines for display. Nothing removes a line except
    /// Dispose, which empties the list and sets it to null.
    /// </summary>
    public class BelsatorSpecData : IData
    {
        private bool disposedValue = false;

        public BelsatorSpecData(string name)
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
                // Only the first Y value of a point is copied, and a repeated X value within one
                // line makes ToDictionary throw.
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
        /// Each call adds another line, so the number of lines equals the number of calls.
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
