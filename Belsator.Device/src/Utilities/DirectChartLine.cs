/*
 * Live line whose value is set from outside in tenths. Push plots it scaled, so 235 becomes 23.5,
 * and plots nothing while the value is null.
 */
namespace Belsator.Device.Utilities
{
    public class DirectChartLine : LiveChartLineBase
    {
        public DirectChartLine(string channelName)
        {
            this.Name = channelName;
        }

        public short? Temperatur { get; set; }

        public override void Push(double timestamp)
        {
            if (Temperatur.HasValue)
            {
                this.Points.AddXY(timestamp, Temperatur.Value / 10d);
            }
        }
    }
}
