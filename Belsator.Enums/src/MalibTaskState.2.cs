namespace Belsator.Enums
{
    /// <summary>
    /// Status der Task bei der manuellen Kalibration.
    /// </summary>
    public enum MalibTaskState
    {
        /// <summary>
        /// Initial.
        /// </summary>
        Nothing,

        /// <summary>
        /// Aktiv.
        /// </summary>
        Run,

        /// <summary>
        /// Pausiert.
        /// </summary>
        Wait,

        /// <summary>
        /// Abgebrochen.
        /// </summary>
        Canceled,

        /// <summary>
        /// Beendigt.
        /// </summary>
        Finished,

        /// <summary>
        /// Wechsel in diesen Zustand erfolgt bei Fehler.
        /// </summary>
        Error,
    }
}
