/*
 * A Jofra DTI reference thermometer on a serial port.
 */
using System;

namespace Belsator.Interfaces
{
    public interface IJofraDti
    {
        string Model { get; }
        string PortName { get; }
        string Vendor { get; }

        event EventHandler<ISerialPortState> PortUpdated;
    }
}
