namespace Belsator.Enums
{
    /// <summary>
    /// Vorsätze.
    /// SI.-Vorsätze.
    /// </summary>
    public enum PrecisionType
    {
        /// <summary>
        /// Kilo.
        /// </summary>
        Kilo,

        /// <summary>
        /// Hekto.
        /// </summary>
        Hekto,

        /// <summary>
        /// Deka.
        /// </summary>
        Deka,

        /// <summary>
        /// Kein Vorsatz.
        /// </summary>
        None,

        /// <summary>
        /// Dezi.
        /// </summary>
        Dezi,

        /// <summary>
        /// Zenti.
        /// </summary>
        Zenti,

        /// <summary>
        /// Milli.
        /// </summary>
        Milli,
    }
}
