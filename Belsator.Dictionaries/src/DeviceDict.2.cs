namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für Übersetzungen im Geräte
    /// </summary>
    public static class DeviceDict
    {
        // Device

        /// <summary>
        /// Setze Debugmodus MeasureStart
        /// </summary>
        public static readonly string DebugMeasureStart = "Setze Debugmodus MeasureStart";
        /// <summary>
        /// Debugmodus ausgeschalten
        /// </summary>
        public static readonly string DisableDebugMode = "Debugmodus ausgeschalten";
        /// <summary>
        /// Debugmodus eingeschalten
        /// </summary>
        public static readonly string EnableDebugMode = "Debugmodus eingeschalten";
        /// <summary>
        /// Endscan auf Port
        /// </summary>
        public static readonly string EndScan = "Suche Beendet auf Port";
        /// <summary>
        /// Gerät gefunden
        /// </summary>
        public static readonly string FindDevice = "Gerät gefunden:";
        /// <summary>
        /// MaxChannelMessTime:
        /// </summary>
        public static readonly string MaxChannelMessTime = "Maximale Kanalmesszeit:";
        /// <summary>
        /// Lese aktive Kanäle
        /// </summary>
        public static readonly string ReadActivChannels = "Lese Channelstatus";
        /// <summary>
        /// Lese alle Kanäle
        /// </summary>
        public static readonly string ReadAllChannel = "Lese alle Kanäle";
        /// <summary>
        /// Lese auf Adresse:
        /// </summary>
        public static readonly string ReadAt = "Lese auf Adresse:";
        /// <summary>
        /// Lese Autoint
        /// </summary>
        public static readonly string ReadAutoInt = "Lese AutoIntFlag";
        /// <summary>
        /// Lese Kanalumschaltzeit
        /// </summary>
        public static readonly string ReadChannelSwitch = "Lese Kanalumschaltzeit";
        /// <summary>
        /// Lese Debugmodus
        /// </summary>
        public static readonly string ReadDebugMode = "Lese DebugModus";
        /// <summary>
        /// Lese Geräteparameter
        /// </summary>
        public static readonly string ReadDeviceParameter = "Lese Geräteparameter";
        /// <summary>
        /// Lese Integrationszeiten
        /// </summary>
        public static readonly string ReadIntTimes = "Lese Integrationszeiten";
        /// <summary>
        /// Lese Modbusadresse
        /// </summary>
        public static readonly string ReadModbusID = "Lese Modbusadresse";
        /// <summary>
        /// Lese Mittelungswert
        /// </summary>
        public static readonly string ReadSpecAvg = "Lese Spektrummittelung";
        /// <summary>
        /// Lese Glättungswert
        /// </summary>
        public static readonly string ReadSpecSmooth = "Lese Spektrumglättung";
        /// <summary>
        /// Lese Spektrum
        /// </summary>
        public static readonly string ReadSpectrum = "Lese Spektrum";
        /// <summary>
        /// Beende LogJob beim Spektrumlesen
        /// </summary>
        public static readonly string FinishReadSpectrum = "Beende Spektrumlesen";
        /// <summary>
        /// Beende LogJob beim Temperatur lesen
        /// </summary>
        public static readonly string FinishReadTemps = "Beende Temperaturlesen";
        /// <summary>
        /// Beende LogJob beim schreiben in die Datenbank
        /// </summary>
        public static readonly string FinishDatabaseLog = "Beende Datenbankschreiben";
        /// <summary>
        /// Alle Messkanäle werden aktiviert
        /// </summary>
        public static readonly string SetAllChannel = "Setze alle Kanäle aktiv";
        /// <summary>
        /// Setze Kanäle aktiv
        /// </summary>
        public static readonly string SetChannel = "Setze Kanäle aktiv";
        /// <summary>
        /// Setze Kanalsetup:
        /// </summary>
        public static readonly string SetChannelSetup = "Setze Kanalsetup:";
        /// <summary>
        /// Setze Intercom:
        /// </summary>
        public static readonly string SetIntercom = "Setze Intercom:";
        /// <summary>
        /// Setze Master Modbus ID:
        /// </summary>
        public static readonly string SetMasterID = "Setze Master Modbus ID:";
        /// <summary>
        /// Setze Master Serial:
        /// </summary>
        public static readonly string SetMasterSerial = "Setze Master Serial:";
        /// <summary>
        /// Setze Slave Modbus ID:
        /// </summary>
        public static readonly string SetSlaveID = "Setze Slave Modbus ID:";
        /// <summary>
        /// Setze Slave Serial:
        /// </summary>
        public static readonly string SetSlaveSerial = "Setze Slave Serial:";
        /// <summary>
        /// Setze 1-Kanal-Modus:
        /// </summary>
        public static readonly string SetUniqueChannel = "Setze 1-Kanal-Modus:";
        /// <summary>
        /// Startet die Suche nach Geräten
        /// </summary>
        public static readonly string StartScan = "Starte Suche nach Geräten";
        /// <summary>
        /// Stoppe Suche auf Port:
        /// </summary>
        public static readonly string StopScan = "Stoppe Suche auf Port:";
        /// <summary>
        /// Schreibe Analogtyp:
        /// </summary>
        public static readonly string WriteAnalogForm = "Schreibe Analogform:";
        /// <summary>
        /// Schreibe Kanalumschaltzeit:
        /// </summary>
        public static readonly string WriteChannelChangeDelay = "Schreibe Kanalumschaltzeit:";
        /// <summary>
        /// Schreibe aktivierte Kanäle:
        /// </summary>
        public static readonly string WriteChannelEnable = "Schreibe aktive Kanäle:";
        /// <summary>
        /// Schreibe Zeit:
        /// </summary>
        public static readonly string WriteDeviceTime = "Schreibe Gerätezeit:";
        /// <summary>
        /// Schreibe Log Konfiguration:
        /// </summary>
        public static readonly string WriteLogConf = "Schreibe Loggingkonfiguration:";
        /// <summary>
        /// Schreibe Modbusadresse:
        /// </summary>
        public static readonly string WriteModbusID = "Schreibe Modbusadresse:";
        /// <summary>
        /// Schreibe Relay3 Konfiguration:
        /// </summary>
        public static readonly string WriteRelay3Conf = "Schreibe Relay3Config:";
        /// <summary>
        /// Schreibe Relay4 Konfiguration:
        /// </summary>
        public static readonly string WriteRelay4Conf = "Schreibe Relay4Config:";
        /// <summary>
        /// Schreibe Mittelungswert:
        /// </summary>
        public static readonly string WriteSpecAvg = "Schreibe Spektrummittelung:";
        /// <summary>
        /// Schreibe Glättungswert:
        /// </summary>
        public static readonly string WriteSpecSmooth = "Schreibe Spektrumglättung:";
        /// <summary>
        /// Schreibe IntTime:
        /// </summary>
        public static readonly string WriteIntTimes = "Schreibe Integrationszeit:";
    }
}
