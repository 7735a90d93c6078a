/*
 * Modbus function codes of the frames built outside ModbusCommand.
 */
namespace Belsator.Device.Models.Modbus
{
    public enum SerialFunc : byte
    {
        /// <summary>
        /// Write single register (0x06), used for the broadcasts to address 0.
        /// </summary>
        WriteSingle = 0x06
    }
}
