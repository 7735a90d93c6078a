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
        ANALOG_FORM = 105             // 0x69
    }
}
