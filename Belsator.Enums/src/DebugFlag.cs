/*
 * Debug bits that can be combined: DebugMode | DebugMeasureStart equals 0x03, and there is no zero
 * member.
 */
using System;

namespace Belsator.Enums
{
    [Flags]
    public enum DebugFlag
    {
        DebugMode = 0x01,
        DebugMeasureStart = 0x02,
        DebugMeasureActiv = 0x04
    }
}
