/*
 * Describes a logging job: a name, file type, sampling interval, duration and the channels to
 * record. The name is registered in NamesDictionary for as long as the job lives. Dispose empties
 * and drops the channel list and unregisters the name, and disposedValue makes later calls do
 * nothing.
 */
using Belsator.Enums;
using Belsator.Utilities;
using System;
using System.Collections.Generic;

namespace Belsator.Assistent2.Assistent
{
    public class LogJob : IDisposable
    {
        #region Fields

        private bool disposedValue;
        #endregion

        #region Constructors

        public LogJob(string name, LoggingFileType type, TimeSpan interval,TimeSpan duration, List<AssistentChannel> list)
         {
            NamesDictionary.AddName(name, typeof(LogJob));
            // The list is stored by reference, so Dispose clears the caller's list as well.
            Channels = list;
            Name = name;
            Interval = interval;
            Duration = duration;
            Type = type;
        }

        #endregion Constructors

        #region Properties

        public List<AssistentChannel> Channels { get; private set; }

        public TimeSpan Duration { get; }

        public TimeSpan Interval { get; }

        public string Name { get; }

        public LoggingFileType Type { get; }

        #endregion Properties

        #region Methods

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing) Channels.Clear();

                Channels = null;
                NamesDictionary.RemoveName(Name);
                disposedValue = true;
            }
        }

        #endregion Methods
    }
}
