namespace Belsator.Enums
{
    /// <summary>
    /// Command types which can be used to control an Calibrator.
    /// </summary>
    public enum CalibratorInitType
    {
        /// <summary>
        /// Command type to set an calibrator temperature for ACT calibrators.
        /// </summary>
        ATC_SP,

        /// <summary>
        /// Command type to set an calibrator temperature (setpoint) for RTC calibrators.
        /// </summary>
        RTC_SP,

        /// <summary>
        /// Command type to set an calibrator temperature (internal sensor) for RTC calibrators.
        /// </summary>
        RTC_IP     
    }
}
