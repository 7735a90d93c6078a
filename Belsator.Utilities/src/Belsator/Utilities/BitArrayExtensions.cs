/*
 * Channel masks and flag sets as BitArray: bit 0 is channel 1. Counting, testing, and the byte,
 * hex and bit-string forms used on the wire and in the log.
 */
using System.Collections;
using System.Text;

namespace Belsator.Utilities
{
    public static class BitArrayExtensions
    {
        /// <summary>
        /// Bit 0 goes to the lowest bit of byte 0, as Modbus packs coils: {1,0,0,1} gives 0x09.
        /// </summary>
        public static byte[] ConvertToByteArray(this BitArray bitArray)
        {
            byte[] bytes = new byte[(bitArray.Count + 7) / 8];
            bitArray.CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// The mask as a hex number, highest byte first: channels 1 and 4 give "09", channel 9 of
        /// 16 gives "0100".
        /// </summary>
        public static string ConvertToHexadecimal(this BitArray bitArray)
        {
            byte[] bytes = bitArray.ConvertToByteArray();
            var sb = new StringBuilder();
            for (int i = bytes.Length - 1; i >= 0; i--)
            {
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The channel number (1-based) of the first set bit, 0 when none is set.
        /// </summary>
        public static int FindSingle(this BitArray bitArray)
        {
            for (int i = 0; i < bitArray.Count; i++)
            {
                if (bitArray[i])
                    return i + 1;
            }
            return 0;
        }

        public static int NumTrue(this BitArray bitArray)
        {
            int count = 0;
            foreach (bool bit in bitArray)
            {
                if (bit)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// True when any bit is set.
        /// </summary>
        public static bool OrAll(this BitArray bitArray)
        {
            return bitArray.NumTrue() > 0;
        }

        /// <summary>
        /// One '0' or '1' per bit, bit 0 first: {1,0,0,1} gives "1001".
        /// </summary>
        public static string ToBitString(this BitArray bitArray)
        {
            var sb = new StringBuilder(bitArray.Count);
            foreach (bool bit in bitArray)
            {
                sb.Append(bit ? '1' : '0');
            }
            return sb.ToString();
        }
    }
}
