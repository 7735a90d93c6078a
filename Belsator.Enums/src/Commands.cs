/*
 * Lists the device commands and the two-character code each one sends. The code lives in the
 * Description attribute, which CommandToString reads, so those builders never send the member's
 * numeric value. Query and setting members share codes, e.g. GET_ACTIV_CH and SET_ACTIV_CH both
 * carry "10". The "?" or ":" prefix, chosen by which builder method is called, tells them apart on
 * the line.
 */
using System;
using System.ComponentModel;

namespace Belsator.Enums
{
    /// <summary>
    /// Three members with values 0, 1 and 2 in declaration order: a command write and two response
    /// reads.
    /// </summary>
    public enum ComState
    {
        WriteCmd, ReadRsp1, ReadRsp2,
    }

    /// <summary>
    /// Most setting members take 0x0A00 plus the hex form of their code, e.g. SET_CH_INT_TIME is
    /// 0x0A23 for code "23", which keeps their values apart from the query members.
    /// </summary>
    public enum Command
    {
        [Description("01")]
        GET_CH_AVGTMP = 0x01,
        [Description("02")]
        GET_AVGTMP = 0x02,
        [Description("03")]
        GET_CH_TMP = 0x03,
        [Description("04")]
        GET_TMP = 0x04,
        [Description("07")]
        GET_CH_ERR = 0x07,
        /// <summary>
        /// Codes are hex digit pairs, so GET_AVAIL_CH is sent as "0F" and GET_MODEL_NAME as "40".
        /// </summary>
        [Description("0F")]
        GET_AVAIL_CH = 0x0F,
        [Description("10")]
        GET_ACTIV_CH = 0x10,
        [Description("11")]
        GET_ERROR_CH = 0x11,
        [Description("12")]
        GET_ACTUAL_CH = 0x12,
        [Description("23")]
        GET_CH_INT_TIME = 0x23,
        [Description("26")]
        GET_AUTO_IT = 0x26,
        [Description("27")]
        GET_LAMP_WAIT = 0x27,
        [Description("40")]
        GET_MODEL_NAME = 0x40,
        [Description("41")]
        GET_SERIAL_NB = 0x41,
        [Description("42")]
        GET_FW_VERSION = 0x42,
        [Description("43")]
        GET_FWLIB_VERSION = 0x43,
        [Description("46")]
        GET_HW_CONFIG = 0x46,
        [Description("50")]
        GET_SPC_SMO = 0x50,
        [Description("52")]
        GET_SPC_AVG = 0x52,
        [Description("53")]
        GET_TMP_AVG = 0x53,       
        [Description("70")]
        GET_DEB_FLG = 0x70,
        [Description("71")]
        GET_SPC = 0x71,
        [Description("72")]
        GET_DEBUG_VARS = 0x72,
        [Description("73")]
        GET_LAST_EDGE_OLD = 0x73,//System.ArgumentException: An item with the same key has already been added.
        /// <summary>
        /// The value 0x76 differs from GET_LAST_EDGE_OLD but the code does not, so both are sent as
        /// "73".
        /// </summary>
        [Description("73")]
        GET_LAST_EDGE = 0x76,
        /// <summary>
        /// GET_CALIB_LUT reads with "74"; SET_CALIB_SHORT_LUT and SET_CALIB_LONG_LUT below share
        /// that code and differ only in value, 0x0A74 and 0x0A77.
        /// </summary>
        [Description("74")]
        GET_CALIB_LUT = 0x74,
        [Description("75")]
        GET_CH_OFF = 0x75,
        [Description("81")]
        GET_ANALOG_OUT = 0x81,
        [Description("82")]
        GET_RELAIS_OUT = 0x82,
        [Description("83")]
        GET_ANALOG_FORM = 0x83,
        [Description("84")]
        GET_RELAIS_CON = 0x84,
        [Description("85")]
        GET_RELAIS_TAR = 0x85,
        [Description("86")]
        GET_RELAIS_RES = 0x86,
        [Description("87")]
        GET_RELAIS_STATE = 0x87,
        [Description("88")]
        GET_WTD_STATE = 0x88,
        [Description("90")]
        GET_RTC_TIME = 0x90,
        [Description("94")]
        GET_RTC_TMP = 0x94,
        [Description("95")]
        GET_SD_ERASE = 0x95,
        [Description("96")]
        GET_SD_SIZE = 0x96,
        [Description("97")]
        GET_SD_CONFIG = 0x97,
        [Description("98")]
        GET_CCD_TEMP = 0x98,
        /// <summary>
        /// GET_MODBUS_ADR, GET_INTER_COM and GET_BUS_NBR use codes D0 to D2, the same as their
        /// setting counterparts.
        /// </summary>
        [Description("D0")]
        GET_MODBUS_ADR = 0xD0,
        [Description("D1")]
        GET_INTER_COM = 0xD1, // no Broadcastcomand -> can't set/get any SlaveInfo
        [Description("D2")]
        GET_BUS_NBR = 0xD2, // no Broadcastcomand ->can't set/get any SlaveInfo
        [Description("10")]
        SET_ACTIV_CH = 0x0A10,
        [Description("23")]
        SET_CH_INT_TIME = 0x0A23,
        [Description("26")]
        SET_AUTO_IT = 0x0A26,
        [Description("27")]
        SET_LAMP_WAIT = 0x0A27,
        [Description("41")]
        SET_SERIAL_NB = 0x0A41,
        [Description("50")]
        SET_SPC_SMO = 0x0A50,
        [Description("52")]
        SET_SPC_AVG = 0x0A52,
        [Description("53")]
        SET_TMP_AVG = 0x0A53,
        [Description("70")]
        SET_DEB_FLG = 0x0A70,
        [Description("74")]
        SET_CALIB_SHORT_LUT = 0x0A74,
        /// <summary>
        /// Shares "74" with SET_CALIB_SHORT_LUT, so CommandToString produces the same prefix for
        /// both and only the parameters passed can differ.
        /// </summary>
        [Description("74")]
        SET_CALIB_LONG_LUT = 0x0A77,
        [Description("75")]
        SET_CH_OFF = 0x0A75,
        [Description("81")]
        SET_ANALOG_OUT = 0x0A81,
        [Description("82")]
        SET_RELAIS_OUT = 0x0A82,
        [Description("83")]
        SET_ANALOG_FORM = 0x0A83,
        [Description("84")]
        SET_RELAIS_CON = 0x0A84,
        [Description("85")]
        SET_RELAIS_TAR = 0x0A85,
        [Description("86")]
        SET_RELAIS_RES = 0x0A86,
        [Description("87")]
        SET_RELAIS_STATE = 0x0A87,
        [Description("88")]
        SET_WTD_STATE = 0x0A88,
        [Description("90")]
        SET_RTC_TIME = 0x0A90,
        [Description("91")]
        SET_RTC_RESSYSREGS = 0x0A91, // E0xE0 (224)
        [Description("92")]
        SET_RTC_RESALLREGS = 0x0A92, // E0xE0 (224)
        [Description("95")]
        SET_SD_ERASE = 0x0A95,
        [Description("97")]
        SET_SD_CONFIG = 0x0A97,
        /// <summary>
        /// SET_REBOOT has code "C2" and no query member with that code.
        /// </summary>
        [Description("C2")]
        SET_REBOOT = 0x0AC2,
        [Description("D0")]
        SET_MODBUS_ADR = 0x0AD0,
        [Description("D1")]
        SET_INTER_COM = 0x0AD1, // no Broadcastcomand -> can't set/get any SlaveInfo
        [Description("D2")]
        SET_BUS_NBR = 0x0AD2, // no Broadcastcomand ->can't set/get any SlaveInfo
    }
}
