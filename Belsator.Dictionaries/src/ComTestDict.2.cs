namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für den ComTest
    /// </summary>
    public static class ComTestDict
    {
        /// <summary>
        /// START
        /// </summary>
        public static readonly string StartProgramm = "ComTest gestartet";
    }
}
