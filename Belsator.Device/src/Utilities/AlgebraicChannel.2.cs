/*
 * Computes a signed sum of temperature readings from several sources. These are plain channels
 * added or subtracted, averaging channels, one accumulated constant and an optional inner
 * AverageAlgebraicChannel. It also renders the same expression as readable formula text. Callers
 * build it up with the Add methods and then read Temperatur, which recomputes the result on each
 * access. Clone copies the configuration, and Dispose drops the operand lists, after which the
 * instance is unusable.
 */
using Belsator.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Belsator.Device.Utilities
{
    public class AlgebraicChannel : IDisposable, ICloneable
    {
        private const short Sign = -1;
        /// <summary>
        /// Scratch buffer holding the six partial sums of the last Temperatur read; each get
        /// overwrites every slot.
        /// </summary>
        private readonly short?[] erg;
        private readonly AverageAlgebraicChannel preChannel;
        private List<AverageChannel> AverageSubtrahends;
        private List<AverageChannel> AverageSummands;
        private short? ConstantValue;
        private List<IChannel> Subtrahends;
        private List<IChannel> Summands;
        private bool disposedValue;

        public AlgebraicChannel()
        {
            this.Summands = new List<IChannel>();
            this.Subtrahends = new List<IChannel>();
            this.AverageSummands = new List<AverageChannel>();
            this.AverageSubtrahends = new List<AverageChannel>();
            this.erg = new short?[6];
        }

        /// <summary>
        /// Keeps the given averaging channel as an inner term, whose value and formula text are
        /// included ahead of this channel's own terms.
        /// </summary>
        public AlgebraicChannel(AverageAlgebraicChannel channel)
        {
            this.preChannel = channel;
            this.Summands = new List<IChannel>();
            this.Subtrahends = new List<IChannel>();
            this.AverageSummands = new List<AverageChannel>();
            this.AverageSubtrahends = new List<AverageChannel>();
            this.erg = new short?[6];
        }

        /// <summary>
        /// Copies the lists into new List instances, but they hold the same channel objects. The
        /// preChannel reference is shared, and a fresh erg buffer keeps the two instances' scratch
        /// sums apart.
        /// </summary>
        protected AlgebraicChannel(AlgebraicChannel old)
        {
            if (old.preChannel != null)
            {
                this.preChannel = old.preChannel;
            }

            this.Summands = new List<IChannel>(old.Summands);
            this.Subtrahends = new List<IChannel>(old.Subtrahends);
            this.AverageSummands = new List<AverageChannel>(old.AverageSummands);
            this.AverageSubtrahends = new List<AverageChannel>(old.AverageSubtrahends);
            this.erg = new short?[6];
            this.ConstantValue = old.ConstantValue;
        }

        public short? Temperatur
        {
            get
            {
                // Plain subtrahends are negated here by multiplying with Sign. Average subtrahends
                // are not negated here, because they were built with Sign passed to
                // AverageChannel.
                this.erg[0] = this.Summands.Select(x => x.Temperatur).NullableSum();
                this.erg[1] = this.AverageSummands.Select(x => x.Temperatur).NullableSum();
                this.erg[2] = (this.Subtrahends.Select(x => (short?)(x.Temperatur * Sign))).NullableSum();
                this.erg[3] = this.AverageSubtrahends.Select(x => x.Temperatur).NullableSum();
                this.erg[4] = this.ConstantValue;
                this.erg[5] = this.preChannel?.Temperatur;
                return this.erg.NullableSum();
            }
        }

        /// <summary>
        /// Wraps the channel in an AverageChannel with the given capacity and Sign (-1), so the
        /// negative sign travels with the wrapper.
        /// </summary>
        public void AddAverageSubtrahend(IChannel channel, int capacity)
        {
            this.AverageSubtrahends.Add(new AverageChannel(channel, capacity, Sign));
        }

        public void AddAverageSummand(IChannel channel, int capacity)
        {
            this.AverageSummands.Add(new AverageChannel(channel, capacity, 1));
        }

        /// <summary>
        /// Repeated calls accumulate, so AddConstant(10) then AddConstant(-3) stores 7.
        /// </summary>
        public void AddConstant(short constant)
        {
            if (ConstantValue.HasValue)
            {
                this.ConstantValue = (short?)(this.ConstantValue + constant);
            }
            else
            {
                this.ConstantValue = constant;
            }
        }

        public void AddSubtrahend(IChannel channel)
        {
            this.Subtrahends.Add(channel);
        }

        public void AddSummand(IChannel channel)
        {
            this.Summands.Add(channel);
        }

        public object Clone()
        {
            return new AlgebraicChannel(this);
        }

        public string ParseFormula(bool inner = false)
        {
            string erg;
            StringBuilder sb = new StringBuilder();
            if (this.preChannel != null)
            {
                sb.Append(this.preChannel.ParseFormula());
            }

            if (this.ConstantValue.HasValue)
            {
                // The stored constant is in tenths, so it is divided by 10 and printed with one
                // decimal in invariant culture. For example, 25 gives " + 2.5" and -15 gives " -
                // 1.5".
                string add = this.ConstantValue.Value >= 0
                    ? string.Format(System.Globalization.CultureInfo.InvariantCulture, " + {0:F1}", Math.Abs((float)(this.ConstantValue / 10.0).Value))
                    : string.Format(System.Globalization.CultureInfo.InvariantCulture, " - {0:F1}", Math.Abs((float)(this.ConstantValue / 10.0).Value));
                sb.Append(add);
            }

            foreach (IChannel sum in this.Summands)
            {
                sb.Append(" + " + sum.Name);
            }

            foreach (IChannel sub in this.Subtrahends)
            {
                sb.Append(" - " + sub.Name);
            }

            foreach (AverageChannel avg in AverageSummands)
            {
                sb.Append(" + AVG(" + avg.Name + ")");
            }

            foreach (AverageChannel avg in AverageSubtrahends)
            {
                sb.Append(" - AVG(" + avg.Name + ")");
            }

            erg = sb.ToString();
            // A leading " + " is stripped. With a constant of 200 and summand A the text " + 20.0
            // + A" becomes "20.0 + A" when inner, or " = 20.0 + A" otherwise.
            if (erg.StartsWith(" + "))
            {
                if (inner)
                {
                    erg = erg.Substring(3);
                }
                else
                {
                    erg = " = " + erg.Substring(3);
                }
            }
            else if (!inner)
            {
                erg = " =" + erg;
            }

            return erg;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only clears the operand lists once, guarded by disposedValue. Temperatur, the Add
        /// methods and ParseFormula all read these lists, so the instance must not be used after
        /// disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.Summands = null;
                this.Subtrahends = null;
                this.AverageSummands = null;
                this.AverageSubtrahends = null;

                this.disposedValue = true;
            }
        }
    }
}
