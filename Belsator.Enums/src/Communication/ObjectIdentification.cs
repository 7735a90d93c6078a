/*
 * Lists Modbus device identification object ids. Ids 0 to 5 are standard basic and regular
 * objects, and 128 to 131 fall in the range the protocol reserves for extended objects. The
 * Descriptions are decimal, so "128" stands for 0x80.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Objet FC43 #0x2B "Extended Device Identification"
    /// </summary>
    public enum ObjectIdentification
    {
        [Description("0")]
        GET_VENDOR_NAME = 0,
        [Description("1")]
        GET_PRODUCT_CODE = 1,
        [Description("2")]
        GET_FIRMWARE_RELEASE = 2,
        [Description("3")]
        GET_VENDOR_URL = 3,
        [Description("4")]
        GET_PRODUCT_NAME = 4,
        [Description("5")]
        GET_MODEL_NAME = 5,
        [Description("128")]
        GET_EXTENDED_REG1 = 128,
        [Description("129")]
        GET_EXTENDED_REG2 = 129,
        [Description("130")]
        GET_EXTENDED_REG3 = 130,
        [Description("131")]
        GET_EXTENDED_REG4 = 131,
        [Description("128")]
        GET_LIBRARY_RELEASE = GET_EXTENDED_REG1,
        [Description("129")]
        GET_HARDWARE_CONFIGURATION = GET_EXTENDED_REG2,

        // Names ModbusFinder uses for the same objects
        [Description("1")] ProductCode = GET_PRODUCT_CODE,
        [Description("2")] FirmwareRelease = GET_FIRMWARE_RELEASE,
        [Description("4")] ProductName = GET_PRODUCT_NAME,
        [Description("128")] LibraryRelease = GET_EXTENDED_REG1,
        [Description("129")] HardwareConfiguration = GET_EXTENDED_REG2,
    }
}
