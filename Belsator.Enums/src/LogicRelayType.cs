/*
 * Single-bit values 1 to 32, with None as 0.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Logic-Layer Types
    /// </summary>
    public enum LogicRelayType
    {
        None = 0,
        Single = 1,
        Multi = 2,
        Watchdog = 4,
        Sensor = 8,
        External = 16,

        Currents = 32,

        // The relay logic dialog and the relay info use these names for the same logic codes
        ColorAlarm = Single, Logic = Multi, All = Watchdog, Free = Sensor, Off = External, Manual = External
    }
}
