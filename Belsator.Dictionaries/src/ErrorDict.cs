/*
 * Gathers the general German error texts used across the program: opening devices, calibrator and
 * files, reading and writing device settings, and exception kinds. Almost every member is a static
 * readonly string field set once when the class initialises. ChangeDevice is an expression-bodied
 * property, and InvalidChannelNumber is the only builder that takes values. Because the fields are
 * readonly rather than const, they cannot serve as case labels or attribute arguments, and callers
 * read them at run time.
 */
namespace Belsator.Dictionaries
{
    public static class ErrorDict
    {
        /// <summary>
        /// Texts with no placeholder are the whole message, so a caller that wants a device,
        /// channel or value in the log has to join it on.
        /// </summary>
        public static readonly string ActivAllChannel = "Fehler beim aktivieren aller Kanäle";
        public static readonly string ActivChannelSetup = "Fehler beim aktivieren des Setups";
        /// <summary>
        /// AOORExcept, IOExcept, Invalid and OORExcept name an exception type in the text itself,
        /// so one entry fits every throw of that type whichever operation failed.
        /// </summary>
        public static readonly string AOORExcept = "Fehler: ArgumentOutOfRangeException";
        public static readonly string Argument = "Ungültiger Wert";
        /// <summary>
        /// Holds the same text as Read, so a log line alone cannot tell the two entries apart.
        /// </summary>
        public static readonly string ArgumentErrorString = "Fehler beim Lesen des Wertes";
        public static readonly string Calibrator = "Fehler beim Öffnen des Kalibrators";
        /// <summary>
        /// Unlike its neighbours this is a property, so each access evaluates the expression, and
        /// the literal it returns is the same interned string every time.
        /// </summary>
        public static string ChangeDevice => "Fehler beim Wechseln des Gerätes";
        public static readonly string Convertion = "Fehler beim Konvertieren";
        public static readonly string CreateDB = "Fehler beim Erstellen der Datenbank";
        public static readonly string CreateFile = "Fehler beim Erstellen der Datei";
        public static readonly string DataPath = "Fehler im Pfad";
        public static readonly string Device = "Fehler beim Öffnen des Gerätes";
        public static readonly string Dieter = "Fehler beim Öffnen des Referenzthermometers";
        public static readonly string FormatError = "Fehler bei der Formatierung";
        /// <summary>
        /// FullCalib and ToMuchCalibPoints both report a limit on calibration points. Only
        /// ToMuchCalibPoints gives a number, 16, and that number is written into the text, so
        /// nothing here ties it to an actual limit.
        /// </summary>
        public static readonly string FullCalib = "Maximale Anzahl an Kalibrationspunkten erreicht";
        public static readonly string Invalid = "Fehler: Invalid Operation";
        public static readonly string IOExcept = "Fehler: IOException";
        public static readonly string LoadFile = "Fehler beim Laden der Datei";
        public static readonly string LogError = "Fehler beim Loggen des Fehlers";
        public static readonly string NoChannel = "Fehler: Kein Kanal ausgewählt";
        public static readonly string NoCommunication = "Keine Kommunikation";
        public static readonly string NoDevice = "Fehler: Kein Gerät ausgewählt";
        public static readonly string OORExcept = "Fehler: OutOfRangeException";
        public static readonly string Outtimed = "Fehler: Timeout";
        /// <summary>
        /// Only formats and does not check that ch lies outside 1..maxCh. For ch = 9 and maxCh = 8
        /// the text reads "Ungültige Kanalnummer: 9 (erlaubt: 1..8)", stating a range that starts
        /// at 1.
        /// </summary>
        public static string InvalidChannelNumber(int ch, int maxCh)
        {
            return $"Ungültige Kanalnummer: {ch} (erlaubt: 1..{maxCh})";
        }

