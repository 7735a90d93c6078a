/*
 * Holds fixed German labels for data-series operations, including undo and redo.
 */
namespace Belsator.Dictionaries
{
    public static class SeriesDict
    {
        public static readonly string AddConst = "Erstelle Konstante";
        public static readonly string AddSeries = "Addiere Serie";
        /// <summary>
        /// Each Neg and Pos pair differs only in subtracting versus adding; the Series entries
        /// refer to one series, the Sum entries to all series.
        /// </summary>
        public static readonly string AvgNegSeries = "Subtrahiere Durschnitt der Serie";
        public static readonly string AvgPosSeries = "Addiere Durschnitt der Serie";
        public static readonly string AvgNegSum = "Subtrahiere Durschnitt über alle Serie";
        public static readonly string AvgPosSum = "Addiere Durschnitt über alle Serien";
        public static readonly string Redo = "Wiederholen";
        public static readonly string SubtractSeries = "Subtrahiere Serie";
        public static readonly string Undo = "Rückgängig";
    }
}
