/*
 * Maps each first-generation text command to the two-character code sent on the wire, held in the
 * field's Description attribute. The enum value is always that code read as hexadecimal, so "41"
 * gives 65. AsciiCommandV2 follows the same scheme, but several names and codes differ between the
 * two tables, so a member of one cannot stand in for a member of the other.
 */
using System.ComponentModel;

namespace Belsator.Enums.Communication
{
    /// <summary>
    /// Codes de commande ASCII utilisés par le Modbus-Master (version 1).
    /// </summary>
    public enum AsciiCommandV1
    {
        // Valeurs par canaux et affichages
        [Description("01")] CMD_CH_AVGTMP = 1,    // Valeurs des canaux sur une ligne (averaged)
        [Description("02")] CMD_AVGTMP    = 2,    // Valeur moyenne (un seul canal visible)
        /// <summary>
        /// The name CMD_CH_TMP means code "03" here, but in AsciiCommandV2 the same name carries
        /// "01", so a name alone does not fix the wire code.
        /// </summary>
        [Description("03")] CMD_CH_TMP    = 3,    // Valeurs des canaux sur une ligne
        [Description("04")] CMD_TMP       = 4,    // Valeur brute de canal (un seul)
        [Description("07")] CMD_CH_ERR    = 7,    // Valeurs d’erreur des canaux

        // Canalisation active / logs
        [Description("10")] CMD_ACTIV_CH  = 16,   // Canaux activés
        /// <summary>
        /// The values jump from 7 to 16 because "10" read as hex is 16. A new entry must keep this
        /// rule; for example, "2A" would need the value 42.
        /// </summary>
        [Description("11")] CMD_ERROR_CH  = 17,   // Erreurs des canaux
        [Description("12")] CMD_ACTUAL_CH = 18,   // Valeur réelle logique du canal

        // Intégration temps & cycles
        [Description("23")] CMD_CH_INT_TIME = 35, // Temps d’intégration d’un canal
        [Description("26")] CMD_AUTO_IT      = 38, // Auto-intégration on/off
        [Description("27")] CMD_LAMP_WAIT    = 39, // Comportement lampe

        // Matériel
        [Description("41")] CMD_SERIAL_NB = 65,   // Numéro de série

        // Spectres & moyenne
        [Description("50")] CMD_SPC_SMO   = 80,   // Spectre lissé
        [Description("52")] CMD_SPC_AVG   = 82,   // Spectre moyen
        [Description("53")] CMD_TMP_AVG   = 83,   // Température moyenne

        // Debug & spectre CCD
        [Description("70")] CMD_DEB_FLG   = 112,  // Drapeau debug
        [Description("71")] CMD_SPC       = 113,  // Spectre CCD brut
        [Description("72")] CMD_DEBUG_VARS= 114,  // Vars debug
        /// <summary>
        /// In this table CMD_CH_EDGE is "73" and "76" is CMD_EDGE, while AsciiCommandV2 gives the
        /// name CMD_CH_EDGE to "76".
        /// </summary>
        [Description("73")] CMD_CH_EDGE   = 115,  // Edges d’un canal
        [Description("74")] CMD_CALIB_LUT = 116,  // LUT de calibration
        [Description("75")] CMD_CH_OFFSET = 117,  // Offset d’un canal
        [Description("76")] CMD_EDGE      = 118,  // Edges brutes

        // Analogiques & relais I/O
        [Description("81")] CMD_ANALOG_OUT = 129, // Valeurs sorties analogiques
        [Description("82")] CMD_RELAIS_OUT = 130, // Sorties relais
        [Description("83")] CMD_ANALOG_FORM= 131, // Registres analogs 4–20 mA
        [Description("84")] CMD_RELAIS_CON = 132, // Config relais par canal
        [Description("85")] CMD_RELAIS_TAR = 133, // Seuils relais
        /// <summary>
        /// "86" and "87" share the same inline note but are separate codes with separate values,
        /// 134 and 135.
        /// </summary>
        [Description("86")] CMD_RELAIS_RES = 134, // Etat relais
        [Description("87")] CMD_RELAIS_STATE=135, // Etat relais

        // Diagnostic interne
        [Description("88")] CMD_WTD_STATE = 136,  // Statut WatchDog

        // Temps & température interne
        [Description("90")] CMD_RTC_TIME  = 144,  // Heure RTC
        [Description("94")] CMD_RTC_TMP   = 148,  // Temp RTC
        [Description("97")] CMD_SD_CONFIG = 151,  
        [Description("98")] CMD_CCD_TEMP  = 152,  // Temp CCD
        [Description("99")] CMD_REF_TEMP  = 153,  

        // Config Modbus & bus
        [Description("D0")] CMD_MODBUS_ADR= 208,  // Adresse Modbus
        [Description("D1")] CMD_INTER_COM = 209,  // Timeout intercom
        [Description("D2")] CMD_BUS_NBR   = 210,  // Nombre de capteurs sur le bus

