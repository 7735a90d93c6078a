namespace Belsator.Enums
{
    /// <summary>
    /// Ergebniss Status bei der Kommunikation mit einem device.
    /// </summary>
    public enum SpectrumRspState
    {
        /// <summary>
        /// Kommandofolge OK.
        /// </summary>
        OK,

        /// <summary>
        /// Fehler beim Lesen des Debug-Flags.
        /// </summary>
        DebugFlagReadError,

        /// <summary>
        /// Fehler beim Setzen des Debug-Flags.
        /// </summary>
        DebugFlagSetError,

        /// <summary>
        /// Fehler beim Prüfen, ob Spectrum-Berechnung fertig ist.
        /// </summary>
        SpectrumWaitError,

        /// <summary>
        /// Fehler beim Lesen des Spectrums.
        /// </summary>
        SpectrumReadError,

        /// <summary>
        /// Fehler beim Lesen eines Kanals.
        /// </summary>
        ChannelReadError,
    }
}
