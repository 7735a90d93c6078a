/*
 * Flags: None is 0, Percentage is 1, Text is 2 and Both is 3.
 */
using System;

namespace Belsator.Enums
{
    [Flags]
    public enum TextDisplayModes
    {
        None,
        Percentage,
        Text,
        Both = Percentage | Text
    }
}
