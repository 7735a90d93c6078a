/*
 * The hardware options a module reports: interfaces, analog and relay outputs, logging, CCD.
 */
using Belsator.Enums;

namespace Belsator.Interfaces
{
    public interface IHardwareConfiguration
    {
        AnalogType Analog { get; }
        CcdType CCD { get; }
        string CCDName { get; }
        int CCDPixel { get; }
        bool Display { get; }
        ComType Ethernet { get; }
        bool LED { get; }
        bool Logging { get; }
        ushort MaxEdge { get; }
        bool Modbus { get; }
        bool RefSensor { get; }
        RelayType Relay { get; }
        bool RS232 { get; }
        ComType RS485 { get; }
        bool USB { get; }
    }
}
