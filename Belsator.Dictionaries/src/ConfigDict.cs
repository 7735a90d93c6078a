/*
 * Fixed German log texts for removing profiles, resetting options and saving options.
 */
namespace Belsator.Dictionaries
{
    public static class ConfigDict
    {
        public static readonly string RemoveProfile = "Profile entfernt";
        public static readonly string ResetOptions = "Optionen resetet";
        public static readonly string Save = "Optionen gespeichert";
    }
}
