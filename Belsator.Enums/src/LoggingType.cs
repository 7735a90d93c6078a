namespace Belsator.Enums
{
    /// <summary>
    /// Typen zum Loggen.
    /// </summary>
    public enum LoggingType
    {
        /// <summary>
        /// Loggen in die Datenbank.
        /// </summary>
        Database,

        /// <summary>
        /// Loggen in eine Datei im entsprechenden CalibFolder.
        /// </summary>
        File,

        /// <summary>
        /// Nicht Loggen.
        /// </summary>
        None,
    }
}
