namespace Belsator.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Aufträge für ein Device.
    /// </summary>
    public enum PlannedTask
    {
        /// <summary>
        /// Nichts tun; nichts machen.
        /// </summary>
        None = -1,

        /// <summary>
        /// Nur kalibrieren.
        /// </summary>
        [Description("Kalibration")]
        Calib = 0,

        /// <summary>
        /// Nur zertifizieren.
        /// </summary>
        [Description("Zertifizierung")]
        Cert,

        /// <summary>
        /// Kalibrieren und zertifizieren.
        /// </summary>
        [Description("Kalibration & Zertifizierung")]
        CalibCert,

        /// <summary>
        /// Kalibrationstest.
        /// </summary>
        [Description("Kalibrationstest")]
        CalibTest,

        /// <summary>
        /// Manuelle Kalibration.
        /// </summary>
        [Description("Manuelle Kalibration")]
        Malib,
    }
}
