/*
 * Supplies fixed German error texts for calibration, certification and validation runs, plus
 * builders that put a device serial number, a channel number or a channel bit mask into the text.
 * Nothing is stored or checked, and each member returns its text on every call.
 */
using Belsator.Enums;
using Belsator.Utilities;
using System.Collections;

namespace Belsator.Dictionaries
{
    public static class CalibrationErrorDict
    {
        public static string SpecTimeOut =>
            "Fehler beim Warten aufs Spektrum";

        public static string StartCalib =>
            "Fehler beim Starten der Kalibrierung";

        public static string StartCert =>
            "Fehler beim Starten der Zertifizierung";

        public static string StartFinisher =>
            "Fehler beim Starten des Finishers";

        public static string StartMalid =>
            "Fehler beim Starten der manuellen Kalibrierung";

        public static string StartValid =>
            "Fehler beim Starten der Validierung";

        public static string WriteCalibFile =>
            "Fehler beim Schreiben der Kalibrationsdatei";

        public static string WriteCertFile =>
            "Fehler beim Schreiben der Zertifikatsdatei";

        public static string NewTempTimeOut(string serial)
        {
            return $"Device SN={serial}: Keine neuen Temperaturwerte erhalten";
        }

        public static string TimeOut(string serial)
        {
            return $"Device SN={serial}: Kalibrationszeit überschritten  ";
        }

        /// <summary>
        /// Only Kalibrierung and Zertifizierung get their own text. Every other PlannedTask value,
        /// including one cast from an unlisted number, falls to the generic user-cancel text.
        /// </summary>
        public static string UserCancelled(PlannedTask pt)
        {
            switch (pt)
            {
                case PlannedTask.Kalibrierung:
                    return $"Kalibration vom Nutzer abgebrochen";
                case PlannedTask.Zertifizierung:
                    return $"Zertifizierung vom Nutzer abgebrochen";
                default:
                    return $"Nutzerabbruch";
            }
        }

        /// <summary>
        /// The BitArray is rendered through ConvertToHexadecimal from Belsator.Utilities, so the
        /// log shows the channel mask in that form.
        /// </summary>
        public static string Wait4AllChannel(string serial, BitArray array)
        {
            return $"Device SN={serial}: Noch nicht alle Kanäle aktiv: {array.ConvertToHexadecimal()}";
        }

        /// <summary>
        /// The active channel comes first and the wanted one second: wanted 3 with active 1 gives
        /// "1 statt 3".
        /// </summary>
        public static string Wait4UniqueChannel(string serial, int wantedChannel, int isChannel)
        {
            return $"Device SN={serial}: Noch nicht der richtige Kanal aktiv: {isChannel} statt {wantedChannel}";
        }
    }
}
