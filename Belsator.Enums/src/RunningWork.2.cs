namespace Belsator.Enums
{
    /// <summary>
    /// Arbeitsstatus.
    /// </summary>
    public enum RunningWork
    {
        /// <summary>
        /// Nichts tun; nichts machen.
        /// </summary>
        None,

        /// <summary>
        /// Läuft.
        /// </summary>
        Running,

        /// <summary>
        /// Pausiert.
        /// </summary>
        Pause,

        /// <summary>
        /// Beendigt.
        /// </summary>
        Finish,

        /// <summary>
        /// Abgebrochen.
        /// </summary>
        Canceled,
    }
}
