namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für das Logging
    /// </summary>
    public static class LoggingDict
    {
        // Logging

        /// <summary>
        /// Datei erstellt
        /// </summary>
        public static readonly string CreateFile = "Datei erstellt:";
        /// <summary>
        /// Pausiert LogJob
        /// </summary>
        public static readonly string Pause = "LogJob angehalten";
        /// <summary>
        /// Startet LogJob
        /// </summary>
        public static readonly string Start = "LogJob gestartet";
        /// <summary>
        /// Stoppt LogJob
        /// </summary>
        public static readonly string Stop = "LogJob gestopt:";
    }
}
