/*
 * Turns one spectrum row into a chart line whose X is the sample position, counted from 0, and
 * whose Y is the stored value.
 */
using Belsator.Utilities;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Utilities
{
    public class SpectrumChartLine : Series
    {
        public SpectrumChartLine(SpecRow row, int index)
        {
            int cnt = 0;
            // Index 26 gives the prefix "001A", so each index yields a distinct name.
            this.Name = index.ToString("X4") + row.Name;
            this.ChartType = SeriesChartType.Line;
            this.MarkerSize = 4;

            this.XValueType = ChartValueType.UInt32;
            this.YValueType = ChartValueType.UInt32;

            foreach (int pnt in row.Values)
            {
                this.Points.AddXY(cnt++, pnt);
            }
        }
    }
}
