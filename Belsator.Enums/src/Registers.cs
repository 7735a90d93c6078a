/*
 * Lists coil and register addresses. In every enum here the Description holds the member's value
 * written in decimal, e.g. RELAY_LOWER_LIMIT is 0x0010 and "16", and SPECTRUM_AVERAGE is 0x0138
 * and "312".
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    /// <summary>
    /// Addresses step by 8 from 0 to 56.
    /// </summary>
    public enum DiscreteOutputCoil
    {
        //RW
        [Description("00")]
        ENABLE_CHANNEL = 0x0000,
        [Description("08")]
        RELAY_UPPER_LIMIT = 0x0008,
        [Description("16")]
        RELAY_LOWER_LIMIT = 0x0010,
        [Description("24")]
        RELAY_INVERTED = 0x0018,
        [Description("32")]
        RELAY3_CHANNEL = 0x0020,
        [Description("40")]
        RELAY4_CHANNEL = 0x0028,
        [Description("48")]
        DEBUGFLAG = 0x0030,
        [Description("56")]
        AUTO_INTEGRATION = 0x0038
    }

    /// <summary>
    /// GET_RELAY_STATE at 8 is followed by GET_ANALOG_FORM at 24, leaving 16 to 23 unnamed.
    /// </summary>
    public enum DiscreteInputCoil
    {
        [Description("00")]
        GET_NEW_VALUE = 0x0000,
        [Description("08")]
        GET_RELAY_STATE = 0x0008,
        [Description("24")]
        GET_ANALOG_FORM = 0x0018
    }

    public enum AnalogOutputRegister
    {
        [Description("00")]
        TEMPERATURE_OFFSET = 0x0, // float 32bit x3 place
        [Description("08")]
        TEMPERATURE_AVERAGE = 0x0008,
        [Description("16")]
        ANALOG_LOW_TEMP = 0x0010,
        [Description("24")]
        ANALOG_HIGH_TEMP = 0x0018,
        [Description("32")]
        RELAY_LOW_TEMP = 0x0020,
        [Description("40")]
        RELAY_HIGH_TEMP = 0x0028,
        [Description("48")]
        INTEGRATION_TIME = 0x0030,
        [Description("56")]
        CHANNEL_EDGE = 0x0038,// - 0x0048 
        /// <summary>
        /// CHANNEL_TEMP starts at 72 and SPECTRUM_AVERAGE at 312, 240 addresses later; from there
        /// SPECTRUM_AVERAGE, SPECTRUM_SMOOTH, CHANNEL_CHANGE and RTC_TIME take one address each.
        /// </summary>
        [Description("72")]
        CHANNEL_TEMP = 0x0048,
        [Description("312")]
        SPECTRUM_AVERAGE = 0x0138,
        [Description("313")]
        SPECTRUM_SMOOTH = 0x0139,
        [Description("314")]
        CHANNEL_CHANGE = 0x013A,
        /// <summary>
        /// RTC_TIME at 315 is followed by LOG_MODE at 323, eight addresses later.
        /// </summary>
        [Description("315")]
        RTC_TIME = 0x013B,
        [Description("323")]
        LOG_MODE = 0x0143,
        [Description("324")]
        LOG_INTERVAL = 0x0144
    }

    /// <summary>
    /// GET_LAST_EDGE to GET_ACTUAL_TMP step by 8 from 0 to 32, then the next member jumps to 96.
    /// </summary>
    public enum AnalogInputRegister
    {
        [Description("00")]
        GET_LAST_EDGE = 0x0000, // - 0x0008
        [Description("08")]
        GET_TMP = 0x0008, // - 0x0018
        [Description("16")]
        GET_AVGTMP = 0x0010,
        [Description("24")]
        GET_ERROR = 0x0018,
        [Description("32")]
        GET_ACTUAL_TMP = 0x0020,
        /// <summary>
        /// GET_AVAIL_CH to GET_SD_SIZE take the consecutive addresses 96 to 99.
        /// </summary>
        [Description("96")]
        GET_AVAIL_CH = 0x0060,  // here scalefactor byte before bit array
        [Description("97")]
        GET_ACTUAL_CH = 0x0061,
        [Description("98")]
        GET_RTC_TMP = 0x0062,
        [Description("99")]
        GET_SD_SIZE = 0x0063
    }

    /// <summary>
    /// Numbered 1 to 5, with descriptions "1" to "5" without a leading zero, unlike the two-digit
    /// forms of the enums above.
    /// </summary>
    public enum BroadcastRegister
    {
        [Description("1")]
        MASTER_ADDRESS = 0x1, // 4 bytes only sendable
        [Description("2")]
        MASTER_SERIAL = 0x2, // 4 bytes only sendable
        [Description("3")]
        SLAVE_ADDRESS = 0x3, // 4 bytes only sendable
        [Description("4")]
        SLAVE_SERIAL = 0x4, // 4 bytes get sendable
        [Description("5")]
        INTERCOM = 0x5 // 1 byte get sendable 0x0000 os for noIntercom, 0x00FF for intercom -> same in MeasureCommand
    }

    // RTC[90] -> hold year in register 0 (real year -2000), month = 1, day = 2, hour = 3, min = 4, sec = 5
}
