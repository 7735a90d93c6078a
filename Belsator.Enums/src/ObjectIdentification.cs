namespace Belsator.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Identifikationsobjekt.
    /// </summary>
    public enum ObjectIdentification
    {
        /// <summary>
        /// OI für Herstellername.
        /// </summary>
        [Description("0")]
        GET_VENDOR_NAME = 0,

        /// <summary>
        /// OI für Produktcode.
        /// </summary>
        [Description("1")]
        GET_PRODUCT_CODE = 1,

        /// <summary>
        /// OI für Firmware (Software).
        /// </summary>
        [Description("2")]
        GET_FIRMWARE_RELEASE = 2,

        /// <summary>
        /// OI für Website des Herstellers.
        /// </summary>
        [Description("3")]
        GET_VENDOR_URL = 3,

        /// <summary>
        /// OI für Produktbeschreibung.
        /// </summary>
        [Description("4")]
        GET_PRODUCT_NAME = 4,

        /// <summary>
        /// OI für Anwender-Modellbezeichnung.
        /// </summary>
        [Description("5")]
        GET_MODEL_NAME = 5,

        /// <summary>
        /// OI für Library und Software (Firmware).
        /// </summary>
        [Description("128")]
        GET_LIBRARY_RELEASE = 128,

        /// <summary>
        /// OI für Hardwarekonfiguration.
        /// </summary>
        [Description("129")]
        GET_HARDWARE_CONFIGURATION = 129,
    }
}
