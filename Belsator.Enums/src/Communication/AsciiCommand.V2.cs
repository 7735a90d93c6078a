/*
 * Maps each second-generation text command to its two-character wire code in the Description
 * attribute, with the value equal to that code read as hexadecimal. Most codes match
 * AsciiCommandV1, but some are renamed, moved or added. Members are grouped by topic rather than
 * sorted by value, which does not affect the enum.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Codes de commande ASCII spécifiques à la version 2.0.
    /// </summary>
    public enum AsciiCommandV2
    {
        // Valeurs de canal brutes et moyennes
        [Description("01")] CMD_CH_TMP               = 1,     
        /// <summary>
        /// Code "53" keeps the value 83 but is named CMD_TMP_AVG in AsciiCommandV1.
        /// </summary>
        [Description("53")] CMD_CH_TMP_AVG         = 83,

        // Erreurs, logs et état interne
        [Description("07")] CMD_CH_ERR               = 7,
        [Description("11")] CMD_ERROR_CH             = 17,

        // Activation des canaux
        [Description("10")] CMD_ACTIV_CH             = 16,

        // Intégration & lamp
        [Description("12")] CMD_ACTUAL_CH            = 18,
        [Description("23")] CMD_CH_INT_TIME          = 35,
        [Description("26")] CMD_AUTO_IT              = 38,
        [Description("27")] CMD_LAMP_WAIT            = 39,

        // Matériel
        [Description("41")] CMD_SERIAL_NB            = 65,

        // Spectres & moyennes
        [Description("50")] CMD_SPC_SMO              = 80,
        [Description("52")] CMD_SPC_AVG              = 82,

        // Debug
        [Description("70")] CMD_DEB_FLG              = 112,
        [Description("71")] CMD_SPC                  = 113,
        [Description("72")] CMD_DEBUG_VARS           = 114,

        // Calibration
        [Description("74")] CMD_CALIB_LUT            = 116,
        [Description("75")] CMD_CH_OFFSET            = 117,
        /// <summary>
        /// In this version CMD_CH_EDGE is "76", the code that AsciiCommandV1 names CMD_EDGE, while
        /// V1's own CMD_CH_EDGE is "73".
        /// </summary>
        [Description("76")] CMD_CH_EDGE              = 118,
        /// <summary>
        /// Code "77" (value 119) exists only in this version.
        /// </summary>
        [Description("77")] CMD_CH_SIG_STRENGTH      = 119,

        // Analogiques & relais
        [Description("81")] CMD_CH_ANALOG_OUT        = 129,
        [Description("82")] CMD_CH_RELAIS_OUT        = 130,
        [Description("83")] CMD_ANALOG_FORM          = 131,
        [Description("84")] CMD_CH_RELAIS_CONF       = 132,
        [Description("85")] CMD_RELAIS_LOGIC         = 133,
        [Description("86")] CMD_RELAIS_WTD_RES       = 134,
        [Description("87")] CMD_RELAIS_STATE         = 135,

        // Temps & température
        [Description("90")] CMD_RTC_TIME             = 144,
        [Description("94")] CMD_RTC_TMP              = 148,
        [Description("97")] CMD_SD_CONFIG            = 151,
        [Description("98")] CMD_CCD_TEMP             = 152,
        [Description("99")] CMD_REF_TEMP             = 153,

        // Bus & config réseau
        [Description("C3")] CMD_WTD_STATE = 0xC3,
        /// <summary>
        /// CMD_WTD_STATE, just above, changes from V1's "88" to "C3". It is written as the hex
        /// literal 0xC3, which is 195, so it still follows the code-as-hex rule.
        /// </summary>
        [Description("D0")] CMD_MODBUS_ADR           = 208,
        [Description("D1")] CMD_INTER_COM            = 209,
        [Description("D2")] CMD_BUS_NBR              = 210,

        // Names CommandSetV2 and BelsatorAsciiV2 use for the same codes
        [Description("01")] ReadMeasureV1 = CMD_CH_TMP, [Description("01")] ReadActualTemp = CMD_CH_TMP,
        [Description("10")] DeviceAndRelayErrorIndication = CMD_ACTIV_CH, [Description("10")] ActiveChannel = CMD_ACTIV_CH,
        [Description("11")] ErrorAlertV2 = CMD_ERROR_CH,
        [Description("12")] ChannelErrorLastIndication = CMD_ACTUAL_CH, [Description("12")] ActualChannel = CMD_ACTUAL_CH,
        [Description("23")] MeasTimeIndications = CMD_CH_INT_TIME, [Description("23")] IntegrationTime = CMD_CH_INT_TIME,
        [Description("26")] ReadDisableIndication = CMD_AUTO_IT, [Description("26")] AutoIntegration = CMD_AUTO_IT,
        [Description("27")] ReadRegTime = CMD_LAMP_WAIT, [Description("27")] ChannelSwitchTime = CMD_LAMP_WAIT,
        [Description("41")] ChannelMultCorrectControl = CMD_SERIAL_NB, [Description("41")] SerialNumber = CMD_SERIAL_NB,
        [Description("50")] PowerOutputStage = CMD_SPC_SMO, [Description("50")] SpecSmooth = CMD_SPC_SMO,
        [Description("52")] ErrorHistoryCount = CMD_SPC_AVG, [Description("52")] SpecAveraging = CMD_SPC_AVG,
        [Description("53")] SpecialFeaturesV2 = CMD_CH_TMP_AVG, [Description("53")] TempAveraging = CMD_CH_TMP_AVG,
        [Description("70")] WorkTimeIndication = CMD_DEB_FLG, [Description("70")] DebugFlag = CMD_DEB_FLG,
        [Description("71")] ReadSpectrum = CMD_SPC, [Description("71")] Spectrum = CMD_SPC,
        [Description("72")] ExtWorkTimeConfiguration = CMD_DEBUG_VARS, [Description("72")] DebugVariables = CMD_DEBUG_VARS,
        [Description("74")] CalibrValue = CMD_CALIB_LUT, [Description("74")] CalibrationLUT = CMD_CALIB_LUT,
        [Description("75")] ReadChannel = CMD_CH_OFFSET, [Description("75")] Offset = CMD_CH_OFFSET,
        [Description("76")] ReadEdge = CMD_CH_EDGE,
        [Description("77")] ReadSr = CMD_CH_SIG_STRENGTH, [Description("77")] ReadMinNotch = CMD_CH_SIG_STRENGTH,
        [Description("81")] WorkTimeControl = CMD_CH_ANALOG_OUT, [Description("81")] AnalogOut = CMD_CH_ANALOG_OUT,
        [Description("82")] ErrorCheckControl = CMD_CH_RELAIS_OUT, [Description("82")] RelayOut = CMD_CH_RELAIS_OUT,
        [Description("83")] AnalogSignalTypeIndication = CMD_ANALOG_FORM, [Description("83")] AnalogForm = CMD_ANALOG_FORM,
        [Description("84")] CompleteInversionIndication = CMD_CH_RELAIS_CONF, [Description("84")] RelayConfig = CMD_CH_RELAIS_CONF,
        [Description("85")] InvertIndication = CMD_RELAIS_LOGIC, [Description("85")] RelayLogic = CMD_RELAIS_LOGIC,
        [Description("87")] FiltrationIndication = CMD_RELAIS_STATE, [Description("87")] RelayState = CMD_RELAIS_STATE,
        [Description("90")] ReadDateTime = CMD_RTC_TIME, [Description("90")] WriteDateTime = CMD_RTC_TIME, [Description("90")] SystemTime = CMD_RTC_TIME,
        [Description("94")] ErrorHistoryConfiguration = CMD_RTC_TMP,
        [Description("97")] ReadLogConfigV2 = CMD_SD_CONFIG, [Description("97")] WriteLogConfigV2 = CMD_SD_CONFIG, [Description("97")] LogConfig = CMD_SD_CONFIG,
        [Description("98")] MultCorrectIndication = CMD_CCD_TEMP, [Description("98")] CCDTemp = CMD_CCD_TEMP,
        [Description("99")] RduExists = CMD_REF_TEMP,
        [Description("C3")] EnableDcBcIndication = CMD_WTD_STATE,
        [Description("D0")] StatusOutputStage = CMD_MODBUS_ADR, [Description("D0")] ModbusID = CMD_MODBUS_ADR,
        [Description("D1")] ErrorHistoryRecord = CMD_INTER_COM,
        [Description("D2")] ErrorHistorySize = CMD_BUS_NBR,
    }
}
