/*
 * Builds a channel-qualified write command from an int channel and a BitArray. The array is packed
 * into one byte, and the channel and byte go to AsciiCommandToString.SetHexString. A wrong count
 * or type, or an array that is null, empty or longer than 8 bits, logs a warning and returns false
 * with command null.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Logging;
using System.Collections;

namespace Belsator.Device.Models.Ascii
{
    public class HexBitArrayWithChannelHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(System.Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 2)
            {
                Logger.WriteWarning("HexBitArrayWithChannelHandler: TryBuildCommand requires 2 parameters.");
                return false;
            }

            // The pattern match also rejects a null BitArray. A boxed channel of any type other
            // than int, such as a byte or a short, fails the check as well.
            if (parameters[0] is not int channel || parameters[1] is not BitArray values)
            {
                Logger.WriteWarning("HexBitArrayWithChannelHandler: TryBuildCommand parameter types must be (int, BitArray).");
                return false;
            }

            if (TryGetByteValue(values, out byte result))
            {
                command = AsciiCommandToString.SetHexString(cmd, addr, channel, (short)result);
                return true;
            }

            command = null;
            return false;
        }

        private bool TryGetByteValue(System.Collections.BitArray bitArray, out byte value)
        {
            value = 0;

            if (bitArray == null)
            {
                Logger.WriteWarning("TryGetByteValue: bitArray is null.");
                return false;
            }
            if (bitArray.Length == 0)
            {
                Logger.WriteWarning("TryGetByteValue: bitArray is empty.");
                return false;
            }
            if (bitArray.Length > 8)
            {
                Logger.WriteWarning($"TryGetByteValue: bitArray.Length = {bitArray.Length} exceeds 8 bits.");
                return false;
            }

            byte result = 0;
            // Bit i maps to 2^i, so the 3-bit array [true, true, false] gives 3 and an array with
            // all 8 bits set gives 255.
            for (int i = 0; i < bitArray.Length; i++)
            {
                if (bitArray[i])
                {
                    result |= (byte)(1 << i);
                }
            }

            value = result;
            return true;
        }
    }
}
