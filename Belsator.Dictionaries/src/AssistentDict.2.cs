namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für den Assistent
    /// </summary>
    public static class AssistentDict
    {
        /// <summary>
        /// Erstelle Diagramm
        /// </summary>
        public static readonly string AddDiagram = "Erstelle Diagramm";
        /// <summary>
        /// Kein KalibrationsAddIn gefunden
        /// </summary>
        public static readonly string NoKalib = "Kein KalibrationsAddIn gefunden";
        /// <summary>
        /// Kein SpektrumAddin gefunden
        /// </summary>
        public static readonly string NoSpektrum = "Kein SpektrumAddIn gefunden";
        /// <summary>
        /// Kein AddIn gefunden
        /// </summary>
        public static readonly string NoAddIns = "Keine AddIns gefunden";
        /// <summary>
        /// Erstelle Diagrammvorschau
        /// </summary>
        public static readonly string AddDiagramPreview = "Erstelle Diagrammvorschau";
        /// <summary>
        /// Erstelle LogJob
        /// </summary>
        public static readonly string AddLogJob = "Erstelle LobJob";
        /// <summary>
        /// Schließt Diagramm
        /// </summary>
        public static readonly string CloseDiagram = "Schließe Diagramm";
        /// <summary>
        /// Schließe Diagrammvorschau
        /// </summary>
        public static readonly string CloseDiagramPreview = "Schließe Diagrammvorschau";
        /// <summary>
        /// Schließe LogJob
        /// </summary>
        public static readonly string CloseLogJob = "Schließe LogJob";
        /// <summary>
        /// Lade leeres Profile
        /// </summary>
        public static readonly string EmptyProfile = "Lade leeres Profil";
        /// <summary>
        /// Lade Profil
        /// </summary>
        public static readonly string LoadProfile = "Lade Profil";
        /// <summary>
        /// Öffne DataViewer
        /// </summary>
        public static readonly string OpenDataView = "Öffne DataViewer";
        /// <summary>
        /// Öffne Diagramm
        /// </summary>
        public static readonly string OpenDiagram = "Öffne Diagramm";
        /// <summary>
        /// Öffne Moduleinstellungen
        /// </summary>
        public static readonly string OpenModulSettings = "Öffne Moduleinstellungen";
        /// <summary>
        /// Öffne Einstellungen
        /// </summary>
        public static readonly string OpenSettings = "Öffne Einstellungen";
        /// <summary>
        /// Speichere Profil
        /// </summary>
        public static readonly string SaveProfile = "Speichere Profil";
        /// <summary>
        /// Sprache setzen
        /// </summary>
        public static readonly string SetLanguage = "Setze Sprache auf";
        /// <summary>
        /// START
        /// </summary>
        public static readonly string StartAssistent = "Assistent2 gestartet";
    }
}
