/*
 * The logging mode of a module and its interval.
 */
using Belsator.Enums;

namespace Belsator.Interfaces
{
    public interface ILogConfig
    {
        ushort Interval { get; }
        DeviceLogMode Modus { get; }
    }
}
