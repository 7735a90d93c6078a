/*
 * Builds German error texts for failed reads and writes over the device link: calibration points,
 * spectra, channels, debug flags, integration times and the calibrator's remote mode. Texts
 * without parameters are expression-bodied properties that return a literal. The builders prefix
 * "Device SN=" and the given serial, so a null serial leaves the text after "SN=" empty rather
 * than throwing.
 */
namespace Belsator.Dictionaries
{
    public static class CommunicationErrorDict
    {
        /// <summary>
        /// These properties carry no serial, so their log line names no device unless the caller
        /// adds one.
        /// </summary>
        public static string ReadCalib => "Fehler beim Lesen der Kalibrationspunkte";
        public static string ReadSpec => "Fehler beim Lesen des Spektrums";

        /// <summary>
        /// The serial is inserted verbatim: "A123" yields "Device SN=A123: Fehler beim Lesen der
        /// Spektrummittelung".
        /// </summary>
        public static string ReadSpecAvg(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen der Spektrummittelung";
        }

        public static string SetAllChannel => "Fehler beim Setzen aller Kanäle";
        public static string SetCalibRemoteOff => "Fehler beim Deaktivieren der Remoteverbindung zum Kalibrator";
        public static string SetCalibRemoteOn => "Fehler beim Aktivieren der Remoteverbindung zum Kalibrator";
        public static string SetCalibTemp => "Fehler beim Setzen der Temperatur am Kalibrator";
        public static string SetSingleChannel => "Fehler beim Setzen eines Kanals";
        public static string WriteCalib => "Fehler beim Schreiben der Kalibrationspunkte";
        /// <summary>
        /// GetActiveChannel and the methods below follow the same pattern and take no channel
        /// number, so the text names the device but not the channel that failed.
        /// </summary>
        public static string GetActiveChannel(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen des aktiven Kanals";
        }

        public static string ReadDebugFlag(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen des Debugflags";
        }

        public static string ReadDeviceParameter(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen der Geräteparameter";
        }

        public static string ReadEdge(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen des Kantenwertes";
        }

        public static string ReadIntTimes(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen der Integrationszeiten";
        }

        public static string ReadSignal(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen der Signalstärke";
        }

        public static string ReadTemp(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen des Temperaturwertes";
        }

        public static string ReadTempAvg(string serial)
        {
            return $"Device SN={serial}: Fehler beim Lesen der Averagetemperaturen";
        }

        public static string SetDebugFlag(string serial)
        {
            return $"Device SN={serial}: Fehler beim Setzen des Debugflags";
        }

        public static string WriteIntTimes(string serial)
        {
            return $"Device SN={serial}: Fehler beim Schreiben der Integrationszeiten";
        }
    }
}
