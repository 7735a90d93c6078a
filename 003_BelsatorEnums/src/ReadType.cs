/*
 * Read selections as bits that can be combined.
 */
using System;
using System.ComponentModel;

namespace Belsator.Enums
{
    [Flags]
    public enum ReadType
    {
        [Description("AverageTemp")]
        AverageTemp = 0x01,
        [Description("ActualTemp")]
        ActualTemp = 0x02,
        /// <summary>
        /// Temperature equals AverageTemp | ActualTemp (0x01 | 0x02). It has no description, so
        /// Description() returns "unknown" for it.
        /// </summary>
        Temperature = 0x03,
        [Description("Edge")]
        Edge = 0x04,
        [Description("SignalStrength")]
        SignalStrength = 0x08
    }
}
