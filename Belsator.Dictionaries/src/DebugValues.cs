/*
 * Maps debug value numbers 0 to 15 to display names through a fixed static table;
 * GetDebugValueName looks a number up there and returns null for any number the table lacks.
 */
using System.Collections.Generic;
namespace Belsator.Dictionaries
{
    /// <summary>
    /// Dictionaryklasse für den Debugmodus
    /// </summary>
    public static class DebugValues
    {

        /// <summary>
        /// Keys 5, 10 and 12 share one name, so names are not unique and cannot be turned back into
        /// keys.
        /// </summary>
        private static readonly Dictionary<int, string> dict = new Dictionary<int, string>()
        {
            { 0,  "CalibPointEdge" },
            { 1,  "MeasuredEdge" },
            { 2,  "ChannelError" },
            { 3,  "SetIntTime" },
            { 4,  "UsedIntTime" },
            { 5,  "unused" },
            { 6,  "SpecMinPos" },
            { 7,  "SpecMaxPos" },
            { 8,  "NewIntTime" },
            { 9,  "Temperature" },
            { 10, "unused" },
            { 11, "PosSlopeCount" },
            { 12, "unused" },
            { 13, "NegSlopeCount" },
            { 14, "SpecMin" },
            { 15, "SpecMax" },
        };
        /// <summary>
        /// Name der DebugValues GetterMethode
        /// </summary>
        public static string GetDebugValueName(int key) {
            // A single lookup: key 9 yields "Temperature", while 16 or -1 fails.
            if (dict.TryGetValue(key, out var value)) {
                return value;
            }
            // Callers must handle null for keys outside 0 to 15.
            return null;
        }
    }
}
