/*
 * Lists second-generation discrete input bit addresses: the V1 set without the analog form entry,
 * which V2 places among the output coils at 105.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Registre de bits de Discrete Input (V2).
    /// </summary>
    public enum DiscreteInputCoilV2
    {
        [Description("00")]
        GET_NEW_FLAG = 0,       // New Value Flag

        [Description("08")]
        GET_RELAY_STATE = 8,     // Etat des relais → JK4(Inverted) & JK3(Error)

        // Names ModbusMapV2 and BelsatorModbusV2 use for the same inputs
        [Description("00")] ADDR_STATUS = GET_NEW_FLAG, [Description("00")] Valid = GET_NEW_FLAG,
        [Description("08")] ADDR_DIO_MISC_IR = GET_RELAY_STATE,
    }
}
