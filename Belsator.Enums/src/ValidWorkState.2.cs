namespace Belsator.Enums
{
    /// <summary>
    /// Auftragsstatus.
    /// </summary>
    public enum ValidWorkState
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
        /// Z.B. SetTemperatur.
        /// </summary>
        SetTemp,

        /// <summary>
        /// Abwarten Temperatur.
        /// </summary>
        WaitTemp,

        /// <summary>
        /// Abwarten Stabilität.
        /// </summary>
        WaitStab,

        /// <summary>
        /// Abwarten Verzögerungszeit.
        /// </summary>
        WaitStabDelay,

        /// <summary>
        /// Speichern.
        /// </summary>
        SaveStep,
    }
}
