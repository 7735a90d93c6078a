using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Command-Sets for reading an Canal Value.
    /// </summary>
    public enum AsciiBaseReadCommand
    {
        /// <summary>
        /// Command to request the available physical output channels (Belsator specific).
        /// Ascii: "r?CH15" / Modbus: 0x0F
        /// </summary>
        [Description("0F")]
        CMD_AVAIL_CH = 15,

        /// <summary>
        /// Command to request the model name of a device.
        /// Ascii: "r?CH64" / Modbus: 0x40
        /// </summary>
        [Description("40")]
        CMD_MODEL_NAME = 64,

        /// <summary>
        /// Command to request the serial number of the device.
        /// Ascii: "r?CH65" / Modbus: 0x41
        /// </summary>
        [Description("41")]
        CMD_SERIAL_NB = 65,

        /// <summary>
        /// Command to request the Firmware version of a device.
        /// Ascii: "r?CH66" / Modbus: 0x42
        /// </summary>
        [Description("42")]
        CMD_FW_VERSION = 66,

        /// <summary>
        /// Command to request the FWLib version of the target device connected to the transceiver.
        /// Ascii: "r?CH67" / Modbus: 0x43
        /// </summary>
        [Description("43")]
        CMD_FWLIB_VERSION = 67,

        /// <summary>
        /// Command to request the HW-Configuration bits of the device.
        /// Ascii: "r?CH70" / Modbus: 0x46
        /// </summary>
        [Description("46")]
        CMD_HW_CONFIG = 70,

        /// <summary>
        /// Command to request the analog output state of the device.
        /// Ascii: "r?CH81" / Modbus: 0x81
        /// </summary>
        [Description("81")]
        CMD_ANALOG_OUT = 0x81,

        /// <summary>
        /// Command to request the relais output state of the device.
        /// Ascii: "r?CH82" / Modbus: 0x82
        /// </summary>
        [Description("82")]
        CMD_RELAIS_OUT = 0x82,

        /// <summary>
        /// Command to request the SD-Card configuration of the device.
        /// Ascii: "r?CH97" / Modbus: 0x97
        /// </summary>
        [Description("97")]
        CMD_SD_CONFIG = 0x97,

        // Names CommandSetFinder and AsciiFinder use for the same codes
        [Description("0F")] ComAdrInd = CMD_AVAIL_CH, [Description("0F")] ChannelNumber = CMD_AVAIL_CH,
        [Description("40")] ReadComType = CMD_MODEL_NAME, [Description("40")] ModelName = CMD_MODEL_NAME,
        [Description("41")] ReadSerial = CMD_SERIAL_NB, [Description("41")] SerialNumber = CMD_SERIAL_NB,
        [Description("42")] ReadComVersion = CMD_FW_VERSION, [Description("42")] FirmwareRelease = CMD_FW_VERSION,
        [Description("43")] ReadRegDate = CMD_FWLIB_VERSION, [Description("43")] LibraryRelease = CMD_FWLIB_VERSION,
        [Description("46")] ReadErrorInfo = CMD_HW_CONFIG, [Description("46")] HardwareConfiguration = CMD_HW_CONFIG,
        [Description("81")] WriteOperation = CMD_ANALOG_OUT, [Description("81")] AnalogOut = CMD_ANALOG_OUT,
        [Description("82")] WriteCalibration = CMD_RELAIS_OUT, [Description("82")] RelayOut = CMD_RELAIS_OUT,
        [Description("97")] WriteReset = CMD_SD_CONFIG, [Description("97")] LogConfig = CMD_SD_CONFIG,
    }
}
