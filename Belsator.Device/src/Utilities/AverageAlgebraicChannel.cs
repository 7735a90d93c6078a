/*
 * Keeps a sliding window of the latest temperature readings from one AlgebraicChannel and returns
 * their mean, optionally negated, as a term of a computed channel. ParseFormula renders that same
 * term as text.
 */
using Belsator.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Utilities
{
    public class AverageAlgebraicChannel
    {
        private readonly int capacity;
        private readonly sbyte sign;
        private readonly AlgebraicChannel channel;
        private readonly List<int?> values;

        public AverageAlgebraicChannel(AlgebraicChannel channel, int capacity, sbyte sign)
        {
            this.channel = channel;
            this.capacity = capacity;
            this.sign = sign;
            values = new List<int?>();
        }

        /// <summary>
        /// Every get takes a new sample, so reading twice adds two samples. Average skips nulls,
        /// and a window holding only nulls yields null. Example: capacity 3 and window 10, 20, 31
        /// give 20.33, which the cast truncates to 20; with sign -1 the result is -20.
        /// </summary>
        public short? Temperatur
        {
            get
            {
                values.Add(channel.Temperatur);
                if (values.Count > capacity)
                {
                    values.RemoveAt(0);
                }

                return sign == -1 ? (short?)(values.Average() * -1) : (short?)(values.Average());
            }
        }

        public string ParseFormula()
        {
            string formel = string.Empty;

            if (sign == -1)
            { formel += " - "; }

            formel += $"AVG(";
            formel += channel.ParseFormula(true);
            formel += $")";

            return formel;
        }
    }
}
