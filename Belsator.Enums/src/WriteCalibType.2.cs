namespace Belsator.Enums
{
    /// <summary>
    /// Schreibmodus bei der Kalibration.
    /// </summary>
    public enum WriteCalibType
    {
        /// <summary>
        /// Nichts machen.
        /// </summary>
        None,

        /// <summary>
        /// Überschreiben bzw. keine Abgleichleine vorhanden.
        /// </summary>
        OverWrite,

        /// <summary>
        /// Ergänzen durch Weiterschreiben von Punkten.
        /// </summary>
        Append,
    }
}
