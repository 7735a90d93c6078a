namespace Belsator.Enums
{
    /// <summary>
    /// Status der einzelnen Arbeitsschritte der manuellen Kalibration.
    /// </summary>
    public enum MalibWorkState
    {
        /// <summary>
        /// Nichts tun; nichts machen.
        /// </summary>
        Idle,

        /// <summary>
        /// Initialisieren.
        /// </summary>
        Init,

        /// <summary>
        /// Schreibt die Zieltemperatur auf das Device.
        /// </summary>
        SetTemp,

        /// <summary>
        /// Wartet bis die im Device eingestellte Zieltemperatur vorhanden ist.
        /// </summary>
        WaitTemp,

        /// <summary>
        /// Wartet bis der Fixpunkt innerhalb des Bereiches liegt.
        /// </summary>
        WaitStab,

        /// <summary>
        /// Abwarten Verzögerungszeit.
        /// </summary>
        WaitStabDelay,

        /// <summary>
        /// Speichert den Schritt ab.
        /// </summary>
        SaveStep,

        /// <summary>
        /// Schreibt die Fixpunkte auf das Device.
        /// </summary>
        Write,
    }
}
