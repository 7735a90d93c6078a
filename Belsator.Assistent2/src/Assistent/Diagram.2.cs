/*
 * Keeps one ChannelChartLine per channel for a named diagram, registering the name in
 * NamesDictionary on construction and removing it on disposal. Producers push timestamps through
 * TryEnqueue, while readers take snapshots with Dequeue; both, and Dispose, lock the ChartLines
 * collection object itself. CloseDiagram and RefreshPreview only raise the Close and Refresh
 * events for subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Assistent2.Assistent
{
    public class Diagram : IDisposable
    {
        private bool disposedValue;
        public Diagram(String name, TimeSpan span, List<AssistentChannel> list)
        {
            NamesDictionary.AddName(name, typeof(Diagram));
            Channels = list;
            Name = name;
            Interval = span;
            ChartLines = new ObservableCollection<ChartLineBase>();
            // The order of lines in ChartLines follows the order of the channel list.
            foreach (var c in Channels)
            {
                ChartLines.Add(new ChannelChartLine(c));
            }
        }

        public event EventHandler Close;
        public event EventHandler Refresh;
        public List<AssistentChannel> Channels { get; private set; }
        public ObservableCollection<ChartLineBase> ChartLines { get; private set; }
        public DateTime EndDate { get; set; }
        public TimeSpan Interval { get; }
        public String Name { get; }
        public DateTime StartDate { get; set; }
        public void CloseDiagram()
        {
            OnClose(EventArgs.Empty);
        }
        public void TryEnqueue(double timeStamp)
        {
            var lines = ChartLines;
            // TryEnter returns at once, so when Dequeue or Dispose holds the lock this timestamp
            // is dropped instead of blocking the caller.
            if (Monitor.TryEnter(lines))
            {
                try
                {
                    Console.WriteLine(timeStamp.ToString());
                    foreach (var item in lines)
                    {
                        item.Push(timeStamp);
                    }
                }
                finally
                {
                    Monitor.Exit(lines);
                }
            }
        }
        public List<Dictionary<double, double>> Dequeue()
        {
            var lines = ChartLines;
            Monitor.Enter(lines);
            try
            {
                // Each line becomes a map from X to its first Y value, so points (1,5) and (2,7)
                // give {1:5, 2:7}; two points with the same X make ToDictionary throw.
                return lines.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First())).ToList();
            }
            finally
            {
                Monitor.Exit(lines);
            }
        }
        public void RefreshPreview()
        {
            OnRefresh(EventArgs.Empty);
        }
        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }
        protected virtual void OnRefresh(EventArgs e)
        {
            Refresh?.Invoke(this, e);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!disposedValue)
            {
                // The collection is captured locally because ChartLines is set to null inside the
                // lock, and Exit must release the same object that was entered.
                var lines = ChartLines;
                Monitor.Enter(lines);
                try
                {
                    if (disposing)
                    {
                        Channels.Clear();
                        ChartLines.Clear();
                    }
                    Channels = null;
                    ChartLines = null;
                }
                finally
                {
                    Monitor.Exit(lines);
                }
                // The name is released whether or not disposing is true.
                NamesDictionary.RemoveName(Name);
                disposedValue = true;
            }
        }
    }
}
