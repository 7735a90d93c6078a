/*
 * Holds 9999 as the invalid-value marker in short, int and decimal form, the same number DataPoint
 * treats as a sentinel.
 */
namespace Belsator.Utilities
{
    /// <summary>
    /// Defaultwert für einen ungültigen Wert im Domain-Modeel
    /// </summary>
    public static class BelsatorErrorValues
    {
        public const short ShortError = 9999;
        public const int IntError = 9999;
        public static readonly decimal DecimalError = 9999.0m;
    }
}
