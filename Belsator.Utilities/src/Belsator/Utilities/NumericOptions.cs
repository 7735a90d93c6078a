/*
 * Range and decimal places of a value entered in a spin box. The device stores such values as
 * integers in units of the last place, so GetDecimal and FormatString turn a raw value into the
 * number shown: with one place, a raw 2345 is 234.5.
 */
using Belsator.Enums;

namespace Belsator.Utilities
{
    public class NumericOptions
    {
        public NumericOptions(decimal min, decimal max, NumericDepth depth = NumericDepth.Int)
        {
            Min = min;
            Max = max;
            Places = (int)depth;
            Increment = GetDecimal(1);
        }

        /// <summary>
        /// tenth = true gives one decimal place, false none.
        /// </summary>
        public NumericOptions(decimal min, decimal max, bool tenth)
            : this(min, max, tenth ? NumericDepth.Tenth : NumericDepth.Int)
        { }

        public decimal Increment { get; }
        public decimal Max { get; }
        public decimal Min { get; }
        public int Places { get; }

        public string FormatString(ushort value)
        {
            return GetDecimal(value).ToString("F" + Places);
        }

        public decimal GetDecimal(ushort value)
        {
            decimal result = value;
            for (int i = 0; i < Places; i++)
            {
                result /= 10;
            }
            return result;
        }
    }
}
