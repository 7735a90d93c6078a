namespace Belsator.Enums
{
    /// <summary>
    /// Ergebniss Status bei der Kommunikation mit einem device.
    /// </summary>
    public enum RspState
    {
        /// <summary>
        /// Acknowledge der Übertragung ist OK.
        /// </summary>
        AckOK,

        /// <summary>
        /// Acknowledge der Übertragung ist fehlerhaft.
        /// </summary>
        AckErr,

        /// <summary>
        /// Daten der Übertragung sind OK.
        /// </summary>
        DataOK,

        /// <summary>
        /// Daten der Übertragung sind fehlerhaft.
        /// </summary>
        DataErr,

        /// <summary>
        /// Timeout bei der Übertragung.
        /// </summary>
        Timeout,

        /// <summary>
        /// Ungültige Operation bzw. Funktion.
        /// </summary>
        InvOp,

        /// <summary>
        /// Undefinierter Fehler.
        /// </summary>
        Error,

        /// <summary>
        /// Es gab keine Meldung bzw. Bestätigung.
        /// </summary>
        Nothing,
    }
}
