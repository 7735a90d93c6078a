/*
 * How a value dialog was closed and the value it returns; one subclass per value type.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Belsator.Utilities
{
    /// <summary>
    /// Pairs how a dialog closed with the value it produced. The generic base stores both once in
    /// its constructor, and each subclass only fixes T and passes its two arguments through
    /// unchanged. Neither property can be reassigned after construction.
    /// </summary>
    public class DialogValueResult<T>
    {
        public DialogValueResult(DialogResult dr, T value)
        {
            DialogResult = dr;
            // The value is stored whatever dr is, so a cancelled dialog still carries the value it
            // was given.
            Value = value;
        }

        public DialogResult DialogResult { get; }
        public T Value { get; }
    }

    public class DialogBitArrayResult : DialogValueResult<BitArray>
    {
        /// <summary>
        /// BitArray is a reference type, so Value is the same instance that was passed in, and
        /// later changes to that instance show through this result.
        /// </summary>
        public DialogBitArrayResult(DialogResult dr, BitArray value) : base(dr, value)
        { }
    }

    public class DialogBooleanResult : DialogValueResult<bool>
    {
        public DialogBooleanResult(DialogResult dr, bool value) : base(dr, value)
        { }
    }

    public class DialogByteResult : DialogValueResult<byte>
    {
        public DialogByteResult(DialogResult dr, byte value) : base(dr, value)
        { }
    }

    public class DialogDateTimeResult : DialogValueResult<DateTime>
    {
        /// <summary>
        /// DateTime is a struct, so Value holds its own copy of the date.
        /// </summary>
        public DialogDateTimeResult(DialogResult dr, DateTime value) : base(dr, value)
        { }
    }

    public class DialogFloatResult : DialogValueResult<float>
    {
        public DialogFloatResult(DialogResult dr, float value) : base(dr, value)
        { }
    }

    public class DialogSelectedIndexResult : DialogValueResult<int>
    {
        public DialogSelectedIndexResult(DialogResult dr, int value) : base(dr, value)
        { }
    }

    public class DialogShortResult : DialogValueResult<short>
    {
        public DialogShortResult(DialogResult dr, short value) : base(dr, value)
        { }
    }

    public class DialogStringResult : DialogValueResult<string>
    {
        public DialogStringResult(DialogResult dr, string value) : base(dr, value)
        { }
    }

    public class DialogUshortResult : DialogValueResult<ushort>
    {
        public DialogUshortResult(DialogResult dr, ushort value) : base(dr, value)
        { }
    }
}
