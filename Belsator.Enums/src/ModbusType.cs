/*
 * Modbus variants whose descriptions give frame format and baud rate, for example "8E1 19200".
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum ModbusType
    {
        [Description("8E1 19200")]
        Belsator,
        [Description("8N1 115200")]
        Ralvono,

        [Description("8E1 19200")]
        Rtu = Belsator
    }
}
