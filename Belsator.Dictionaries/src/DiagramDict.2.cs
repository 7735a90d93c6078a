namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für das Diagramm
    /// </summary>
    public static class DiagramDict
    {
        // Chart

        /// <summary>
        /// Fügt eine Serie zu diagramm hinzu
        /// </summary>
        public static readonly string AddSeries = "Füge Serie zu Diagramm hinzu";
        /// <summary>
        /// Schreibt die Daten in eine xlsx Datei
        /// </summary>
        public static readonly string ExportExcelTemps = "Schreibe Temperaturen in Exceldatei";
        /// <summary>
        /// Schreibt Datei in ein Bild
        /// </summary>
        public static readonly string ExportImageTemps = "Schreibe Temperaturen in Bilddatei";
        /// <summary>
        /// Schreibt Temperaturen in eine Datei
        /// </summary>
        public static readonly string ExportTextTemps = "Schreibe Temperaturen in Textdatei";
        /// <summary>
        /// Entfernt eine Serie eines vorhandenen Diagramms
        /// </summary>
        public static readonly string RemoveSeries = "Entferne Serie vom Diagramm";
    }
}
