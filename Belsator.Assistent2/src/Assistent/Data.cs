/*
 * Holds a named group of chart lines, one DirectChartLine per input string, together with start
 * and end dates and a length that callers set. Dispose clears the collection only on an explicit
 * call, then drops it and marks the object disposed so repeated calls do nothing.
 */
using Belsator.Device.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belsator.Assistent2.Assistent
{
    public class Data : IDisposable
    {
        private bool disposedValue;

        public Data(String name, List<String> list)
        {
            Name = name;
            ChartLines = new ObservableCollection<ChartLineBase>();
            // An empty list yields an empty collection; a null list throws here.
            foreach(var c in list)
            {
                ChartLines.Add(new DirectChartLine(c));
            }
        }

        public ObservableCollection<ChartLineBase> ChartLines { get; private set; }
        public DateTime EndDate { get; set; }
        public int Length { get; set; }
        public String Name { get; }
        public DateTime StartDate { get; set; }

        public void Dispose()
        {
            
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!disposedValue)
            {
                if(disposing)
                {
                    ChartLines.Clear();
                }
                ChartLines = null;
                disposedValue = true;
            }
        }
    }
}
