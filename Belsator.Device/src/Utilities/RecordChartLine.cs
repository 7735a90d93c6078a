/*
 * Chart line for recorded data, where points are placed at their own timestamps on a DateTime X
 * axis.
 */
using Belsator.Utilities;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Utilities
{
    public class RecordChartLine : Series
    {
        public RecordChartLine(string channelName)
        {
            this.Name = channelName;
            ChartType = SeriesChartType.Line;
            this.MarkerSize = 4;
            XValueType = ChartValueType.DateTime;
        }

        /// <summary>
        /// Both overloads skip readings without a value, so a missing sample adds no point rather
        /// than a zero.
        /// </summary>
        public void Push(Belsator.Utilities.DataPoint dataPoint)
        {
            if (dataPoint.Value.HasValue)
            {
                Points.AddXY(dataPoint.Timestamp, dataPoint.Value.Value);
            }
        }

        public void Push(DateTime timestamp, double? value)
        {
            if (value.HasValue)
            {
                Points.AddXY(timestamp, value.Value);
            }
        }
    }
}
