/*
 * Builds German log lines for user actions such as opening views and settings, creating and
 * closing diagrams and log jobs, loading and saving profiles, and changing the language. The fixed
 * texts are readonly fields. The methods place the given name, interval or serial into the text
 * unchanged.
 */
namespace Belsator.Dictionaries
{
    public static class AssistentDict
    {
        public static readonly string EmptyProfile = "Lade leeres Profil";
        public static readonly string OpenDataView = "Öffne DataViewer";
        public static readonly string OpenDiagram = "Öffne Diagramm";
        public static readonly string OpenSettings = "Öffne Einstellungen";
        public static readonly string OpenSpecView = "Öffne SpecViewer";
        public static readonly string StartAssistent = "Assistent2 gestartet";

        /// <summary>
        /// The diagram name is inserted verbatim, so a null name leaves nothing after the colon.
        /// </summary>
        public static string AddDiagram(string diagram)
        {
            return $"Erstelle Diagramm: {diagram}";
        }

        public static string AddDiagramPreview(string diagram)
        {
            return $"Erstelle Diagrammvorschau: {diagram}";
        }

        public static string AddLogJob(string logJob)
        {
            return $"Erstelle LobJob: {logJob}";
        }

        /// <summary>
        /// The double goes through ToString() with the current culture and is not rounded, so 250.5
        /// prints "250,5" under a German culture and "250.5" under an invariant one.
        /// </summary>
        public static string AddMeasureTime(string logJob, double milliSeconds, string serial)
        {
            return $"LogJob={logJob}: Füge Messintervall von {milliSeconds.ToString()}ms zu Device SN={serial} hinzu";
        }

        public static string CloseDiagram(string diagram)
        {
            return $"Schließe Diagramm: {diagram}";
        }

        public static string CloseDiagramPreview(string diagram)
        {
            return $"Schließe Diagrammvorschau: {diagram}";
        }

        public static string CloseLogJob(string logJob)
        {
            return $"Schließe LogJob: {logJob}";
        }

        public static string LoadProfile(string profile)
        {
            return $"Lade Profil: {profile}";
        }

        /// <summary>
        /// The overload with a serial prefixes the text with "Device SN=", while the overload
        /// without one returns the bare text that names no device.
        /// </summary>
        public static string OpenModulSettings(string serial)
        {
            return $"Device SN={serial}: Öffne Moduleinstellungen";
        }

        public static string OpenModulSettings()
        {
            return $"Öffne Moduleinstellungen";
        }

        public static string SaveProfile(string profile)
        {
            return $"Speichere Profil: {profile}";
        }

        public static string SetLanguage(string language)
        {
            return $"Setze Sprache auf: {language}";
        }

        public static string UnloadProfile(string profile)
        {
            return $"Entlade Profil: {profile}";
        }
    }
}
