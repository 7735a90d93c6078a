/*
 * A calibrator on a serial port.
 */
using System;

namespace Belsator.Interfaces
{
    public interface ICalibrator
    {
        string ModelName { get; }
        string PortName { get; }

        event EventHandler<ISerialPortState> PortUpdated;
    }
}
