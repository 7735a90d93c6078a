namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für COM-Ports
    /// </summary>
    public static class PortDict
    {

        // Port

        /// <summary>
        /// Port schließen
        /// </summary>
        public static readonly string ClosePort = "Schließen des seriellen Ports";
        /// <summary>
        /// COM-Ports nicht gefunden
        /// </summary>
        public static readonly string NoPorts = "Keine ComPorts gefunden";
        /// <summary>
        /// Port öffnen.
        /// </summary>
        public static readonly string OpenPort = "Öffnen des seriellen Ports";
        /// <summary>
        /// Aktiviert/Deaktiviert Port
        /// </summary>
        public static readonly string ActivatePort = "Port anzeigen:";
    }
}
