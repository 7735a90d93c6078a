/*
 * A count or value outside its allowed range. Message is the text shown to the user; ParamName
 * names what was out of range and ActualValue holds its value.
 */
using System;

namespace Belsator.Utilities
{
    public class OutOfRangeException : Exception
    {
        public OutOfRangeException(string paramName, int actualValue, string message) : base(message)
        {
            ParamName = paramName;
            ActualValue = actualValue;
        }

        public int ActualValue { get; }
        public string ParamName { get; }
    }
}
