namespace Belsator.Enums
{
    /// <summary>
    /// Tasks in Abhängigkeit vom Typ des Devices.
    /// </summary>
    public enum RunningTask
    {
        /// <summary>
        /// Nichts tun; nichts machen.
        /// </summary>
        None = 0,

        /// <summary>
        /// Nur kalibrieren.
        /// </summary>
        Calib,

        /// <summary>
        /// Nur zertifizieren.
        /// </summary>
        Cert,

        /// <summary>
        /// Kalibrationstest.
        /// </summary>
        CalibTest,

        /// <summary>
        /// Manuelle Kalibration.
        /// </summary>
        Malib,

        /// <summary>
        /// Beendigung.
        /// </summary>
        Finish,
    }
}
