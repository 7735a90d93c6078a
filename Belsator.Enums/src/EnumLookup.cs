/*
 * Maps device model names to DeviceType values through a fixed, case-insensitive table, so several
 * names can share one family. The table is built once, when the class is first used, and is only
 * read after that. ParseEnum is the only entry point, and it turns every name not in the table
 * into UNKNOWN.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Belsator.Enums
{
    public static class EnumLookup
    {
        /// <summary>
        /// If two keys are the same, even when they differ only in case, Dictionary.Add throws
        /// while the initializer runs, and the type fails to initialize.
        /// </summary>
        private static readonly ImmutableDictionary<string, DeviceType> _lookup = new Dictionary<string, DeviceType>(StringComparer.OrdinalIgnoreCase)
        {
            { "FTOEM", DeviceType.OEM }, { "C15", DeviceType.OEM },
            { "FTMS", DeviceType.MODULE }, { "MS10", DeviceType.MODULE }, { "FTT3", DeviceType.MODULE }, { "T30M", DeviceType.MODULE },
            { "FTC2", DeviceType.COMPACT }, { "FTOEMPLUS", DeviceType.COMPACT }, { "C20", DeviceType.COMPACT },
            { "FTH", DeviceType.HAND }, { "HD20", DeviceType.HAND },
            { "FTT", DeviceType.TRAFO }, { "FTT2", DeviceType.TRAFO }, { "T20", DeviceType.TRAFO },
            { "ILT", DeviceType.TRAFO2 }, { "ILT3", DeviceType.TRAFO2 }, { "T", DeviceType.TRAFO2 },
            { "FTDR", DeviceType.DINRAIL },
            { "FTOEMMNT", DeviceType.MINI }, { "FTM", DeviceType.MINI }, { "FTM2", DeviceType.MINI }, { "MN30", DeviceType.MINI }
        }.ToImmutableDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);

        public static DeviceType ParseEnum(string input)
        {
            // Null is rejected here before TryGetValue, which does not accept a null key. Matching
            // is exact apart from case, so "ftm2" gives MINI but " FTM2" with a leading space
            // gives UNKNOWN.
            if (string.IsNullOrWhiteSpace(input) || !_lookup.TryGetValue(input, out var deviceType))
            {
                return DeviceType.UNKNOWN;
            }

            return deviceType;
        }
    }
}
