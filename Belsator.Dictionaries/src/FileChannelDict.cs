/*
 * Builds German status texts reporting which file write or sort is running for a given measurement
 * channel. Each method only inserts the channel number as given, so callers decide whether
 * channels count from zero or one.
 */
using Belsator.Enums;

namespace Belsator.Dictionaries
{
    public static class FileChannelDict
    {
        public static string SortCalibPoints(int channel) => $"Sortiere Kalibrationspunkte in Datei von Kanal {channel}";
        public static string WriteCalibStep(int channel) => $"Schreibe Kalibrationspunkt in Datei von Kanal {channel}";
        public static string WriteCertStep(int channel) => $"Schreibe Zertifizierungspunkt in Datei von Kanal {channel}";
        public static string WriteEdges(int channel) => $"Schreibe Kantenwerte in Datei von Kanal {channel}";
        public static string WriteSpec(int channel) => $"Schreibe Spektrum in Datei von Kanal {channel}";
        public static string WriteTemps(int channel) => $"Schreibe Temperaturwerte in Datei von Kanal {channel}";
        public static string WriteTimes(int channel) => $"Schreibe IntTimewerte in Datei von Kanal {channel}";
    }
}
