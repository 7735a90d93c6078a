/*
 * Computes and checks the Modbus CRC-16. The value starts at 0xFFFF; each byte is XORed in and
 * then shifted right eight times, with an XOR by 0xA001 whenever a 1 bit falls out. The result is
 * stored low byte first, the order in which Modbus frames carry it.
 */
using System.Collections.Generic;

namespace Belsator.Device.Utilities
{
    public static class Crc
    {
        #region Methods

        /// <summary>
        /// The last two bytes of message are never included, because callers pass frames whose CRC
        /// slots are still empty.
        /// </summary>
        public static byte[] GetCRC(byte[] message)
        {
            byte[] CRCFull = new byte[2];

            ushort CRCFull1 = 0xFFFF;

            for (int i = 0; i < (message.Length - 2); i++)
            {
                CRCFull1 ^= message[i];

                for (int j = 0; j < 8; j++)
                {
                    ushort CRCLSB = (ushort)(CRCFull1 & 0x0001);
                    CRCFull1 = (ushort)((CRCFull1 >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                    {
                        CRCFull1 ^= 0xA001;
                    }
                }
            }

            CRCFull[1] = (byte)((CRCFull1 >> 8) & 0xFF);
            CRCFull[0] = (byte)(CRCFull1 & 0xFF);

            return CRCFull;
        }

        /// <summary>
        /// Recomputes the CRC over all but the last two bytes of a received frame and compares it
        /// with those two bytes. Frames of two bytes or fewer are rejected.
        /// </summary>
        public static bool CheckCRC(List<byte> message)
        {
            byte[] CRCFull = new byte[2];

            ushort CRCFull1 = 0xFFFF;

            if (message.Count <= 2)
            {
                return false;
            }

            for (int i = 0; i < (message.Count - 2); i++)
            {
                CRCFull1 ^= message[i];

                for (int j = 0; j < 8; j++)
                {
                    ushort CRCLSB = (ushort)(CRCFull1 & 0x0001);
                    CRCFull1 = (ushort)((CRCFull1 >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                    {
                        CRCFull1 ^= 0xA001;
                    }
                }
            }

            CRCFull[1] = (byte)((CRCFull1 >> 8) & 0xFF);
            CRCFull[0] = (byte)(CRCFull1 & 0xFF);

            return (message[message.Count - 2] == CRCFull[0]) && (message[message.Count - 1] == CRCFull[1]);
        }

        /// <summary>
        /// Returns true when request and response end with the same two CRC bytes, as with a reply
        /// that echoes the request. Both need at least two bytes, or indexing throws.
        /// </summary>
        public static bool CompareCRC(byte[] message, List<byte> response)
        {
            return (message[message.Length - 2] == response[response.Count - 2]) && (message[message.Length - 1] == response[response.Count - 1]);
        }

        #endregion Methods
    }
}
