namespace Belsator.Enums
{
    /// <summary>
    /// Verwendung des Kommunikationsports.
    /// </summary>
    public enum PortUsingType
    {
        /// <summary>
        /// Unbenutzt.
        /// </summary>
        None,

        /// <summary>
        /// Verwendet als Port mit BelsatorModbus Device.
        /// </summary>
        BelsatorDevice,

        /// <summary>
        /// Verwendet als Port mit AsciiBus Device.
        /// </summary>
        AsciiBus,

        /// <summary>
        /// Verwendet als Port mit Modbus Device.
        /// </summary>
        Modbus,

        /// <summary>
        /// Verwendet als Port mit CalibPort.
        /// </summary>
        Calib,

        /// <summary>
        /// Verwendet als Port mit ReferenceThermometer.
        /// </summary>
        RefThermometer,
    }
}
