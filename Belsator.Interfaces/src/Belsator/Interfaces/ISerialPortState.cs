/*
 * State of a module's serial port as reported to the status strip.
 */
namespace Belsator.Interfaces
{
    public interface ISerialPortState
    {
        bool IsOpen { get; }
    }
}
