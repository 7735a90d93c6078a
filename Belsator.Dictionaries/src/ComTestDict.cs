/*
 * Holds the one log text written when the ComTest program starts.
 */
namespace Belsator.Dictionaries
{
    public static class ComTestDict
    {
        public static readonly string StartProgramm = "ComTest gestartet";
    }
}
