/*
 * The explicit values put None at 2 and Ascii at 0, which makes Ascii the default.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Maps the Communication-Type for COM Devices
    /// </summary>
    public enum ComType
    {
        None = 2,
        Ascii = 0,
        Modbus = 1,
        DNP3 = 3,
        Ethernet = 4,

        // The finders set Ascii or Modbus; the callers test the protocol under these names.
        // The Modbus classes cannot read or set the Modbus ID (an ASCII command), hence UART.
        ModbusASCII = Ascii, RS232 = Ascii, Serial = Ascii, USB = Ascii, VersionAscii = Ascii,
        ModbusRTU = Modbus, ModbusTCP = Modbus, UART = Modbus
    }
}
