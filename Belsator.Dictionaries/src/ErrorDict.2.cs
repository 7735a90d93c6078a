namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für Errormeldungen
    /// </summary>
    public static class ErrorDict
    {
        // Error

        /// <summary>
        /// Abbruch wegen Fehler im seriellen Port
        /// </summary>
        public static readonly string Abort = "Abbruch wegen Fehler im seriellen Port";
        /// <summary>
        /// Fehler beim aktivieren aller Kanäle
        /// </summary>
        public static readonly string ActivAllChannel = "Fehler beim aktivieren aller Kanäle";
        /// <summary>
        /// Fehler beim aktivieren des Setup
        /// </summary>
        public static readonly string ActivChannelSetup = "Fehler beim aktivieren des Setups";
        /// <summary>
        /// Port bereits geöffnet
        /// </summary>
        public static readonly string AlreadyOpenPort = "Port bereits geöffnet";
        /// <summary>
        /// Unspezifischer Fehler beim Öffnen des Kalibrators
        /// </summary>
        public static readonly string Calibrator = "Fehler beim Öffnen des Kalibrators";
        /// <summary>
        /// Serieller Port geschlossen
        /// </summary>
        public static readonly string ClosedPort = "Port geschlossen Nr.:";
        /// <summary>
        /// Fehler beim Schließen des Ports
        /// </summary>
        public static readonly string ClosePort = "Fehler beim Schließen des seriellen Ports";
        /// <summary>
        /// Fehler beim Konvertieren in ein bestimmten Typ
        /// </summary>
        public static readonly string Convertion = "Fehler beim Konvertieren";
        /// <summary>
        /// Fehler beim Erstellen der Datenbank
        /// </summary>
        public static readonly string CreateDB = "Fehler beim Erstellen der Datenbank";
        /// <summary>
        /// Fehler beim Erstellen der Datei
        /// </summary>
        public static readonly string CreateFile = "Fehler beim Erstellen der Datei";
        /// <summary>
        /// Unspezifischer Fehler beim Öffnen des Messgeräts
        /// </summary>
        public static readonly string Device = "Fehler beim Öffnen des Gerätes";
        /// <summary>
        /// Unspezifischer Fehler beim Öffnen der Referenz
        /// </summary>
        public static readonly string Dieter = "Fehler beim Öffnen des Referenzthermometers";
        /// <summary>
        /// Fehler in der Formatierung
        /// </summary>
        public static readonly string FormatError = "Fehler bei der Formatierung";
        /// <summary>
        /// Maximale Anzahl an Kalibrationspunkten erreicht
        /// </summary>
        public static readonly string FullCalib = "Maximale Anzahl an Kalibrationspunkten erreicht";
        /// <summary>
        /// Invalid Operation Exeption
        /// </summary>
        public static readonly string Invalid = "Fehler: Invalid Operation";
        /// <summary>
        /// IO Exception Fehler
        /// </summary>
        public static readonly string IOExcept = "Fehler: IOException";
        /// <summary>
        /// ArgumentOutOfRange Exeption
        /// </summary>
        public static readonly string AOORExcept = "Fehler: ArgumentOutOfRangeException";
        /// <summary>
        /// OutOfRange Exeption
        /// </summary>
        public static readonly string OORExcept = "Fehler: OutOfRangeException";
        /// <summary>
        /// Kein Kanal ausgewählt
        /// </summary>
        public static readonly string NoChannel = "Fehler: Kein Kanal ausgewählt";
        /// <summary>
        /// Fehler im Pfad
        /// </summary>
        public static readonly string DataPath = "Fehler im Pfad";
        /// <summary>
        /// Kein Gerät ausgewählt
        /// </summary>
        public static readonly string NoDevice = "Fehler: Kein Gerät ausgewählt";
        /// <summary>
        /// Kein Port ausgewählt
        /// </summary>
        public static readonly string NoPort = "Fehler: Kein Port ausgewählt";
        /// <summary>
        /// Fehler beim Öffnen des Ports
        /// </summary>
        public static readonly string OpenPort = "Fehler beim Öffnen des seriellen Ports";
        /// <summary>
        /// Timeout Fehler
        /// </summary>
        public static readonly string Outtimed = "Fehler: Timeout";
        /// <summary>
        /// Maximal 16 Kalibrierungspunkte
        /// </summary>
        public static readonly string ToMuchCalibPoints = "Nur 16 Punkte möglich!!!";
        /// <summary>
        /// Fehler beim Lesen
        /// </summary>
        public static readonly string Read = "Lesefehler";
        /// <summary>
        /// Fehler beim Einlesen der aktiven Kanäle
        /// </summary>
        public static readonly string ReadActivChannel = "Fehler beim Einlesen der aktiven Kanäle";
        /// <summary>
        /// Fehler beim Einlesen der Analogwandlung
        /// </summary>
        public static readonly string ReadAnalogForm = "Fehler beim Lesen des Analogtyps";
        /// <summary>
        /// Fehler beim Einlesen der Temperaturgrenzen
        /// </summary>
        public static readonly string ReadAnalogTemps = "Fehler beim Lesen der Analoggrenzen";
        /// <summary>
        /// Fehler beim Lesen der CCD-Temperatur
        /// </summary>
        public static readonly string ReadCcdTemp = "Fehler beim Lesen der CCD-Temperatur";
        /// <summary>
        /// Fehler beim Einlesen der AutoInt
        /// </summary>
        public static readonly string ReadAutoInt = "Fehler beim Einlesen der AutoInt";
        /// <summary>
        /// Fehler beim Einlesen der Kalibrationspunkte
        /// </summary>
        public static readonly string ReadCalib = "Fehler beim Einlesen der Kalibrationspunkte";
        /// <summary>
        /// Fehler beim Einlesen der Kanalumschaltzeit
        /// </summary>
        public static readonly string ReadChannelSwitch = "Fehler beim Lesen der Kanalumschaltzeit";
        /// <summary>
        /// Fehler beim Lesen der CSV-Datei
        /// </summary>
        public static readonly string ReadCSVFile = "Fehler beim Lesen der CSV-Datei";
        /// <summary>
        /// Fehler beim Einlesen des Debugzustandes
        /// </summary>
        public static readonly string ReadDebugModus = "Fehler beim Lesen des Debugmodus";
        /// <summary>
        /// Fehler beim Einlesen der Devicetime
        /// </summary>
        public static readonly string ReadDeviceTime = "Fehler beim Lesen der Systemzeit";
        /// <summary>
        /// Fehler beim Lesen der Excel-Datei
        /// </summary>
        public static readonly string ReadExcelFile = "Fehler beim Lesen der Excel-Datei";
        /// <summary>
        /// Fehler beim Einlesen der Kantenwerte
        /// </summary>
        public static readonly string ReadEdge = "Fehler beim Lesen der Kanten";
        /// <summary>
        /// Fehler beim Lesen des Dieters
        /// </summary>
        public static readonly string ReadIdent = "Fehler beim Identifizieren des Dieters";
        /// <summary>
        /// Fehler im Einlesen der IntTime
        /// </summary>
        public static readonly string ReadIntTimes = "Fehler beim Lesen der Integrationszeiten";
        /// <summary>
        /// Fehler im Einlesen der LogConfig
        /// </summary>
        public static readonly string ReadLogConf = "Fehler beim Lesen der Loggingkonfiguration";
        /// <summary>
        /// Fehler beim Lesen der ID
        /// </summary>
        public static readonly string ReadModbusID = "Fehler beim Lesen der Modbusadresse";
        /// <summary>
        /// Fehler beim Einlesen der ReadOffTemp
        /// </summary>
        public static readonly string ReadOffTemps = "Fehler beim Lesen des Offsets";
        /// <summary>
        /// Fehler beim Lesen der Relay3Config
        /// </summary>
        public static readonly string ReadRelay3Conf = "Fehler beim Lesen der Relay3Config";
        /// <summary>
        /// Fehler beim Lesen der Relay4Config
        /// </summary>
        public static readonly string ReadRelay4Conf = "Fehler beim Lesen der Relay4Config";
        /// <summary>
        /// Fehler beim Einlesen der ReadRelayConfig
        /// </summary>
        public static readonly string ReadRelayConf = "Fehler beim Lesen der RelayConf";
        /// <summary>
        /// Fehler beim Einlesen der ReadRelayTemp
        /// </summary>
        public static readonly string ReadRelayTemps = "Fehler beim Lesen der Relaygrenzen";
        /// <summary>
        /// Fehler beim Lesen der Mittelung
        /// </summary>
        public static readonly string ReadSpecAvg = "Fehler beim Lesen der Spektrummittelung";
        /// <summary>
        /// Fehler im Lesen der Glättung
        /// </summary>
        public static readonly string ReadSpecSmooth = "Fehler beim Lesen der Spektrumglättung";
        /// <summary>
        /// Fehler beim Einlesen des Spektrums
        /// </summary>
        public static readonly string ReadSpectrum = "Fehler beim Lesen des Spektrums";
        /// <summary>
        /// Fehler beim Einlesen der Teledaten
        /// </summary>
        public static readonly string ReadTeleData = "Fehler beim Lesen der TeleLogs";
        /// <summary>
        /// Fehler beim Einlesen der Temparaturwerte
        /// </summary>
        public static readonly string ReadTemp = "Fehler beim Lesen der Temperaturwerte";
        /// <summary>
        /// Fehler beim Einlesen des Average
        /// </summary>
        public static readonly string ReadTempAvg = "Fehler beim Lesen des Average";
        /// <summary>
        /// Fehler beim Aktualisieren der Temperaturwerte
        /// </summary>
        public static readonly string Refresh = "Aktualisierung der Temperatur fehlgeschlagen";
        /// <summary>
        /// Fehler beim Releaseupdate
        /// </summary>
        public static readonly string ReleaseParser = "Fehler beim Parsen der Releaseinformation";
        /// <summary>
        /// Fehler beim Einschalten des Remotemodus
        /// </summary>
        public static readonly string Remote = "Fehler beim Einschalten des Remotemodus";
        /// <summary>
        /// Fehler beim Umschalten des Kanals
        /// </summary>
        public static readonly string SetChannel = "Fehler beim Umschalten des Messkanals";
        /// <summary>
        /// Fehler beim Setzen der Temperatur
        /// </summary>
        public static readonly string SetTemp = "Fehler beim Setzen der Temperatur";
        /// <summary>
        /// Fehler beim Setzen der XAxis
        /// </summary>
        public static readonly string SetXAxis = "Fehler beim setzen der XAxis";
        /// <summary>
        /// Fehler beim Starten der Suche
        /// </summary>
        public static readonly string ScanError = "Fehler Suchen von Geräten";
        /// <summary>
        /// Fehler beim Starten
        /// </summary>
        public static readonly string StartCalib = "Fehler beim Starten der Kalibrierung";
        /// <summary>
        /// Fehler beim Starten
        /// </summary>
        public static readonly string StartCert = "Fehler beim Starten der Zertifizierung";
        /// <summary>
        /// Fehler beim Starten des Finishers
        /// </summary>
        public static readonly string StartFinisher = "Fehler beim Starten des Finishers";
        /// <summary>
        /// Fehler beim Starten
        /// </summary>
        public static readonly string StartMalid = "Fehler beim Starten der manuellen Kalibrierung";
        /// <summary>
        /// Fehler beim starten
        /// </summary>
        public static readonly string StartValid = "Fehler beim Starten der Validierung";
        /// <summary>
        /// Timeout Fehler
        /// </summary>
        public static readonly string Timeout = "Timeout Nr.:";
        /// <summary>
        /// Keine Kommunikation
        /// </summary>
        public static readonly string NoCommunication = "Keine Kommunikation";
        /// <summary>
        /// Unspezifischer Fehler
        /// </summary>
        public static readonly string Unspecified = "Unspezifischer Fehler Nr.:";
        /// <summary>
        /// Schreibfehler
        /// </summary>
        public static readonly string Write = "Schreibfehler";
        /// <summary>
        /// Fehler im Schreiben der aktiven Kanäle
        /// </summary>
        public static readonly string WriteActivChannel = "Fehler beim Setzen der aktiven Kanäle";
        /// <summary>
        /// Fehler im Schreiben der Analogwandlung
        /// </summary>
        public static readonly string WriteAnalogForm = "Fehler beim Schreiben des Analogtyps";
        /// <summary>
        /// Fehler im Schreiben der Temperaturgrenzen
        /// </summary>
        public static readonly string WriteAnalogTemps = "Fehler beim Schreiben der Analoggrenzen";
        /// <summary>
        /// Fehler im Schreiben der Kalibrationspunkte
        /// </summary>
        public static readonly string WriteCalib = "Fehler beim Schreiben der Kalibrationspunkte";
        /// <summary>
        /// Fehler im Schreiben der Zertifzierngspunkte
        /// </summary>
        public static readonly string WriteCert = "Fehler beim Schreiben der Zertifizierungspunkte";
        /// <summary>
        /// Fehler beim Setzen des Kanals
        /// </summary>
        public static readonly string WriteChannelEnable = "Fehler beim Setzen des Kanals";
        /// <summary>
        /// Fehler im Schreiben der Switch Zeiten
        /// </summary>
        public static readonly string WriteChannelSwitch = "Fehler beim Schreiben der Kanalumschaltzeit";
        /// <summary>
        /// Fehler im Schreiben des Debugmodus
        /// </summary>
        public static readonly string WriteDebugModus = "Fehler beim Schreiben des Debugmodus";
        /// <summary>
        /// Fehler im Schreiben der DeviceTime
        /// </summary>
        public static readonly string WriteDeviceTime = "Fehler beim Schreiben der Systemzeit";
        /// <summary>
        /// Fehler im Schreiben der Kantenwerte
        /// </summary>
        public static readonly string WriteEdges = "Fehler beim Schreiben der Kantenwerte";
        /// <summary>
        /// Fehler im Schreiben der LogConfig
        /// </summary>
        public static readonly string WriteLogConf = "Fehler beim Schreiben der Loggingkonfiguration";
        /// <summary>
        /// Fehler im Schreiben der ID
        /// </summary>
        public static readonly string WriteModbusID = "Fehler beim Schreiben der Modbusadresse";
        /// <summary>
        /// Fehler im Schreiben der Offsets
        /// </summary>
        public static readonly string WriteOffTemps = "Fehler beim Schreiben des Offsets";
        /// <summary>
        /// Fehler im Schreiben der Relay3Config
        /// </summary>
        public static readonly string WriteRelay3Conf = "Fehler beim Schreiben der Relay3Config";
        /// <summary>
        /// Fehler im Schreiben der Relay4Config
        /// </summary>
        public static readonly string WriteRelay4Conf = "Fehler beim Schreiben der Relay4Config";
        /// <summary>
        /// Fehler im Schreiben der RelayConfig
        /// </summary>
        public static readonly string WriteRelayConf = "Fehler beim Schreiben der RelayConf";
        /// <summary>
        /// Fehler im Schreiben der RelayTemps
        /// </summary>
        public static readonly string WriteRelayTemps = "Fehler beim Schreiben der Relaygrenzen";
        /// <summary>
        /// Fehler im Schreiben des Spektrums
        /// </summary>
        public static readonly string WriteSpec = "Fehler beim Schreiben des Spektrums";
        /// <summary>
        /// Fehler im Schreiben der specAvg
        /// </summary>
        public static readonly string WriteSpecAvg = "Fehler beim Schreiben der Spektrummittelung";
        /// <summary>
        /// Fehler im Lesen der SpektrumsmoothingGröße
        /// </summary>
        public static readonly string WriteSpecSmooth = "Fehler beim Lesen der Spektrumglättung";
        /// <summary>
        /// Fehler im Schreiben der Mittelung
        /// </summary>
        public static readonly string WriteTempAvg = "Fehler beim Schreiben des Average";
        /// <summary>
        /// Fehler im Schreiben der Temperaturwerte
        /// </summary>
        public static readonly string WriteTemps = "Fehler beim Schreiben der Temperaturwerte";
        /// <summary>
        /// Fehler im Warten auf einen Task
        /// </summary>
        public static readonly string WaitTask = "Fehler beim Warten auf Task";
    }
}
