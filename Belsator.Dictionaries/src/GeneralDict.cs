/*
 * Holds fixed German texts for application-wide events such as start, pause, resume, export and
 * shutdown.
 */
namespace Belsator.Dictionaries
{
    public static class GeneralDict
    {
        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the values at run
        /// time instead of copying them in at compile time.
        /// </summary>
        public static readonly string Close = "Anwendung beenden";
        public static readonly string Error = "Fehlgeschlagen";
        public static readonly string FinishExport = "Fertig";
        public static readonly string Pause = "Prozess angehalten";
        public static readonly string Repeat = "Prozess wiederholen";
        public static readonly string Resume = "Prozess fortgeführt";
        public static readonly string SaveFile = "Datei schreiben";
        public static readonly string StartAnalyse = "Analyse2 gestartet";
        public static readonly string StartKalibrator = "Kalibrator2 gestartet";
        public static readonly string StartKonfigurator = "Konfigurator2 gestartet";
        public static readonly string WaitClose = "Warte auf Finalizer";
    }
}
