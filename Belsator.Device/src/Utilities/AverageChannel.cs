/*
 * Computes the same sliding-window mean as AverageAlgebraicChannel, but samples any IChannel's
 * Value and passes through its Name.
 */
using Belsator.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Utilities
{
    internal class AverageChannel
    {
        private readonly int capacity;
        private readonly sbyte sign;
        private readonly IChannel channel;
        private readonly List<int?> values;

        public AverageChannel(IChannel channel, int capacity, sbyte sign)
        {
            this.channel = channel;
            this.capacity = capacity;
            this.sign = sign;
            values = new List<int?>();
        }

        public string Name => channel.Name;

        /// <summary>
        /// Each get appends one sample and drops the oldest once the window exceeds capacity. The
        /// cast truncates the mean toward zero. Capacity 0 always yields null, because the window
        /// is emptied before averaging.
        /// </summary>
        public short? Temperatur
        {
            get
            {
                values.Add(channel.Value);
                if (values.Count > capacity)
                {
                    values.RemoveAt(0);
                }

                return sign == -1 ? (short?)(values.Average() * -1) : (short?)(values.Average());
            }
        }
    }
}
