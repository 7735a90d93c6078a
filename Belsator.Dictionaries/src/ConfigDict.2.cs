namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für den Konfigurator
    /// </summary>
    public static class ConfigDict
    {
        // Config

        /// <summary>
        /// Profile entfernen
        /// </summary>
        public static readonly string RemoveProfile = "Profile entfernt";
        /// <summary>
        /// Optionen reseten
        /// </summary>
        public static readonly string ResetOptions = "Optionen resetet";
        /// <summary>
        /// Optionen speichern
        /// </summary>
        public static readonly string Save = "Optionen gespeichert";
    }
}
