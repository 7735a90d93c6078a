using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Output registers are memory areas of the device which contain
    /// configuration parameters (settings) that define its internal behavior.
    /// 16 == ANALOG_LOW_TEMP
    /// 32 == RELAY_LOW_TEMP
    /// </summary>
    public enum AnalogOutputRegisterV1
    {
        /// <summary>
        /// Command to set a new offset.
        /// Ascii: "w!CH00nnnn" / Modbus: 0x0000
        /// </summary>
        [Description("00")]
        TEMPERATURE_OFFSET = 0,

        /// <summary>
        /// Command to set the amount of temperature data samples for calculation of an averaged value.
        /// Ascii: "w!CH08nnnn" / Modbus: 0x0008
        /// </summary>
        [Description("08")]
        TEMPERATURE_AVERAGE = 8,

        /// <summary>
        /// Command to set the start temperature value for the analog output.
        /// Ascii: "w!CH16nnnnn" / Modbus: 0x0010
        /// </summary>
        [Description("16")]
        ANALOG_LOW_TEMP = 16,

        /// <summary>
        /// Command to set the end temperature value for the analog output.
        /// Ascii: "w!CH24nnnn" / Modbus: 0x0018
        /// </summary>
        [Description("24")]
        ANALOG_HIGH_TEMP = 24,

        /// <summary>
        /// Command to set the start temperature value for the relais.
        /// Ascii: "w!CH32nnnnn" / Modbus: 0x0020
        /// </summary>
        [Description("32")]
        RELAY_LOW_TEMP = 32,

        /// <summary>
        /// Command to set the end temperature value for the relais.
        /// Ascii: "w!CH40nnnn" / Modbus: 0x0028
        /// </summary>
        [Description("40")]
        RELAY_HIGH_TEMP = 40,

        /// <summary>
        /// Command to set the device integration time.
        /// Ascii: "w!CH48nnnn" / Modbus: 0x0030
        /// </summary>
        [Description("48")]
        INTEGRATION_TIME = 48,

        /// <summary>
        /// Command to set a new Edge calculation type.
        /// Ascii: "w!CH56nnn" / Modbus: 0x0038
        /// </summary>
        [Description("56")]
        CHANNEL_EDGE = 56,

        /// <summary>
        /// Command to set a new Temperature calculation type.
        /// Ascii: "w!CH72nnn" / Modbus: 0x0048
        /// </summary>
        [Description("72")]
        CHANNEL_TEMP = 72,

        /// <summary>
        /// Command to set smoothing factor for spectra. (0..99)
        /// Ascii: "w!CH312nnn" / Modbus: 0x0138
        /// </summary>
        [Description("312")]
        SPECTRUM_AVERAGE = 312,

        /// <summary>
        /// Command to set average factor for spectra. (0..99)
        /// Ascii: "w!CH313nnn" / Modbus: 0x0139
        /// </summary>
        [Description("313")]
        SPECTRUM_SMOOTH = 313,

        /// <summary>
        /// Command to setOverflow Time to wake up from Powersave
        /// Ascii: "w!CH314nnnnnn" / Modbus: 0x013A
        /// </summary>
        [Description("314")]
        CHANNEL_CHANGE = 314,

        /// <summary>
        /// Command to set the RTC time.
        /// Ascii: "w!CH315nnnnnn" / Modbus: 0x013B
        /// </summary>
        [Description("315")]
        RTC_TIME = 315,

        /// <summary>
        /// Command to set the log mode. see LOG_MODE_*
        /// Ascii: "w!CH323n" / Modbus: 0x0143
        /// </summary>
        [Description("323")]
        LOG_MODE = 323,

        /// <summary>
        /// Command to set log interval.
        /// Ascii: "w!CH324nnnnnn" / Modbus: 0x0144
        /// </summary>
        [Description("324")]
        LOG_INTERVAL = 324,

        // Names ModbusMapV1 and BelsatorModbusV1 use for the same registers
        [Description("00")] ADDR_REQUEST = TEMPERATURE_OFFSET, [Description("00")] TempOffset = TEMPERATURE_OFFSET,
        [Description("08")] ADDR_ACTIVE_CHANNELS = TEMPERATURE_AVERAGE, [Description("08")] TempAvg = TEMPERATURE_AVERAGE,
        [Description("16")] ADDR_INT_TIME0 = ANALOG_LOW_TEMP, [Description("16")] AnalogEdgeMin = ANALOG_LOW_TEMP,
        [Description("24")] ADDR_INT_TIME1 = ANALOG_HIGH_TEMP, [Description("24")] AnalogEdgeMax = ANALOG_HIGH_TEMP,
        [Description("32")] ADDR_CYCLE_COUNT = RELAY_LOW_TEMP, [Description("32")] AlarmEdgeMin = RELAY_LOW_TEMP,
        [Description("40")] ADDR_PAUSE = RELAY_HIGH_TEMP, [Description("40")] AlarmEdgeMax = RELAY_HIGH_TEMP,
        [Description("48")] ADDR_SPEED = INTEGRATION_TIME, [Description("48")] IntegrationTime = INTEGRATION_TIME,
        [Description("56")] ADDR_CALIBRATION_EDGE_A = CHANNEL_EDGE, [Description("56")] CalibEdge = CHANNEL_EDGE,
        [Description("72")] ADDR_CALIBRATION_TEMP_A = CHANNEL_TEMP, [Description("72")] CalibTemp = CHANNEL_TEMP,
        [Description("312")] ADDR_DIO_MISC_MUX0 = SPECTRUM_AVERAGE, [Description("312")] SpecAvg = SPECTRUM_AVERAGE,
        [Description("313")] ADDR_DIO_MISC_MUX1 = SPECTRUM_SMOOTH, [Description("313")] SpecSmooth = SPECTRUM_SMOOTH,
        [Description("314")] ADDR_DIO_DAC = CHANNEL_CHANGE, [Description("314")] ChannelSwitchTime = CHANNEL_CHANGE,
        [Description("315")] ADDR_DATETIME = RTC_TIME, [Description("315")] CalendarStartWord = RTC_TIME,
        [Description("323")] ADDR_LOG_CONFIG = LOG_MODE, [Description("323")] LogFlags = LOG_MODE,
        [Description("324")] ADDR_LOG_INTERVAL = LOG_INTERVAL, [Description("324")] LogInterval = LOG_INTERVAL,
    }

    /// <summary>
    /// Specific Transmitter V2 offsets that replace the base values.
    /// </summary>
    public enum AnalogOutputRegisterV2
    {
        /// <summary>
        /// Command to set a new offset.
        /// Ascii: "w!CH00nnnnn" / Modbus: 0x0000
        /// </summary>
        [Description("00")]
        TEMPERATURE_OFFSET = 0,

        /// <summary>
        /// Command to set the amount of temperature data samples for calculation of an averaged value.
        /// Ascii: "w!CH08nnn" / Modbus: 0x0008
        /// </summary>
        [Description("08")]
        TEMPERATURE_AVERAGE = 8,

        /// <summary>
        /// Command to set the start temperature value for the analog output.
        /// Ascii: "w!CH16nnnnn" / Modbus: 0x0010
        /// </summary>
        [Description("16")]
        ANALOG_LOW_TEMP = 16,

        /// <summary>
        /// Command to set the end temperature value for the analog output.
        /// Ascii: "w!CH24nnnn" / Modbus: 0x0018
        /// </summary>
        [Description("24")]
        ANALOG_HIGH_TEMP = 24,

        /// <summary>
        /// Command to set the start temperature value for the relais.
        /// Ascii: "w!CH32nnnnn" / Modbus: 0x0020
        /// </summary>
        [Description("32")]
        RELAY_LOW_TEMP = 32,

        /// <summary>
        /// Command to set the end temperature value for the relais.
        /// Ascii: "w!CH40nnnn" / Modbus: 0x0028
        /// </summary>
        [Description("40")]
        RELAY_HIGH_TEMP = 40,

        /// <summary>
        /// Command to set the device integration time.
        /// Ascii: "w!CH48nnnn" / Modbus: 0x0030
        /// </summary>
        [Description("48")]
        INTEGRATION_TIME = 48,

        /// <summary>
        /// Command to set a new Edge calculation type.
        /// Ascii: "w!CH56nnn" / Modbus: 0x0038
        /// </summary>
        [Description("56")]
        CHANNEL_EDGE = 56,

        /// <summary>
        /// Command to set a new Temperature calculation type.
        /// Ascii: "w!CH72nnn" / Modbus: 0x0048
        /// </summary>
        [Description("72")]
        CHANNEL_TEMP = 72,

        /// <summary>
        /// Command to set smoothing factor for spectra. (0..99)
        /// Ascii: "w!CH312nnn" / Modbus: 0x0138
        /// </summary>
        [Description("312")]
        SPECTRUM_AVERAGE = 312,

        /// <summary>
        /// Command to set average factor for spectra. (0..99)
        /// Ascii: "w!CH313nnn" / Modbus: 0x0139
        /// </summary>
        [Description("313")]
        SPECTRUM_SMOOTH = 313,

        /// <summary>
        /// Command to setOverflow Time to wake up from Powersave
        /// Ascii: "w!CH314nnnnnn" / Modbus: 0x013A
        /// </summary>
        [Description("314")]
        LAMP_WAIT = 314,

        /// <summary>
        /// Command to set the RTC time.
        /// Ascii: "w!CH315nnnnn" / Modbus: 0x013B
        /// </summary>
        [Description("315")]
        RTC_TIME = 315,

        /// <summary>
        /// Command to set the log mode. see LOG_MODE_*
        /// Ascii: "w!CH323nnn" / Modbus: 0x0143
        /// </summary>
        [Description("323")]
        LOG_MODE = 323,

        /// <summary>
        /// Command to set log interval.
        /// Ascii: "w!CH324nnnnnn" / Modbus: 0x0144
        /// </summary>
        [Description("324")]
        LOG_INTERVAL = 324,

        // Names ModbusMapV2 and BelsatorModbusV2 use for the same registers
        [Description("00")] ADDR_REQUEST = TEMPERATURE_OFFSET, [Description("00")] TempOffsets = TEMPERATURE_OFFSET,
        [Description("08")] ADDR_ACTIVE_CHANNELS = TEMPERATURE_AVERAGE, [Description("08")] TempAveraging = TEMPERATURE_AVERAGE,
        [Description("16")] ADDR_INT_TIME0 = ANALOG_LOW_TEMP, [Description("16")] SwitchOnAnalog = ANALOG_LOW_TEMP,
        [Description("24")] ADDR_INT_TIME1 = ANALOG_HIGH_TEMP, [Description("24")] SwitchOffAnalog = ANALOG_HIGH_TEMP,
        [Description("32")] ADDR_CYCLE_COUNT = RELAY_LOW_TEMP, [Description("32")] SwitchOnRelay = RELAY_LOW_TEMP,
        [Description("40")] ADDR_PAUSE = RELAY_HIGH_TEMP, [Description("40")] SwitchOffRelay = RELAY_HIGH_TEMP,
        [Description("48")] ADDR_SPEED = INTEGRATION_TIME, [Description("48")] IntegrationTimes = INTEGRATION_TIME,
        [Description("56")] ADDR_CALIBRATION_EDGE_A = CHANNEL_EDGE, [Description("56")] ShortCalibEdges = CHANNEL_EDGE,
        [Description("72")] ADDR_CALIBRATION_TEMP_A = CHANNEL_TEMP, [Description("72")] ShortCalibTemps = CHANNEL_TEMP,
        [Description("312")] ADDR_DIO_MISC_MUX0 = SPECTRUM_AVERAGE, [Description("312")] SpecAveraging = SPECTRUM_AVERAGE,
        [Description("313")] ADDR_DIO_MISC_MUX1 = SPECTRUM_SMOOTH, [Description("313")] SpecSmooth = SPECTRUM_SMOOTH,
        [Description("314")] ADDR_DIO_DAC = LAMP_WAIT, [Description("314")] ChannelSwitchTime = LAMP_WAIT,
        [Description("315")] ADDR_DATETIME = RTC_TIME, [Description("315")] SystemTime = RTC_TIME,
        [Description("323")] ADDR_LOG_CONFIG = LOG_MODE, [Description("323")] LogConfig = LOG_MODE,
        [Description("324")] ADDR_LOG_INTERVAL = LOG_INTERVAL, [Description("324")] LogInterval = LOG_INTERVAL,
    }

    /// <summary>
    /// Maps the Base-Output-Channels of an Analog-Device, they are specific for
    /// each version we have to store key information.
    /// Complete with V1-All and V2-All: 37 Register Write Devices
    /// </summary>
    public enum AnalogOutputRegisterBase
    {
        /// <summary>
        /// Command to set the start temperature value for the analog output.
        /// Ascii: "w!CH16nnnnn" / Modbus: 0x0010
        /// </summary>
        [Description("16")]
        ANALOG_LOW_TEMP = 16,

        /// <summary>
        /// Command to set the start temperature value for the relais.
        /// Ascii: "w!CH32nnnnn" / Modbus: 0x0020
        /// </summary>
        [Description("32")]
        RELAY_LOW_TEMP = 32,

        /// <summary>
        /// Command to set the log mode. see LOG_MODE_*
        /// Ascii: "w!CH323nnn" / Modbus: 0x0143
        /// </summary>
        [Description("323")]
        LOG_MODE = 0x143,

        // Names ModbusMapFinder and ModbusFinder use for the same registers
        [Description("16")] SwitchOnAnalog = ANALOG_LOW_TEMP, [Description("16")] BrightnessLevel = ANALOG_LOW_TEMP,
        [Description("32")] SwitchOnRelay = RELAY_LOW_TEMP, [Description("32")] FlameMode = RELAY_LOW_TEMP,
        [Description("323")] LogConfig = LOG_MODE, [Description("323")] LoggerMode = LOG_MODE,
    }
}
