/*
 * State of a module's serial port, handed to the status strip.
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class SerialPortState : ISerialPortState
    {
        public bool IsOpen { get; set; }
    }
}
