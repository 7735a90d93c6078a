namespace Belsator.Device.Records
{
    using System.Collections.Generic;
    using Belsator.Enums;
    using Belsator.Utilities;

    /// <summary>
    /// Result shapes for edge and signal reads. The list forms keep their nullable short lists by
    /// reference. The single edge form wraps an unsigned value and a flag in NewUShortValue.
    /// Signals have only a list form here.
    /// </summary>
    public class EdgeList : IReadEdgeResult
    {
        public EdgeList(List<short?> values)
        {
            this.Values = values;
        }

        public List<short?> Values { get; set; }
    }

    public class EdgeSingle : IReadEdgeResult
    {
        /// <summary>
        /// The single edge value is unsigned, while the edge list holds signed nullable values.
        /// </summary>
        public EdgeSingle(ushort value, bool flag)
        {
            this.Value = new NewUShortValue(value, flag);
        }

        public NewUShortValue Value { get; set; }
    }

    public class SignalList : IReadSignalResult
    {
        public SignalList(List<short?> values)
        {
            this.Values = values;
        }

        public List<short?> Values { get; set; }
    }
}
