namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für die Kalibration
    /// </summary>
    public static class CalibDict
    {
        /// <summary>
        /// Sucht Kalibrator
        /// </summary>
        public static readonly string Calibrator = "Verbinde Kalibrator";
        /// <summary>
        /// Zertifzierung eines manuellen Kalibirerungspunktes
        /// </summary>
        public static readonly string CertMalibStep = "Manuellen Kalibrierungspunkt zertifizieren";
        /// <summary>
        /// Ausgewählte Geräte :
        /// </summary>
        public static readonly string Devices = "Geräte ausgewählt:";
        /// <summary>
        /// Sucht Dieter
        /// </summary>
        public static readonly string Dieter = "Verbinde Referenzthermometer";
        /// <summary>
        /// Prozess ist ohne Fehler abgeschlossen!
        /// </summary>
        public static readonly string FinishCalib = "Kalibierung erfolgreich abgeschlossen";
        /// <summary>
        /// Zertifizierung beendet
        /// </summary>
        public static readonly string FinishCert = "Zertifizierung erfolgreich abgeschlossen";
        /// <summary>
        /// manuelle Kalibrierung beendet
        /// </summary>
        public static readonly string FinishMalib = "Manuelle Kalibrierung erfolgreich abgeschlossen";
        /// <summary>
        /// Validierung beendet
        /// </summary>
        public static readonly string FinishValid = "Validierung erfolgreich abgeschlossen";
        /// <summary>
        /// Temperatur erreicht
        /// </summary>
        public static readonly string GetTemp = "Temperatur erreicht";
        /// <summary>
        /// Kalibrierung Start
        /// </summary>
        public static readonly string IdleCalib = "Starte Kalibrierungsprozess";
        /// <summary>
        /// Zertifzierungsstart
        /// </summary>
        public static readonly string IdleCert = "Starte Zertifizierungsprozess";
        /// <summary>
        /// manuelle Kalibrierung Start
        /// </summary>
        public static readonly string IdleMalib = "Starte manuellen Kalibrierungsprozess";
        /// <summary>
        /// Validierung Start
        /// </summary>
        public static readonly string IdleValid = "Starte Validierungsprozess";
        /// <summary>
        /// schalte Kalibrator in den Remotemodus ein
        /// </summary>
        public static readonly string RemoteOn = "Remotemodus einschalten - Kalibrator:";
        /// <summary>
        /// schalte Kalibrator in den lokalen Modus
        /// </summary>
        public static readonly string RemoteOff = "Remotemodus ausschalten - Kalibrator:";
        /// <summary>
        /// gibt den zu schreibenden Kalibrierungspunkt aus
        /// </summary>
        public static readonly string SaveCalibStep = "Kalibrationspunkt ermitteln:";
        /// <summary>
        /// gibt den zu schreibenden Zertifizierungspunkt aus
        /// </summary>
        public static readonly string SaveCertStep = "Zertifizierungspunkt ermitteln:";
        /// <summary>
        /// Schreibt einen manuellen Kalibrierungspunkt in die Datei
        /// </summary>
        public static readonly string SaveMalibStep = "Manuellen Kalibrierungspunkt schreiben";
        /// <summary>
        /// Schreibt einen Validierungspunkt in die Datei
        /// </summary>
        public static readonly string SaveValidStep = "Validierungspunkt schreiben";
        /// <summary>
        /// setze Temperatur:
        /// </summary>
        public static readonly string SetTemp = "Setze Temperatur:";
        /// <summary>
        /// Manuelle Temperatur
        /// </summary>
        public static readonly string ManualTemp = "Manuelle Temperatur";
        /// <summary>
        /// der PC wird in 60 Sekunden runtergefahren
        /// </summary>
        public static readonly string ShutDown = "Fahre PC runter in 60 Sekunden";
        /// <summary>
        /// Stabiliät erreicht
        /// </summary>
        public static readonly string StabAt = "Stabilität erreicht bei:";
        /// <summary>
        /// Stabilität während der Verzögerung
        /// </summary>
        public static readonly string StabDelay = "Stabilität seit:";
        /// <summary>
        /// Stabilität zur Referenz
        /// </summary>
        public static readonly string StabRef = "Stabilität zur Referenz:";
        /// <summary>
        /// Temperaturschritt
        /// </summary>
        public static readonly string Step = "Temperaturschritt:";
        /// <summary>
        /// Temperatur
        /// </summary>
        public static readonly string Temp = "Temperatur:";
        /// <summary>
        /// Anzahl gesetzter Temperaturschritte
        /// </summary>
        public static readonly string Steps = "Temperaturschritte gesetzt:";
        /// <summary>
        /// Warte auf Stabilität
        /// </summary>
        public static readonly string WaitStab = "Warte auf Stabilität";
        /// <summary>
        /// Warte auf Kalibrator
        /// </summary>
        public static readonly string WaitTemp = "Warte auf Kalibrator";
        /// <summary>
        /// schreibt die Kalibrationspunkt in die Geräte
        /// </summary>
        public static readonly string Write = "Kalibrationspunkte schreiben:";
    }
}
