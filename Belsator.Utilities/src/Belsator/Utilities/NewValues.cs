/*
 * A reading with the module's "new value" flag, for temperatures (short), edges (ushort) and
 * last edges (uint).
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class NewShortValue : INewValue<short>
    {
        public NewShortValue(short value, bool flag)
        {
            Value = value;
            Flag = flag;
        }

        public bool Flag { get; }
        public short Value { get; }
    }

    public class NewUShortValue : INewValue<ushort>
    {
        public NewUShortValue(ushort value, bool flag)
        {
            Value = value;
            Flag = flag;
        }

        /// <summary>
        /// An edge read from a signed register: its 16 bits are taken as unsigned, -1 gives 65535.
        /// </summary>
        public NewUShortValue(short value, bool flag) : this(unchecked((ushort)value), flag)
        { }

        public bool Flag { get; }
        public ushort Value { get; }
    }

    public class NewUIntValue : INewValue<uint>
    {
        public NewUIntValue(uint value, bool flag)
        {
            Value = value;
            Flag = flag;
        }

        public bool Flag { get; }
        public uint Value { get; }
    }
}
