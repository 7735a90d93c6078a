namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für die Seriebearbeitung
    /// </summary>
    public static class SeriesDict
    {

        // Series

        /// <summary>
        /// Erstelle Konstante
        /// </summary>
        public static readonly string AddConst = "Erstelle Konstante";
        /// <summary>
        /// Serie addieren
        /// </summary>
        public static readonly string AddSeries = "Addiere Serie";
        /// <summary>
        /// Durchschnitt der Serie subtrahieren
        /// </summary>
        public static readonly string AvgNegSeries = "Subtrahiere Durschnitt der Serie";
        /// <summary>
        /// Durchschnitt über alle Serien subtrahieren
        /// </summary>
        public static readonly string AvgNegSum = "Subtrahiere Durschnitt über alle Serie";
        /// <summary>
        /// Durchschnitt der Serie addieren
        /// </summary>
        public static readonly string AvgPosSeries = "Addiere Durschnitt der Serie";
        /// <summary>
        /// Durchnitt über alle Serien
        /// </summary>
        public static readonly string AvgPosSum = "Addiere Durschnitt über alle Serien";
        /// <summary>
        /// Wiederholen
        /// </summary>
        public static readonly string Redo = "Wiederholen";
        /// <summary>
        /// Serie Subtrahieren
        /// </summary>
        public static readonly string SubtractSeries = "Subtrahiere Serie";
        /// <summary>
        /// Rückgängig
        /// </summary>
        public static readonly string Undo = "Rückgängig";

    }
}
