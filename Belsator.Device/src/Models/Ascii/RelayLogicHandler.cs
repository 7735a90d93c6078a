/*
 * Builds the write command for one relay's logic from an int and a RelayLogic. The flags and logic
 * code are packed into one byte-sized value and the channel selection into a second, and both go
 * to AsciiCommandToString.SetHexString. A wrong count or type, or a channel mask that is null,
 * empty or longer than 8 bits, logs a warning and returns false.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System.Collections;
using System.Text;

namespace Belsator.Device.Models.Ascii
{
    public class RelayLogicHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(System.Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 2)
            {
                Logger.WriteWarning("RelayLogicHandler: TryBuildCommand requires 2 parameters.");
                return false;
            }

            if (parameters[0] is not int channel || parameters[1] is not RelayLogic logic)
            {
                Logger.WriteWarning("RelayLogicHandler: TryBuildCommand parameter types must be (int, RelayLogic).");
                return false;
            }

            // Bit 7 holds Inverted, bit 6 holds IsAnd, and the low six bits hold the Logic code
            // masked with 63. For example, Inverted with no And and Logic 5 gives 128 + 5 = 133,
            // while a Logic of 70 wraps to 6.
            int i = (logic.Inverted ? 128 : 0) + (logic.IsAnd ? 64 : 0)  + ((int)logic.Logic & 63);
            if( TryGetByteValue(logic.Channel, out byte value))
            {
                command = AsciiCommandToString.SetHexString(cmd, addr, channel, (short)i, (short)value);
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
            // Bit i of the array sets bit i of the byte, so [true, false, true] gives 1 + 4 = 5.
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
