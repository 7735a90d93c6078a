/*
 * Builds the command string for writing a device-wide setting from exactly one value, choosing a
 * SetString or SetHexString overload by the value's runtime type. Log configurations and
 * date-times are first turned into the device's field layout, while other supported values are
 * passed straight through. Unsupported types, a missing or extra argument, or null return false
 * with command left null.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Utilities;
using System;

namespace Belsator.Device.Models.Ascii
{
    public class TypeMatchingWriteHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;
            if (parameters.Length != 1)
            {
                Logger.WriteWarning("TypeMatchingWriteHandler: Expected exactly one parameter.");
                return false;
            }

            var param = parameters[0];

            if (param is null)
            {
                Logger.WriteWarning("TypeMatchingWriteHandler: Parameter is null.");
                return false;
            }

            // Typabfragen
            if (param is LogConfig logConfigValue)
            {
                // Only the Tro2Timer mode carries an interval, so every other mode sends just its
                // numeric mode value and ignores Interval.
                if (logConfigValue.Modus != DeviceLogMode.Tro2Timer)
                {
                    command = AsciiCommandToString.SetString(cmd, addr, (int)(logConfigValue).Modus);
                }
                else
                {
                    command = AsciiCommandToString.SetHexString(cmd, addr, (int)((logConfigValue).Modus), (int)((logConfigValue).Interval));
                }
                return true;
            }

            if (param is AnalogOutputType aotp)
            {
                command = AsciiCommandToString.SetString(cmd, addr, (int)aotp);
                return true;
            }

            if (param is byte byteValue)
            {
                command = AsciiCommandToString.SetString(cmd, addr, byteValue);
                return true;
            }

            if (param is ushort ushortValue)
            {
                command = AsciiCommandToString.SetString(cmd, addr, ushortValue);
                return true;
            }

            if (param is bool boolValue)
            {
                // true becomes 1 and false becomes 0.
                command = AsciiCommandToString.SetString(cmd, addr, Convert.ToByte(boolValue));
                return true;
            }

            if (param is string stringValue)
            {
                command = AsciiCommandToString.SetString(cmd, addr, stringValue);
                return true;
            }

            if (param is DateTime dateTimeValue)
            {
                // Seven space-separated two-digit fields: year minus 2000, month, weekday, day,
                // hour, minute, second. The weekday is the .NET DayOfWeek number, Sunday 0 to
                // Saturday 6, so a Tuesday at 14:07:09 gives 02 for the weekday and 14 07 09 for
                // the time; fractions of a second are dropped.
                string _time = string.Format("{0:D2} {1:D2} {2:D2} {3:D2} {4:D2} {5:D2} {6:D2}",
                        dateTimeValue.Year - 2000, dateTimeValue.Month, (int)dateTimeValue.DayOfWeek, dateTimeValue.Day, dateTimeValue.Hour, dateTimeValue.Minute, dateTimeValue.Second);

                command = AsciiCommandToString.SetString(cmd, addr, _time);

                return true;
            }

            Logger.WriteWarning($"TypeMatchingWriteHandler: Unsupported parameter type: {param.GetType().Name}");
            return false;
        }
    }
}
