/*
 * Two shapes for a temperature read result: a list of nullable values, or a single value paired
 * with a flag inside NewShortValue.
 */
namespace Belsator.Device.Records
{
    using System.Collections.Generic;
    using Belsator.Enums;
    using Belsator.Utilities;

    public class TempList : IReadTempResult
    {
        /// <summary>
        /// The list is kept by reference, not copied.
        /// </summary>
        public TempList(List<short?> values)
        {
            this.Values = values;
        }

        public List<short?> Values { get; set; }
    }

    public class TempSingle : IReadTempResult
    {
        public TempSingle(short value, bool flag)
        {
            this.Value = new NewShortValue(value, flag);
        }

        public NewShortValue Value { get; set; }
    }
}
