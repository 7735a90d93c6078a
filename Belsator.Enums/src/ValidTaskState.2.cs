namespace Belsator.Enums
{
    /// <summary>
    /// Status der Task.
    /// </summary>
    public enum ValidTaskState
    {
        /// <summary>
        /// Nichts tun; nichts machen.
        /// </summary>
        Nothing,

        /// <summary>
        /// Aktiv.
        /// </summary>
        Run,

        /// <summary>
        /// Pausiert.
        /// </summary>
        Paused,

        /// <summary>
        /// Abgebrochen.
        /// </summary>
        Canceled,

        /// <summary>
        /// Beendigt.
        /// </summary>
        Finished,

        /// <summary>
        /// Fehler.
        /// </summary>
        Error,
    }
}
