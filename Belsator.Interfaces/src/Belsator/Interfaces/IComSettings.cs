/*
 * The communication settings: bus address ranges, time-outs, repeats and the Modbus port setup.
 */
using Belsator.Enums;

namespace Belsator.Interfaces
{
    public interface IComSettings
    {
        bool BusAdrEnable { get; }
        int ExtendedTimeOut { get; }
        int MaxAsciiAdr { get; }
        int MaxModbusAdr { get; }
        int MinAsciiAdr { get; }
        int MinModbusAdr { get; }
        ModbusType ModbusSettings { get; set; }
        int RepeatCounter { get; }
        int RepeatDelay { get; }
        int TimeOut { get; }
    }
}
