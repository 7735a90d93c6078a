/*
 * Supplies German progress texts for calibration, certification, manual calibration and
 * validation: connecting the calibrator and reference thermometer, setting temperatures, waiting
 * for stability, and saving or writing points for each device. The fixed texts are readonly
 * fields. The builders format numbers with a fixed number of decimals using the current culture.
 */
namespace Belsator.Dictionaries
{
    public static class CalibDict
    {
        public static string Calibrator(string type)
        {
            return $"Verbinde Kalibrator {type}";
        }

        public static string CertMalibStep(string serial)
        {
            return $"Device SN={serial}: Manuellen Kalibrierungspunkt zertifizieren";
        }

        /// <summary>
        /// F3 keeps three decimals, so 0.12345 prints "0.123" (with a comma under a German
        /// culture), which is finer than the F1 used by SetTemp.
        /// </summary>
        public static string SetToleranz(double temp)
        {
            return $"Setze Toleranz: {temp:F3}";
        }
        public static readonly string Dieter = "Verbinde Referenzthermometer";

        /// <summary>
        /// The argument is labelled as the calibrator's identifier, not a device serial, so
        /// RemoteOff and RemoteOn have no "Device SN=" prefix.
        /// </summary>
        public static string RemoteOff(string serial)
        {
            return $"Remotemodus ausschalten - Kalibrator: {serial}";
        }

        public static string RemoteOn(string serial)
        {
            return $"Remotemodus einschalten - Kalibrator: {serial}";
        }

        public static string Devices(int count)
        {
            return $"Geräte ausgewählt: {count}";
        }

        public static readonly string FinishCalib = "Kalibierung erfolgreich abgeschlossen";
        public static readonly string FinishCert = "Zertifizierung erfolgreich abgeschlossen";
        public static readonly string FinishMalib = "Manuelle Kalibrierung erfolgreich abgeschlossen";
        public static readonly string FinishValid = "Validierung erfolgreich abgeschlossen";

        public static string SaveCalibStep(string serial)
        {
            return $"Device SN={serial}: Kalibrationspunkt ermitteln";
        }

        public static string SaveCertStep(string serial)
        {
            return $"Device SN={serial}: Zertifizierungspunkt ermitteln";
        }

        public static string SaveMalibStep(string serial)
        {
            return $"Device SN={serial}: Manuellen Kalibrierungspunkt schreiben";
        }

        public static string SaveValidStep(string serial)
        {
            return $"Device SN={serial}: Validierungspunkt schreiben";
        }

        public static readonly string GetTemp = "Temperatur erreicht";
        public static readonly string IdleCalib = "Starte Kalibrierungsprozess";
        public static readonly string IdleCert = "Starte Zertifizierungsprozess";
        public static readonly string IdleMalib = "Starte manuellen Kalibrierungsprozess";
        public static readonly string IdleValid = "Starte Validierungsprozess";
        public static readonly string ManualTemp = "Manuelle Temperatur";
        /// <summary>
        /// The 60 seconds are fixed in the text; nothing here schedules the shutdown.
        /// </summary>
        public static readonly string ShutDown = "Fahre PC runter in 60 Sekunden";
        /// <summary>
        /// Ends at the colon with no value, so the caller appends the temperature.
        /// </summary>
        public static readonly string Temp = "Temperatur:";

        /// <summary>
        /// F1 rounds to one decimal, so 23.46 prints "23.5".
        /// </summary>
        public static string SetTemp(double temp)
        {
            return $"Setze Temperatur: {temp:F1}";
        }

        public static readonly string Toleranz = "Toleranz";

        public static string StabAt(double temp)
        {
            return $"Stabilität erreicht bei: {temp:F1}";
        }

        /// <summary>
        /// StabRef uses F2, so 0.034 prints "0.03". StabAt uses F1 and StabDelay uses F0, where
        /// 42.7 prints "43". None of them adds a unit.
        /// </summary>
        public static string StabRef(double temp)
        {
            return $"Stabilität zur Referenz: {temp:F2}";
        }

        public static string StabDelay(double temp)
        {
            return $"Stabilität seit: {temp:F0}";
        }

        /// <summary>
        /// Step reports the current step number and Steps the total number set. Both print the int
        /// as it is, so 0 or a negative value appears unchanged.
        /// </summary>
        public static string Step(int count)
        {
            return $"Temperaturschritt: {count}";
        }

        public static string Steps(int count)
        {
            return $"Temperaturschritte gesetzt: {count}";
        }

        public static string WriteCalibStep(string serial)
        {
            return $"Device SN={serial}: Kalibrationspunkte schreiben";
        }

        public static readonly string WaitStab = "Warte auf Stabilität";
        public static readonly string WaitTemp = "Warte auf Kalibrator";
    }
}
