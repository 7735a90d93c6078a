/*
 * Builds the command string for writing a per-channel setting from a channel number and one value,
 * choosing the formatter by the value's runtime type. byte, bool and ushort values go through
 * SetString, while short and Limits<short> go through SetHexString. Any other type, a wrong
 * argument count or a null value returns false with command left null.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;

namespace Belsator.Device.Models.Ascii
{
    public class TypeMatchingWithChannelWriteHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            // Prüfe, ob exakt 2 Parameter übergeben wurden
            if (parameters.Length != 2)
            {
                Logger.WriteWarning("TypeMatchingWithChannelWriteHandler: Expected exactly 2 parameters (int, value).");
                return false;
            }

            // Der erste Parameter muss ein int sein
            int channel;
            // The channel must be a boxed int exactly; a byte, short or long channel fails this
            // pattern and the call returns false.
            if (parameters[0] is int ch)
            {
                channel = ch;
            }
            else
            {
                Logger.WriteWarning($"TypeMatchingWithChannelWriteHandler: First parameter must be int channel (was: {parameters[0]?.GetType().Name ?? "null"}).");
                return false;
            }

            var param = parameters[1];
            if (param == null)
            {
                Logger.WriteWarning("TypeMatchingWithChannelWriteHandler: Value parameter is null.");
                return false;
            }

            if (param is byte b)
            {
                command = AsciiCommandToString.SetString(cmd, addr, channel, b);
                return true;
            }
            if (param is bool boolean)
            {
                // Convert.ToByte turns true into 1 and false into 0, so a bool is sent like a
                // byte.
                command = AsciiCommandToString.SetString(cmd, addr, channel, Convert.ToByte(boolean));
                return true;
            }
            if (param is ushort us)
            {
                command = AsciiCommandToString.SetString(cmd, addr, channel, us);
                return true;
            }

            if (param is short shortValue)
            {
                command = AsciiCommandToString.SetHexString(cmd, addr, channel, shortValue);
                return true;
            }

            if (param is Limits<short> limitsValue)
            {
                if (limitsValue != null)
                {
                    // Both bounds go into one command, Min first and Max second.
                    command = AsciiCommandToString.SetHexString(cmd, addr, channel, limitsValue.Min, limitsValue.Max);
                    return true;
                }
            }

            // Near misses such as an int value or a Limits<ushort> also end here, because each
            // pattern matches only its exact type.
            Logger.WriteWarning($"TypeMatchingWithChannelWriteHandler: Unsupported parameter type: {param.GetType().Name}");
            return false;
        }
    }
}
