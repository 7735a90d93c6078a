/*
 * Lists second-generation output coil addresses with decimal Descriptions. The first five keep
 * V1's step of eight, while the debug and auto-integration coils move from 48 and 56 to 96 and
 * 104.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Registre des bits de sortie (Discrete Output Coil, V2).
    /// </summary>
    public enum DiscreteOutputCoilV2
    {
        // Canal & relais
        [Description("00")]
        ENABLE_CHANNEL = 0,
    
        [Description("08")] 
        CHANNEL_RELAY_UPPER_LIMIT = 8,                // Upper Limit
    
        [Description("16")] 
        CHANNEL_RELAY_LOWER_LIMIT = 16,               // Lower Limit

        [Description("24")] 
        CHANNEL_RELAY_INVERTED = 24,

        [Description("32")]
        RELAY_LOGIC = 32,

        [Description("96")] 
        DEBUGFLAG = 96,               // Debug Output

        [Description("104")] 
        AUTO_INTEGRATION = 104,        // Auto Integration Time
        /// <summary>
        /// Sits at 105, directly after AUTO_INTEGRATION rather than eight further on. The inline
        /// 0x69 is the same number written in hex.
        /// </summary>
        [Description("105")] 
        ANALOG_FORM = 105,             // 0x69

        // Names ModbusMapV2 and BelsatorModbusV2 use for the same coils
        [Description("00")] ADDR_CALIBRATION_SELECT = ENABLE_CHANNEL, [Description("00")] ActiveChannel = ENABLE_CHANNEL,
        [Description("08")] ADDR_LOG0 = CHANNEL_RELAY_UPPER_LIMIT, [Description("08")] Relay3Active = CHANNEL_RELAY_UPPER_LIMIT,
        [Description("16")] ADDR_LOG1 = CHANNEL_RELAY_LOWER_LIMIT, [Description("16")] Relay4Active = CHANNEL_RELAY_LOWER_LIMIT,
        [Description("24")] ADDR_RUN_CONTINUOUS = CHANNEL_RELAY_INVERTED, [Description("24")] AnalogInput = CHANNEL_RELAY_INVERTED,
        [Description("32")] ADDR_ALARM = RELAY_LOGIC, [Description("32")] LogicOr = RELAY_LOGIC,
        [Description("96")] ADDR_CH_GEN = DEBUGFLAG, [Description("96")] DebugMode = DEBUGFLAG,
        [Description("104")] ADDR_LOCK = AUTO_INTEGRATION, [Description("104")] AutoIntegration = AUTO_INTEGRATION,
        [Description("105")] ADDR_DAC_PROP = ANALOG_FORM, [Description("105")] AnalogForm = ANALOG_FORM,
    }
}