        public static readonly string Read = "Fehler beim Lesen des Wertes";
        public static readonly string ReadActivChannel = "Fehler beim Einlesen der aktiven Kanäle";
        public static readonly string ReadActualChannel = "Fehler beim Einlesen des aktuellen Kanals";
        public static readonly string ReadAnalogForm = "Fehler beim Lesen des Analogtyps";
        public static readonly string ReadAnalogTemps = "Fehler beim Lesen der Analoggrenzen";
        public static readonly string ReadAutoInt = "Fehler beim Einlesen der AutoInt";
        public static readonly string ReadCcdTemp = "Fehler beim Lesen der CCD-Temperatur";
        public static readonly string ReadChannelSwitch = "Fehler beim Lesen der Kanalumschaltzeit";
        public static readonly string ReadCSVFile = "Fehler beim Lesen der CSV-Datei";
        public static readonly string ReadDeviceTime = "Fehler beim Lesen der Systemzeit";
        public static readonly string ReadEdge = "Fehler beim Lesen der Kanten";
        public static readonly string ReadExcelFile = "Fehler beim Lesen der Excel-Datei";
        public static readonly string ReadIdent = "Fehler beim Identifizieren des Dieters";
        public static readonly string ReadLogConf = "Fehler beim Lesen der Loggingkonfiguration";
        public static readonly string ReadModbusID = "Fehler beim Lesen der Modbusadresse";
        public static readonly string ReadOffTemps = "Fehler beim Lesen des Offsets";
        /// <summary>
        /// Relay3 and Relay4 have their own read and write entries besides the general RelayConf
        /// pair, so each relay configuration failure is logged under a separate text.
        /// </summary>
        public static readonly string ReadRelay3Conf = "Fehler beim Lesen der Relay3Config";
        public static readonly string ReadRelay4Conf = "Fehler beim Lesen der Relay4Config";
        public static readonly string ReadRelayConf = "Fehler beim Lesen der RelayConf";
        public static readonly string ReadRelayTemps = "Fehler beim Lesen der Relaygrenzen";
        /// <summary>
        /// This ReadSpecAvg has no serial, unlike CommunicationErrorDict.ReadSpecAvg, which builds
        /// the same text with a "Device SN=" prefix.
        /// </summary>
        public static readonly string ReadSpecAvg = "Fehler beim Lesen der Spektrummittelung";
        public static readonly string ReadSpecSmooth = "Fehler beim Lesen der Spektrumglättung";
        public static readonly string ReadSpectrum = "Fehler beim Lesen des Spektrums";
        public static readonly string ReadTeleData = "Fehler beim Lesen der TeleLogs";
        /// <summary>
        /// This ReadTemp uses the plural "Temperaturwerte" and has no serial, while
        /// CommunicationErrorDict.ReadTemp names a single value for a given device.
        /// </summary>
        public static readonly string ReadTemp = "Fehler beim Lesen der Temperaturwerte";
        public static readonly string Refresh = "Aktualisierung der Temperatur fehlgeschlagen";
        public static readonly string ReleaseParser = "Fehler beim Parsen der Releaseinformation";
        public static readonly string Remote = "Fehler beim Einschalten des Remotemodus";
        public static readonly string SaveFile = "Fehler beim Speichern der Datei";
        public static readonly string ScanError = "Fehler Suchen von Geräten";
        public static readonly string SetChannel = "Fehler beim Umschalten des Messkanals";
        public static readonly string SetTemp = "Fehler beim Setzen der Temperatur";
        public static readonly string SetXAxis = "Fehler beim setzen der XAxis";
        /// <summary>
        /// Ends at the colon with no number, so the caller appends the timeout count; TimeoutError
        /// below is the plain form without a count.
        /// </summary>
        public static readonly string Timeout = "Timeout Nr.:";
        public static readonly string TimeoutError = "Timeout";
        public static readonly string ToMuchCalibPoints = "Nur 16 Punkte möglich!!!";
        public static readonly string Unspecified = "Unbekannter Fehler";
        public static readonly string WaitTask = "Fehler beim Warten auf Task";
        public static readonly string Write = "Fehler beim Schreiben des Wertes";
        /// <summary>
        /// The Write entries largely mirror the Read entries above, so a setting such as the Modbus
        /// address has a matching pair, ReadModbusID and WriteModbusID.
        /// </summary>
        public static readonly string WriteActivChannel = "Fehler beim Setzen der aktiven Kanäle";
        public static readonly string WriteAnalogForm = "Fehler beim Schreiben des Analogtyps";
        public static readonly string WriteAnalogTemps = "Fehler beim Schreiben der Analoggrenzen";
        public static readonly string WriteChannelEnable = "Fehler beim Setzen des Kanals";
        public static readonly string WriteChannelSwitch = "Fehler beim Schreiben der Kanalumschaltzeit";
        public static readonly string WriteDeviceTime = "Fehler beim Schreiben der Systemzeit";
        public static readonly string WriteEdges = "Fehler beim Schreiben der Kantenwerte";
        public static readonly string WriteLogConf = "Fehler beim Schreiben der Loggingkonfiguration";
        public static readonly string WriteModbusID = "Fehler beim Schreiben der Modbusadresse";
        public static readonly string WriteOffTemps = "Fehler beim Schreiben des Offsets";
        public static readonly string WriteRelay3Conf = "Fehler beim Schreiben der Relay3Config";
        public static readonly string WriteRelay4Conf = "Fehler beim Schreiben der Relay4Config";
        public static readonly string WriteRelayConf = "Fehler beim Schreiben der RelayConf";
        public static readonly string WriteRelayTemps = "Fehler beim Schreiben der Relaygrenzen";
        public static readonly string WriteSpec = "Fehler beim Schreiben des Spektrums";
        public static readonly string WriteSerialNumber = "Fehler beim Schreiben der Seriennummer";
        public static readonly string WriteSpecAvg = "Fehler beim Schreiben der Spektrummittelung";
        public static readonly string WriteSpecSmooth = "Fehler beim Schreiben der Spektrumglättung";
        public static readonly string WriteTempAvg = "Fehler beim Schreiben des Average";
        public static readonly string WriteTemps = "Fehler beim Schreiben der Temperaturwerte";
        public static readonly string ReadTempAvg = "Fehler beim Lesen des Average";
    }
}
