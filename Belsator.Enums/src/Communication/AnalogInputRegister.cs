using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Input registers are read-only memory areas of the device which contain
    /// measurement and status data (Temperature, Edge, Device Information, Error State, etc.)
    /// 00 == CMD_GET_EDGE "r?CH00"
    /// 08 == CMD_GET_TEMP "r?CH08"
    /// 16 == CMD_GET_AVGTEMP "r?CH16"
    /// 24 == CMD_GET_ERROR "r?CH24"
    /// 32 == CMD_GET_EXTENDED_TEMP "r?CH32"
    /// 40 == CMD_GET_AVAIL_CH "r?CH40"
    /// 41 == CMD_GET_ACTUAL_CH "r?CH41"
    /// 42 == CMD_GET_RTC_TMP "r?CH42"
    /// 43 == CMD_GET_SD_SIZE "r?CH43"
    /// </summary>
    public enum AnalogInputRegisterV2
    {
        /// <summary>
        /// Read last Edge
        /// </summary>
        [Description("00")]
        GET_EDGE = 0,

        /// <summary>
        /// Read last Temperature without Filter
        /// </summary>
        [Description("08")]
        GET_TEMP = 8,

        /// <summary>
        /// Read last Average Temperature
        /// </summary>
        [Description("16")]
        GET_AVGTEMP = 16,

        /// <summary>
        /// Read last Error. Binary Error-Bits Status with ErrFlags
        /// </summary>
        [Description("24")]
        GET_ERROR = 24,

        /// <summary>
        /// Read Error-Bit 6
        /// </summary>
        [Description("32")]
        GET_SIGNAL_STRENGTH = 32,

        /// <summary>
        /// Read available physical Channels
        /// </summary>
        [Description("40")]
        GET_AVAIL_CH = 40,

        /// <summary>
        /// Read actual active Channel
        /// </summary>
        [Description("41")]
        GET_ACTUAL_CH = 41,

        /// <summary>
        /// Read RTC Temperature if DeviceID[14] is set
        /// </summary>
        [Description("42")]
        GET_RTC_TMP = 42,

        /// <summary>
        /// Read SD-Card Size (2 Registers)
        /// </summary>
        [Description("43")]
        GET_SD_SIZE = 43,

        // Names ModbusMapV2 and BelsatorModbusV2 use for the same registers
        [Description("00")] ADDR_SIG0_CHINF = GET_EDGE, [Description("00")] ActualEdges = GET_EDGE,
        [Description("08")] ADDR_SIG1_CHINF = GET_TEMP, [Description("08")] ActualTemps = GET_TEMP,
        [Description("16")] ADDR_WHMUX_CHINF = GET_AVGTEMP, [Description("16")] AverageTemps = GET_AVGTEMP,
        [Description("32")] ADDR_POSITION_CHINF = GET_SIGNAL_STRENGTH,
        [Description("41")] ADDR_SLOPE_STATUS = GET_ACTUAL_CH, [Description("41")] ActualChannel = GET_ACTUAL_CH,
    }

    /// <summary>
    /// Specific Transmitter V1 offsets that replace the base values.
    /// </summary>
    public enum AnalogInputRegisterV1
    {
        /// <summary>
        /// Command to request the last Edge.
        /// Ascii: "r?CH00" / Modbus: 0x06
        /// </summary>
        [Description("00")]
        GET_LAST_EDGE = 0,

        /// <summary>
        /// Command to request the last Temperature.
        /// Ascii: "r?CH08" / Modbus: 0x0E
        /// </summary>
        [Description("08")]
        GET_TEMP = 8,

        /// <summary>
        /// Command to request a DeviceAverage of the last temperature samples.
        /// Ascii: "r?CH16" / Modbus: 0x16
        /// </summary>
        [Description("16")]
        GET_AVGTEMP = 16,

        /// <summary>
        /// Command to request the Error-Status of the last sample.
        /// Binary Error-Bits Status with errFlags
        /// Ascii: "r?CH24" / Modbus: 0x1E
        /// </summary>
        [Description("24")]
        GET_ERROR = 24,

        /// <summary>
        /// Command to request the Error-State (CCD-Overflow, etc.) of the actual measuring.
        /// Ascii: "r?CH32" / Modbus: 0x26
        /// </summary>
        [Description("32")]
        GET_EXTENDED_TEMP = 32,

        /// <summary>
        /// Command to request the available physical output channels of the device
        /// Ascii: "r?CH96" / Modbus: 0x60
        /// </summary>
        [Description("96")]
        GET_AVAIL_CH = 96,

        /// <summary>
        /// Command to request the actual active channel, containing the current calculated temperature
        /// Ascii: "r?CH97" / Modbus: 0x61
        /// </summary>
        [Description("97")]
        GET_ACTUAL_CH = 97,

        /// <summary>
        /// Read RTC Temperature if DeviceID[14] is set
        /// </summary>
        [Description("98")]
        GET_RTC_TMP = 98,

        /// <summary>
        /// Read SD-Card Size (2 Registers)
        /// </summary>
        [Description("99")]
        GET_SD_SIZE = 99,

        // Names ModbusMapV1 and BelsatorModbusV1 use for the same registers
        [Description("00")] ADDR_SIG0_CHINF = GET_LAST_EDGE, [Description("00")] Edge = GET_LAST_EDGE,
        [Description("08")] ADDR_SIG1_CHINF = GET_TEMP, [Description("08")] ActualTemp = GET_TEMP,
        [Description("16")] ADDR_WHMUX_CHINF = GET_AVGTEMP, [Description("16")] AverageTemp = GET_AVGTEMP,
        [Description("32")] ADDR_SIG0_ENDST = GET_EXTENDED_TEMP, [Description("32")] AverageTempBlock = GET_EXTENDED_TEMP,
        [Description("97")] ADDR_DIO_MISC_IR = GET_ACTUAL_CH, [Description("97")] ActualMux = GET_ACTUAL_CH,
    }

    /// <summary>
    /// Maps the Base Hardreading-Values of an Analog Device,
    /// they are specific for each version how to store the final
    /// temperature.
    /// Complete with V1-All and V2-All: 38 Register Read Devices
    /// </summary>
    public enum AnalogInputRegisterBase
    {
        /// <summary>
        /// Command to request the available physical output channels of the device
        /// Ascii: "r?CH40" / Modbus: 0x28
        /// </summary>
        [Description("40")]
        GET_AVAIL_CH = 40,

        /// <summary>
        /// Command to request the available physical output channels of the device
        /// Ascii: "r?CH96" / Modbus: 0x60
        /// </summary>
        [Description("96")]
        GET_AVAIL_CH_OLD = 96,

        // Names ModbusMapFinder and ModbusFinder use for the same registers
        [Description("96")] BusAddress = GET_AVAIL_CH_OLD, [Description("96")] NumOfChannelEnabled = GET_AVAIL_CH_OLD,
        [Description("40")] Temperature = GET_AVAIL_CH, [Description("40")] NumOfChannel = GET_AVAIL_CH,
    }
}
