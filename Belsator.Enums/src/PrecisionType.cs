/*
 * Metric prefixes from Kilo down to Milli, with None at 3 between Deka and Dezi.
 */
namespace Belsator.Enums
{
    public enum PrecisionType
    {
        Kilo,
        Hekto,
        Deka,
        None,
        Dezi,
        Zenti,
        Milli
    }
}
