/*
 * Lists first-generation discrete input bit addresses. The Descriptions are decimal, so "24" means
 * 24, not 0x24 as in the text command tables. Only V1 has the analog form input.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Registre des entrées discrètes V1.
    /// </summary>
    public enum DiscreteInputCoilV1
    {
        [Description("00")]
        GET_NEW_FLAG = 0,       // New Value Flag

        [Description("08")]
        GET_RELAY_STATE = 8,    // Etat des relais → JK4(Inverted) & JK3(Error)

        [Description("24")]
        GET_ANALOG_FORM = 24,    // forme de la sortie analogique, uniquement sur V1

        // Names ModbusMapV1 and BelsatorModbusV1 use for the same inputs
        [Description("00")] ADDR_PWR = GET_NEW_FLAG, [Description("00")] EdgeValid = GET_NEW_FLAG,
        [Description("24")] ADDR_STATUS = GET_ANALOG_FORM, [Description("24")] AnalogOut = GET_ANALOG_FORM,
    }
}
