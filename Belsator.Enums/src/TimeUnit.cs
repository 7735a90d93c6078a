/*
 * Seconds, minutes or hours, numbered 0 to 2 in declaration order.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Unit type for converting datetime time values
    /// </summary>
    public enum TimeUnit
    {
        Seconds,
        Minutes,
        Hours
    }
}
