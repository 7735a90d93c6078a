namespace Belsator.Enums
{
    using System;

    /// <summary>
    /// Unterstützt die Art für die Darstellung der Texte in der StatusText-Anzeige.
    /// </summary>
    [Flags]
    public enum TextDisplayModes
    {
        /// <summary>
        /// Keine Ausgabe oberhalb der ProgressBar.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ausgabe des Prozentsatzes oberhalb der ProgressBar.
        /// </summary>
        Percentage, // = 1

        /// <summary>
        /// Ausgabe des Textes oberhalb der ProgressBar.
        /// </summary>
        Text, // = 2

        /// <summary>
        /// Ausgabe des Textes und des Prozentsatzes oberhalb der ProgressBar.
        /// </summary>
        Both, // = 3
    }
}
