namespace Belsator.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Dateityp.
    /// </summary>
    public enum LoggingFileType
    {
        /// <summary>
        /// Reine Textdatei.
        /// </summary>
        [Description(".txt")]
        Text,

        /// <summary>
        /// Tabellendatei (comma seperatet values).
        /// </summary>
        [Description(".csv")]
        Csv,

        /// <summary>
        /// Tabellendatei (Excel).
        /// </summary>
        [Description(".xlsx")]
        Xlsx,

        /// <summary>
        /// Datei im PDF-Format.
        /// </summary>
        [Description(".pdf")]
        Pdf,

        /// <summary>
        /// Datei im PNG-Format (Graph).
        /// </summary>
        [Description(".png")]
        Png,

        /// <summary>
        /// Ausgabe als Profile.
        /// </summary>
        [Description(".profile")]
        Profile,
    }
}
