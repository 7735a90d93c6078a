namespace Belsator.Device.Views.Kalibration
{
    /// <summary>
    /// Enthaelt die zur Kalibration verfuegbaren Modi
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Kalibration erfolgt mit Master Faseroptik
        /// </summary>
        Master,

        /// <summary>
        /// Kalibration erfolgt mit Slave Faseroptik
        /// </summary>
        Slave,

        /// <summary>
        /// Kalibration erfolgt mit Master und Slave Faseroptik
        /// </summary>
        Both
    }
}
