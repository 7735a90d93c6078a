/*
 * Builds German log lines for a diagram, each prefixed "Diagramm=" and its name: adding and
 * removing series, and exporting temperatures to Excel, image or text files.
 */
namespace Belsator.Dictionaries
{
    public static class DiagramDict
    {
        /// <summary>
        /// Both names are inserted verbatim: ("Ofen", "K1") gives "Diagramm=Ofen: Füge Serie zu
        /// Diagramm hinzu: K1".
        /// </summary>
        public static string AddSeries(string diaName, string series)
        {
            return $"Diagramm={diaName}: Füge Serie zu Diagramm hinzu: {series}";
        }

        public static string ExportExcel(string diaName)
        {
            return $"Diagramm={diaName}: Schreibe Temperaturen in Exceldatei";
        }

        public static string ExportImage(string diaName)
        {
            return $"Diagramm={diaName}: Schreibe Temperaturen in Bilddatei";
        }

        public static string ExportText(string diaName)
        {
            return $"Diagramm={diaName}:Schreibe Temperaturen in Textdatei";
        }

        public static string RemoveSeries(string diaName, string series)
        {
            return $"Diagramm={diaName}: Entferne Serie vom Diagramm: {series}";
        }
    }
}
