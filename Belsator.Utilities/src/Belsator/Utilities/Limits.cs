/*
 * A lower and an upper limit, e.g. the temperature range of an analog output or the switching
 * points of a relay. Callers pass the upper limit first: new Limits<short>(300, -200).
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class Limits<T> : ILimits<T>
    {
        public Limits(T max, T min)
        {
            Max = max;
            Min = min;
        }

        public T Max { get; set; }
        public T Min { get; set; }
    }
}
