/*
 * Builds German log lines for writing a relay's logic and switching it, naming the device serial
 * and relay number.
 */
namespace Belsator.Dictionaries
{
    public static class RelayDict
    {
        public static string WriteRelayLogic(string serial, int relay, string logic)
        {
            return $"Device SN={serial}: Schreibe Logic von Relay {relay}: {logic}";
        }

        /// <summary>
        /// State true is logged as "geöffnet" (opened) and false as "geschlossen" (closed).
        /// </summary>
        public static string WriteRelayState(string serial, int relay, bool state)
        {
            if (state)
            {
                return $"Device SN={serial}: Schalte Relay {relay}: geöffnet";
            }
            else
            {
                return $"Device SN={serial}: Schalte Relay {relay}: geschlossen";
            }
        }
    }
}
