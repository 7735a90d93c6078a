/*
 * Live line that reads its IChannel at each Push and uses the channel's name as the series name.
 */
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Utilities
{
    public class ChannelChartLine : LiveChartLineBase
    {
        private readonly IChannel channel;

        public ChannelChartLine(IChannel channel)
        {
            this.channel = channel;
        }

        public override string Name => channel.Name;

        public override void Push(double timestamp)
        {
            if (channel.Value.HasValue)
            {
                // Signed16 values are plotted unscaled. Any other read type is taken as tenths, so
                // 215 plots as 21.5. A null value adds no point.
                if (channel.ReadType == ReadType.Signed16)
                {
                    Points.AddXY(timestamp, channel.Value.Value);
                }
                else
                {
                    Points.AddXY(timestamp, channel.Value.Value / 10d);
                }
            }
        }
    }
}
