/*
 * Maps the sixteen debug value positions, 0 to 15, to their names for an old and a new firmware
 * layout, plus a default table whose names are all empty. Each table is built once, on first
 * request, by CreateDictionary. GetDictionary returns a table and remembers the last explicit
 * version it was given. GetIndex then searches that remembered table, so it must follow a
 * GetDictionary call with old or new to find real names.
 */
using System;
using System.Collections.Generic;

namespace Belsator.Dictionaries
{
    public class DebugValueNameProvider
    {
        private readonly Lazy<Dictionary<int, string>> _defaultDict;
        private readonly Lazy<Dictionary<int, string>> _dictA;
        private readonly Lazy<Dictionary<int, string>> _dictB;
        /// <summary>
        /// Stays null until GetDictionary receives old or new. While it is null, GetIndex searches
        /// the empty default table and returns -1 for any non-empty name.
        /// </summary>
        private string readVersion;

        public DebugValueNameProvider()
        {
            _defaultDict = new Lazy<Dictionary<int, string>>(() => CreateDictionary("default"));
            _dictA = new Lazy<Dictionary<int, string>>(() => CreateDictionary("old"));
            _dictB = new Lazy<Dictionary<int, string>>(() => CreateDictionary("new"));
        }

        public Dictionary<int, string> GetDictionary(string version = null)
        {
            // A null or empty version returns the default table and leaves readVersion unchanged.
            if (string.IsNullOrEmpty(version))
                return _defaultDict.Value;

            switch (version)
            {
                case "old":
                    this.readVersion = "old";
                    return _dictA.Value;
                case "new":
                    this.readVersion = "new";
                    return _dictB.Value;
                default:
                    // An unknown version throws before readVersion is touched, so the earlier
                    // selection stays in force.
                    throw new ArgumentException("Unknown version: " + version);
            }
        }

        public int GetIndex(string name)
        {
            // Linear search for the first slot with exactly this name. For example, Temperature
            // gives 9 in the old layout and 2 in the new one, and SignalStrength gives -1 in the
            // old one.
            foreach (KeyValuePair<int, string> pair in GetDictionary(this.readVersion))
            {
                if (pair.Value == name)
                    return pair.Key;
            }
            return -1;
        }

        private Dictionary<int, string> CreateDictionary(string version)
        {
            if (version == "old") {
                return new Dictionary<int, string>
                {
                    { 0, "CalibPointEdge" },
                    { 1, "MeasuredEdge" },
                    { 2, "ChannelError" },
                    { 3, "SetIntTime" },
                    { 4, "UsedIntTime" },
                    { 5, "unused" },
                    { 6, "SpecMinPos" },
                    { 7, "SpecMaxPos" },
                    { 8, "NewIntTime" },
                    { 9, "Temperature" },
                    { 10, "unused" },
                    { 11, "PosSlopeCount" },
                    { 12, "unused" },
                    { 13, "NegSlopeCount" },
                    { 14, "SpecMin" },
                    { 15, "SpecMax" }
                };
            }else if(version == "new")
            {
                return new Dictionary<int, string>
                {
                    { 0, "CalibPointEdge" },
                    { 1, "MeasuredEdge" },
                    { 2, "Temperature" },
                    { 3, "ChannelError" },
                    { 4, "SetIntTime" },
                    { 5, "UsedIntTime" },
                    { 6, "NewIntTime" },
                    { 7, "NegSlopeCount" },
                    { 8, "SpecMaxPos" },
                    { 9, "SpecMax" },
                    { 10, "SpecHubPos" },
                    { 11, "SpecHub" },
                    { 12, "SignalStrength" },
                    { 13, "PosSlopeCount" },
                    { 14, "SpecMinPos" },
                    { 15, "SpecMin" }
                };

            }
            else {

                Dictionary<int, string> result = new Dictionary<int, string>();
                for (int i = 0; i < 16; ++i)
                {
                    result[i] = string.Empty;
                }
                return result;
            }
        }
    }
}