        // Names CommandSetV1 and BelsatorAsciiV1 use for the same codes
        [Description("01")] ReadNewValueTop = CMD_CH_AVGTMP, [Description("01")] GetAverageTemps = CMD_CH_AVGTMP,
        [Description("02")] ReadNewValue = CMD_AVGTMP, [Description("02")] GetAverageTemp = CMD_AVGTMP,
        [Description("03")] ReadNewValueBottom = CMD_CH_TMP, [Description("03")] GetActualTemps = CMD_CH_TMP,
        [Description("04")] ReadProcessTemp = CMD_TMP, [Description("04")] GetActualTemp = CMD_TMP,
        [Description("10")] DeviceAndRelayErrorIndication = CMD_ACTIV_CH, [Description("10")] GetActiveChannel = CMD_ACTIV_CH, [Description("10")] SetActiveChannel = CMD_ACTIV_CH,
        [Description("11")] ErrorAlert = CMD_ERROR_CH,
        [Description("12")] ChannelErrorLastIndication = CMD_ACTUAL_CH, [Description("12")] GetActualChannel = CMD_ACTUAL_CH,
        [Description("23")] MeasTimeIndications = CMD_CH_INT_TIME, [Description("23")] GetIntegrationTimes = CMD_CH_INT_TIME, [Description("23")] SetIntegrationTime = CMD_CH_INT_TIME,
        [Description("26")] ReadDisableIndication = CMD_AUTO_IT, [Description("26")] AutomaticIntegration = CMD_AUTO_IT,
        [Description("27")] ReadRegTime = CMD_LAMP_WAIT, [Description("27")] ChannelSwitchTime = CMD_LAMP_WAIT,
        [Description("41")] ChannelMultCorrectControl = CMD_SERIAL_NB, [Description("41")] SetSerialNumber = CMD_SERIAL_NB,
        [Description("50")] PowerOutputStage = CMD_SPC_SMO, [Description("50")] SpecSmooth = CMD_SPC_SMO,
        [Description("52")] ErrorHistoryCount = CMD_SPC_AVG, [Description("52")] SpecAveraging = CMD_SPC_AVG,
        [Description("53")] SpecialFeaturesV1 = CMD_TMP_AVG, [Description("53")] MeasureAverage = CMD_TMP_AVG,
        [Description("70")] WorkTimeIndication = CMD_DEB_FLG, [Description("70")] GetDebugFlag = CMD_DEB_FLG, [Description("70")] SetDebugFlag = CMD_DEB_FLG,
        [Description("71")] ReadSpectrum = CMD_SPC, [Description("71")] GetSpecPart = CMD_SPC,
        [Description("72")] ErrorControl = CMD_DEBUG_VARS, [Description("72")] GetDebugVariables = CMD_DEBUG_VARS,
        [Description("73")] ReadLowPower = CMD_CH_EDGE, [Description("73")] GetEdge = CMD_CH_EDGE,
        [Description("74")] CalibrValue = CMD_CALIB_LUT, [Description("74")] GetCalibrationLUT = CMD_CALIB_LUT, [Description("74")] SetCalibrationLUT = CMD_CALIB_LUT,
        [Description("75")] ReadChannel = CMD_CH_OFFSET, [Description("75")] GetTempOffset = CMD_CH_OFFSET, [Description("75")] SetTempOffset = CMD_CH_OFFSET,
        [Description("76")] ExtWorkTimeConfiguration = CMD_EDGE, [Description("76")] GetEdges = CMD_EDGE,
        [Description("81")] WorkTimeControl = CMD_ANALOG_OUT, [Description("81")] GetAnalogOut = CMD_ANALOG_OUT, [Description("81")] SetAnalogOut = CMD_ANALOG_OUT,
        [Description("82")] ErrorCheckControl = CMD_RELAIS_OUT, [Description("82")] GetRelayOut = CMD_RELAIS_OUT, [Description("82")] SetRelayOut = CMD_RELAIS_OUT,
        [Description("83")] AnalogSignalTypeIndication = CMD_ANALOG_FORM, [Description("83")] GetAnalogForm = CMD_ANALOG_FORM, [Description("83")] SetAnalogForm = CMD_ANALOG_FORM,
        [Description("84")] CompleteInversionIndication = CMD_RELAIS_CON, [Description("84")] GetRelayConfig = CMD_RELAIS_CON, [Description("84")] SetRelayConfig = CMD_RELAIS_CON,
        [Description("85")] InvertIndication = CMD_RELAIS_TAR, [Description("85")] GetRelayTarget = CMD_RELAIS_TAR, [Description("85")] SetRelayTarget = CMD_RELAIS_TAR,
        [Description("87")] FiltrationIndication = CMD_RELAIS_STATE,
        [Description("88")] EnableDcBcIndication = CMD_WTD_STATE,
        [Description("90")] ReadDateTime = CMD_RTC_TIME, [Description("90")] WriteDateTime = CMD_RTC_TIME, [Description("90")] SetRTC = CMD_RTC_TIME,
        [Description("94")] ErrorHistoryConfiguration = CMD_RTC_TMP,
        [Description("97")] ReadLogConfig = CMD_SD_CONFIG, [Description("97")] WriteLogConfig = CMD_SD_CONFIG, [Description("97")] GetLogConfig = CMD_SD_CONFIG, [Description("97")] SetLogConfig = CMD_SD_CONFIG,
        [Description("98")] MultCorrectIndication = CMD_CCD_TEMP, [Description("98")] GetCCDTemp = CMD_CCD_TEMP,
        [Description("99")] RduExists = CMD_REF_TEMP,
        [Description("D0")] StatusOutputStage = CMD_MODBUS_ADR, [Description("D0")] ModbusID = CMD_MODBUS_ADR,
        [Description("D1")] ErrorHistoryRecord = CMD_INTER_COM,
        [Description("D2")] ErrorHistorySize = CMD_BUS_NBR,
    }
}
