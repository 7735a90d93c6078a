namespace Belsator.Enums
{
    /// <summary>
    /// Telemetrietyp.
    /// </summary>
    public enum TeleType
    {
        /// <summary>
        /// Automatisch von der Belichtung abhängig.
        /// </summary>
        ATC,

        /// <summary>
        /// Von Außen vorgegeben und ausgewertet.
        /// </summary>
        REF,

        /// <summary>
        /// Temperaturdevice.
        /// </summary>
        Device,
    }
}
