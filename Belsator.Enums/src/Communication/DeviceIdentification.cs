using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Objet FC43 #0x2B "Device identification" selon Modbus Application Protocol V1.1b3
    /// </summary>
    public enum DeviceIdentification
    {
        /// <summary>
        /// Basic : Vendor Name + Software Version
        /// </summary>
        [Description("1")]
        GET_BASIC = 1,
        /// <summary>
        /// Regular : GET_BASIC + Vendor URL + Product Name + Model Name
        /// </summary>
        [Description("2")]
        GET_REGULAR = 2,
        /// <summary>
        /// Extended
        /// </summary>
        [Description("3")]
        GET_EXTENDED = 3,
        /// <summary>
        /// Specific : accès à un objet individuel
        /// </summary>
        [Description("4")]
        GET_SPECIFIC = 4,

        // Names ModbusMapFinder and ModbusFinder use for the read device id codes
        [Description("4")] ProductCode = GET_SPECIFIC,
        [Description("1")] FirmwareText = GET_BASIC,
        [Description("2")] MinorRevision = GET_REGULAR,
        [Description("3")] Running = GET_EXTENDED,
    }
}
