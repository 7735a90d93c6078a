namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für allgemeine Fenster
    /// </summary>
    public static class GeneralDict
    {
        // General

        /// <summary>
        /// Starte Schließen
        /// </summary>
        public static readonly string Close = "Anwendung beenden";
        /// <summary>
        /// Fehler
        /// </summary>
        public static readonly string Error = "Fehlgeschlagen";
        /// <summary>
        /// Unterbrechung
        /// </summary>
        public static readonly string Pause = "Prozess angehalten";
        /// <summary>
        /// wiederholt etwas
        /// </summary>
        public static readonly string Repeat = "Prozess wiederholen";
        /// <summary>
        /// Fort
        /// </summary>
        public static readonly string Resume = "Prozess fortgeführt";
        /// <summary>
        /// Analyse-Start
        /// </summary>
        public static readonly string StartAnalyse = "Analyse2 gestartet";
        /// <summary>
        /// Kalibrator-Start
        /// </summary>
        public static readonly string StartKalibrator = "Kalibrator2 gestartet";
        /// <summary>
        /// Konfigurator-Start
        /// </summary>
        public static readonly string StartKonfigurator = "Konfigurator2 gestartet";
        /// <summary>
        /// Warten auf Tasks
        /// </summary>
        public static readonly string WaitClose = "Warte auf Finalizer";
    }
}
