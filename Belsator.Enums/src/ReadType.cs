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
        SignalStrength = 0x08,

        // The same read types under the names of the module, diagram and channel views
        [Description("AverageTemp")] AverageTemperature = AverageTemp, [Description("AverageTemp")] Average = AverageTemp,
        [Description("AverageTemp")] Averaged = AverageTemp,
        [Description("ActualTemp")] ActTemperature = ActualTemp, [Description("ActualTemp")] Actual = ActualTemp,
        [Description("ActualTemp")] Live = ActualTemp,
        Temperatures = Temperature,
        [Description("Edge")] Gradient = Edge, [Description("Edge")] LightBarrier = Edge, [Description("Edge")] Digital = Edge,
        [Description("Edge")] Signed16 = Edge,
        [Description("SignalStrength")] Quality = SignalStrength, [Description("SignalStrength")] Signal = SignalStrength,
        [Description("SignalStrength")] Process = SignalStrength, [Description("SignalStrength")] SignalSparkassen = SignalStrength,
        [Description("SignalStrength")] Parcentages = SignalStrength
    }
}
