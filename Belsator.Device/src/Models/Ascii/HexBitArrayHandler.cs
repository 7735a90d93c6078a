/*
 * Builds a write command whose only argument is a BitArray, packed into one byte and sent through
 * AsciiCommandToString.SetHexString with the bus address. A missing or non-BitArray parameter, or
 * an array that is empty or longer than 8 bits, logs a warning and leaves command null.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Logging;
using System.Collections;

namespace Belsator.Device.Models.Ascii
{
    public class HexBitArrayHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(System.Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 1 || (parameters[0] as BitArray) == null)
            {
                Logger.WriteWarning("HexBitArrayHandler: TryBuildCommand requires 1 BitArray parameter.");
                return false;
            }

            BitArray values = parameters[0] as BitArray;
            if (values == null)
            {
                Logger.WriteWarning("HexBitArrayHandler: TryBuildCommand BitArray cast failed.");
                return false;
            }

            if (TryGetByteValue(values, out byte result))
            {
                // The byte is widened to int here, whereas the channel handlers pass their values
                // as short.
                command = AsciiCommandToString.SetHexString(cmd, addr, (int)result);
                return true;
            }

            command = null;
            return false;
        }

        private bool TryGetByteValue(BitArray bitArray, out byte value)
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
            // Index 0 is the least significant bit: [false, true, true, false] gives 2 + 4 = 6,
            // and an array shorter than 8 leaves the upper bits at 0.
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
