/*
 * The logging mode of a module and its interval, as the device reports them (mode, interval).
 */
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class LogConfig : ILogConfig
    {
        public LogConfig(ushort modus, ushort interval)
        {
            Modus = (DeviceLogMode)modus;
            Interval = interval;
        }

        public ushort Interval { get; }
        public DeviceLogMode Modus { get; }
    }
}
