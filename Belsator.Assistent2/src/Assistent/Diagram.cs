/*
 * Ties a named set of channels to live chart lines. While the diagram exists, each channel's read
 * type is locked, TryEnqueue pushes a sample at a time stamp onto every line, and Dequeue hands
 * out a snapshot of all points. Both methods use the ChartLines collection as a lock, so pushing
 * and copying never overlap. Dispose unlocks the channels, clears the lists and frees the name.
 */
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Utilities;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Belsator.Assistent2.Assistent {

    public class Diagram : IDisposable {

        /// <summary>
        /// Registers the name first, then locks each channel's read type and creates one chart line
        /// per channel, in the same order as Channels.
        /// </summary>
        public Diagram(string name, ReadType type, TimeSpan span, List<AssistentChannel> list) {
            NamesDictionary.AddName(name, typeof(Diagram));

            Channels = list;
            Name = name;
            Interval = span;
            Type = type;

            ChartLines = new ObservableCollection<LiveChartLineBase>();

            foreach (var channel in Channels) {
                channel.OnReadTypeLockUpdated(true);
                ChartLines.Add(new ChannelChartLine(channel));
            }
        }

        public event EventHandler Close;

        public List<AssistentChannel> Channels { get; private set; }
        public ObservableCollection<LiveChartLineBase> ChartLines { get; private set; }

        public DateTime EndDate { get; set; }
        public TimeSpan Interval { get; }
        public string Name { get; }
        public event EventHandler Refresh;
        public ReadType Type { get; }
        public DateTime StartDate { get; set; }

        public void CloseDiagram() => OnClose(EventArgs.Empty);

        public void TryEnqueue(double timeStamp) {
            // Non-blocking: if Dequeue holds the lock, this time stamp is skipped for every line
            // instead of waiting.
            if (Monitor.TryEnter(ChartLines)) {
                try {
                    foreach (var line in ChartLines) {
                        line.Push(timeStamp);
                    }
                } finally {
                    Monitor.Exit(ChartLines);
                }
            }
        }

        public List<Dictionary<double, double>> Dequeue() {
            var lines = ChartLines;
            Monitor.Enter(lines);
            try {
                // Builds one dictionary per line, mapping each point's X value to its first Y
                // value; ToDictionary throws if a line holds two points with the same X value.
                return (new List<Dictionary<double, double>>(lines.Select(s => s.Points.ToDictionary(p => p.XValue,
                                                             p => p.YValues.First()))));
            } finally {
                Monitor.Exit(lines);
            }
        }

        public void RefreshPreview() => OnRefresh(EventArgs.Empty);
        protected virtual void OnClose(EventArgs e) => Close?.Invoke(this, e);

        protected virtual void OnRefresh(EventArgs e) => Refresh?.Invoke(this, e);

        #region IDisposable Support

        // To detect redundant calls
        private bool disposedValue;

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                var lines = ChartLines;
                Monitor.Enter(lines);
                try {
                    if (disposing) {
                        foreach (var ch in Channels) {
                            ch.OnReadTypeLockUpdated(false);
                        }
                        Channels.Clear();
                        ChartLines.Clear();
                    }

                    Channels = null;
                    ChartLines = null;
                } finally {
                    Monitor.Exit(lines);
                }
                // The name is removed from NamesDictionary on the first disposal, whatever the
                // value of disposing.
                NamesDictionary.RemoveName(Name);

                disposedValue = true;
            }
        }

        // This code added by VS to properly implement the disposable pattern.
        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }       // class Diagram

}       // namespace Belsator.Assistent2.Assistent
