/*
 * Describes a named logging job over a list of channels, with a read type, a sample interval and a
 * total duration. Creating it registers the name and locks each channel's read type; disposing it
 * unlocks the channels and removes the name.
 */
using Belsator.Enums;
using Belsator.Utilities;
using System;
using System.Collections.Generic;

namespace Belsator.Assistent2.Assistent {

    public class LogJob : IDisposable {

        /// <summary>
        /// The list is kept as passed, not copied, so Dispose clears the caller's list too.
        /// </summary>
        public LogJob(string name, ReadType type, TimeSpan interval, TimeSpan duration, List<AssistentChannel> list) {
            NamesDictionary.AddName(name, typeof(LogJob));
            Channels = list;
            Name = name;
            Interval = interval;
            Duration = duration;
            Type = type;
            foreach (var ch in Channels) {
                ch.OnReadTypeLockUpdated(true);
            }
        }

        public List<AssistentChannel> Channels { get; private set; }
        public TimeSpan Duration { get; }
        public TimeSpan Interval { get; }
        public string Name { get; }
        public ReadType Type { get; }

        #region IDisposable Support

        // To detect redundant calls
        private bool disposedValue;

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                // Only the first Dispose call unlocks and clears the channels; the name is removed
                // on that call whatever the value of disposing.
                if (disposing) {
                    foreach (var ch in Channels) {
                        ch.OnReadTypeLockUpdated(false);
                    }
                    Channels.Clear();
                }

                Channels = null;
                NamesDictionary.RemoveName(Name);

                disposedValue = true;
            }
        }

        // This code added by VS to properly implement the disposable pattern.

        #endregion IDisposable Support

        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

    }       // public class LogJob

}       // namespace Belsator.Assistent2.Assistent
