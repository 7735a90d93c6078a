/*
 * Event data carrying one value.
 */
using System;

namespace Belsator.Utilities
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
