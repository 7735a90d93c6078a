/*
 * Single-bit values 1 to 16, with None as 0.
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
        External = 16
    }
}
