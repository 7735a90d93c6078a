namespace Belsator.Enums
{
    /// <summary>
    /// Icon für Messagebox mit CheckBox.
    /// </summary>
    public enum MessageCheckBoxIcon
    {
        /// <summary>
        /// Bestätigen.
        /// </summary>
        Agree = 0x00000000,

        /// <summary>
        /// Fehlermeldung.
        /// </summary>
        Error = 0x00000010,

        /// <summary>
        /// Informationsmeldung.
        /// </summary>
        Information = 0x00000020,

        /// <summary>
        /// Fragestellung.
        /// </summary>
        Question = 0x00000030,

        /// <summary>
        /// Warnungsmeldung.
        /// </summary>
        Warning = 0x00000040,
    }
}
