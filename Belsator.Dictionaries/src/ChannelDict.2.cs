namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für Übersetzungen im Channel
    /// </summary>
    public static class ChannelDict
    {
        // Channel

        /// <summary>
        /// Neuer Kanal hinzufügen
        /// </summary>
        public static readonly string AddChannel = "Neuen Kanal hinzufügen: ";
        /// <summary>
        /// Gemittelte Kante:
        /// </summary>
        public static readonly string AverageEdge = "Gemittelte Kante:";
        /// <summary>
        /// Gemittelte Temperatur:
        /// </summary>
        public static readonly string AverageTemp = "Gemittelte Temperatur:";
        /// <summary>
        /// Lese Analoggrenzen von Kanal
        /// </summary>
        public static readonly string ReadAnalog = "Lese Analoggrenzen von Kanal";
        /// <summary>
        /// Lese Kalibrationspunkte von Kanal
        /// </summary>
        public static readonly string ReadCalib = "Lese Kalibrationspunkte von Kanal";
        /// <summary>
        /// Lese Kantenwerte von Kanal
        /// </summary>
        public static readonly string ReadEdge = "Lese Kantenwerte von Kanal";
        /// <summary>
        /// Lese Relaygrenzen von Kanal
        /// </summary>
        public static readonly string ReadRelay = "Lese Relaygrenzen von Kanal";
        /// <summary>
        /// Lese Relaykonfiguration von Kanal
        /// </summary>
        public static readonly string ReadRelayConf = "Lese Relaykonfiguration von Kanal";
        /// <summary>
        /// Spektrumparameter werden gelesen.
        /// </summary>
        public static readonly string ReadSpecParams = "Lese Spektrumparameter";
        /// <summary>
        /// Lese Spektrum von Kanal
        /// </summary>
        public static readonly string ReadSpectrum = "Lese Spektrum von Kanal";
        /// <summary>
        /// Lese Temperaturwerte von Kanal
        /// </summary>
        public static readonly string ReadTemp = "Lese Temperaturwerte von Kanal";
        /// <summary>
        /// Lese Mittelungswerte 
        /// </summary>
        public static readonly string ReadTempAvgCnt = "Lese Temperaturmittelung von Kanal";
        /// <summary>
        /// Lese Offsets
        /// </summary>
        public static readonly string ReadTempOffset = "Lese Offset von Kanal";
        /// <summary>
        /// Schreibe Analoggrenzen in Kanal:
        /// </summary>
        public static readonly string WriteAnalog = "Schreibe Analoggrenzen in Kanal:";
        /// <summary>
        /// Schreibe Kalibrationspunkte von Kanal
        /// </summary>
        public static readonly string WriteCalib = "Schreibe Kalibrationspunkte von Kanal";
        /// <summary>
        /// Schreibe Kalibrationspunkt in Datei
        /// </summary>
        public static readonly string WriteCalibStep = "Schreibe Kalibrationspunkt in Datei";
        /// <summary>
        /// Schreibe die Zertifzierungspunkte in die Datei
        /// </summary>
        public static readonly string WriteCertStep = "Schreibe Zertifizierungspunkt in Datei";
        /// <summary>
        /// Schreibe Kantenwerte in Datei
        /// </summary>
        public static readonly string WriteEdges = "Schreibe Kantenwerte in Datei";
        /// <summary>
        /// Schreibe Relaygrenzen in Kanal:
        /// </summary>
        public static readonly string WriteRelay = "Schreibe Relaygrenzen in Kanal:";
        /// <summary>
        /// Schreibe Relaykonfiguration in Kanal:
        /// </summary>
        public static readonly string WriteRelayConf = "Schreibe Relaykonfiguration in Kanal:";
        /// <summary>
        /// Schreibe Spektrum in Datei von Kanal 
        /// </summary>
        public static readonly string WriteSpectrum = "Schreibe Spektrum in Datei von Kanal";
        /// <summary>
        /// Schreibe Temperaturmittelung in Kanal:
        /// </summary>
        public static readonly string WriteTempAvgCnt = "Schreibe Temperaturmittelung in Kanal:";
        /// <summary>
        /// Schreibe Offset in Kanal:
        /// </summary>
        public static readonly string WriteTempOffset = "Schreibe Offset in Kanal:";
        /// <summary>
        /// Schreibe Temperaturwerte in Datei von Kanal 
        /// </summary>
        public static readonly string WriteTemps = "Schreibe Temperaturwerte in Datei von Kanal";
        /// <summary>
        /// Schreibe IntTimewerte in Datei von Kanal 
        /// </summary>
        public static readonly string WriteTimes = "Schreibe IntTimewerte in Datei von Kanal";
    }
}
