namespace Belsator.Enums
{
    /// <summary>
    /// Zeiteinheit.
    /// </summary>
    public enum TimeUnit
    {
        /// <summary>
        /// Einheit = Sekunden.
        /// </summary>
        Seconds = 0,

        /// <summary>
        /// Einheit = Minuten.
        /// </summary>
        Minutes = 1,

        /// <summary>
        /// Einheit = Stunden.
        /// </summary>
        Hours = 2,
    }
}
