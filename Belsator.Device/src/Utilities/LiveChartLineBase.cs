/*
 * Common setup for live chart lines. Callers pass a timestamp in the chart's double DateTime form,
 * and subclasses decide the Y value.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Utilities
{
    public class LiveChartLineBase : Series, ILiveChartLine
    {
        public LiveChartLineBase()
        {
            ChartType = SeriesChartType.Line;
            this.MarkerSize = 4;
            XValueType = ChartValueType.DateTime;
        }

        public virtual void Push(double timestamp)
        {
            this.Points.AddXY(timestamp, 0);
        }
    }
}
