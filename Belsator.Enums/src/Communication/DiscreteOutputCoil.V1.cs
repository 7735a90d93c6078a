/*
 * Lists first-generation output coil addresses, spaced eight apart from 0 to 56. The Descriptions
 * are decimal and equal the values.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Commandes de bits pour le Discrete Output Coil (V1).
    /// </summary>
    public enum DiscreteOutputCoilV1
    {
        [Description("00")] ENABLE_CHANNEL = 0,           // On-Off = 1
        [Description("08")] RELAY_UPPER_LIMIT = 8,        // Upper Limit
        [Description("16")] RELAY_LOWER_LIMIT = 16,       // Lower Limit
        [Description("24")] RELAY_INVERTED = 24,          // Inverted
        /// <summary>
        /// The relay 3 and relay 4 channel numbers each have their own address here. V2 has neither
        /// and puts RELAY_LOGIC at 32 instead.
        /// </summary>
        [Description("32")] RELAY3_CHANNEL = 32,          // Channel Number of Relay 3
        [Description("40")] RELAY4_CHANNEL = 40,          // Channel Number of Relay 4
        [Description("48")] DEBUGFLAG = 48,               // Debug Output
        [Description("56")] AUTO_INTEGRATION = 56,         // Auto Integration Time

        // Names ModbusMapV1 and BelsatorModbusV1 use for the same coils
        [Description("00")] ADDR_CALIBRATION_SELECT = ENABLE_CHANNEL, [Description("00")] CurrentMux = ENABLE_CHANNEL,
        [Description("08")] ADDR_LOG0 = RELAY_UPPER_LIMIT, [Description("08")] Alarmlessniveau = RELAY_UPPER_LIMIT,
        [Description("16")] ADDR_LOG1 = RELAY_LOWER_LIMIT, [Description("16")] ReleuLogicNegation = RELAY_LOWER_LIMIT,
        [Description("24")] ADDR_RUN_CONTINUOUS = RELAY_INVERTED, [Description("24")] ReleuDigOut = RELAY_INVERTED,
        [Description("32")] ADDR_CH_GEN = RELAY3_CHANNEL, [Description("32")] CurrentsRelay = RELAY3_CHANNEL,
        [Description("40")] ADDR_SIGNAL_MUX = RELAY4_CHANNEL, [Description("40")] SynRelay = RELAY4_CHANNEL,
        [Description("48")] ADDR_LOCK = DEBUGFLAG, [Description("48")] DebugFlag1 = DEBUGFLAG,
        [Description("56")] ADDR_CYCLE_COUNT_RESET = AUTO_INTEGRATION, [Description("56")] AutoIntegration = AUTO_INTEGRATION,
    }
}
