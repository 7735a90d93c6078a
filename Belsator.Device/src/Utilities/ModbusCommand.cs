/*
 * Builds complete Modbus RTU request frames. Each method fills in the slave address, function
 * code, start address and payload in big-endian order. It then asks Crc.GetCRC for the checksum of
 * everything except the last two bytes and stores it, low byte first, in those two slots. The
 * start address is always dataAddr plus offset, and only its low 16 bits are sent. The returned
 * arrays are ready to write to a port, and Crc.CheckCRC or Crc.CompareCRC can verify the reply.
 */
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Device.Utilities
{
    public static class ModbusCommand
    {
        /// <summary>
        /// Function 0x04 reads input registers. The quantity goes out as a zero high byte plus the
        /// low byte of length, so length must stay within 0 to 255 to be sent as given.
        /// </summary>
        public static byte[] ReadAnalogInputRegistersCommand(byte slaveAddr, int dataAddr, int offset, int length)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x04;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = (byte)length;

            // The buffer already has room for the CRC, and GetCRC leaves that room out of its
            // calculation.
            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x03 reads holding registers, with the same frame layout as
        /// ReadAnalogInputRegistersCommand.
        /// </summary>
        public static byte[] ReadAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, int length)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x03;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = (byte)length;

            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x2B with MEI type 0x0E reads device identification. The last two of the seven
        /// bytes are CRC placeholders, filled after the checksum is taken over the first five.
        /// </summary>
        public static byte[] ReadDeviceIdentificationCommand(byte slaveAddr, byte readDeviceCode, byte objectID)
        {
            byte[] message = new byte[] { slaveAddr, 0x2B, 0x0E, readDeviceCode, objectID, 0, 0 };

            byte[] crc = Crc.GetCRC(message);

            message[5] = crc[0];
            message[6] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x02 reads discrete inputs, using the same eight-byte layout as the register
        /// reads.
        /// </summary>
        public static byte[] ReadDiscreteInputCoilsCommand(byte slaveAddr, int dataAddr, int offset, int length)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x02;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = (byte)length;

            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x01 reads coils, using the same layout.
        /// </summary>
        public static byte[] ReadDiscreteOutputCoilsCommand(byte slaveAddr, int dataAddr, int offset, int length)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x01;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = (byte)length;

            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x10 writes consecutive registers from the list. The 41-byte buffer fits at
        /// most 16 values: 7 header bytes, 2 bytes per value and 2 for the CRC. A 17th value runs
        /// past the array and throws IndexOutOfRangeException.
        /// </summary>
        public static byte[] WriteMultipleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, List<short> entries)
        {
            byte[] message = new byte[41];

            byte k = 7;

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x10;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = (byte)(entries.Count >> 8);
            message[5] = (byte)entries.Count;
            // The byte count is two per register, and k starts at 7, right after this header byte.
            message[6] = (byte)(entries.Count * 2);

            foreach (short b in entries)
            {
                message[k++] = (byte)(b >> 8);
                message[k++] = (byte)b;
            }

            // The buffer is trimmed to the k frame bytes plus two for the CRC, so GetCRC covers
            // exactly the frame. With 16 values k reaches 39, so the CRC fills bytes 39 and 40.
            Array.Resize(ref message, k + 2);
            byte[] crc = Crc.GetCRC(message);

            message[k++] = crc[0];
            message[k] = crc[1];

            return message;
        }

        /// <summary>
        /// Builds the same frame as the short overload, for unsigned values, writing each value
        /// high byte first.
        /// </summary>
        public static byte[] WriteMultipleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, List<ushort> entries)
        {
            byte[] message = new byte[41];

            byte k = 7;

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x10;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = (byte)(entries.Count >> 8);
            message[5] = (byte)entries.Count;
            message[6] = (byte)(entries.Count * 2);

            foreach (ushort b in entries)
            {
                message[k++] = (byte)(b >> 8);
                message[k++] = (byte)b;
            }

            Array.Resize(ref message, k + 2);
            byte[] crc = Crc.GetCRC(message);

            message[k++] = crc[0];
            message[k] = crc[1];

            return message;
        }

        /// <summary>
        /// Writes the clock as 8 registers (16 bytes), each field high byte first. The order is:
        /// year minus 2000, month, day of week with Sunday as 0, day, hour, minute, second, then a
        /// fixed register of 1.
        /// </summary>
        public static byte[] WriteMultipleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, DateTime timestamp)
        {
            byte[] message = new byte[25];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x10;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = 8;
            message[6] = 16;
            message[7] = 0;
            // Only years 2000 to 2255 fit in this byte; any other year wraps.
            message[8] = (byte)(timestamp.Year - 2000);
            message[9] = (byte)(timestamp.Month >> 8);
            message[10] = (byte)timestamp.Month;
            message[11] = 0;
            message[12] = (byte)timestamp.DayOfWeek;
            message[13] = (byte)(timestamp.Day >> 8);
            message[14] = (byte)timestamp.Day;
            message[15] = (byte)(timestamp.Hour >> 8);
            message[16] = (byte)timestamp.Hour;
            message[17] = (byte)(timestamp.Minute >> 8);
            message[18] = (byte)timestamp.Minute;
            message[19] = (byte)(timestamp.Second >> 8);
            message[20] = (byte)timestamp.Second;
            message[21] = 0;
            message[22] = 1;

            byte[] crc = Crc.GetCRC(message);

            message[23] = crc[0];
            message[24] = crc[1];

            return message;
        }

        /// <summary>
        /// Writes a 64-bit value across 4 registers, most significant byte first, so
        /// 0x0102030405060708 goes out as bytes 01 through 08.
        /// </summary>
        public static byte[] WriteMultipleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, ulong value)
        {
            byte[] message = new byte[17];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x10;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = 4;
            message[6] = 8;
            message[7] = (byte)(value >> 56);
            message[8] = (byte)(value >> 48);
            message[9] = (byte)(value >> 40);
            message[10] = (byte)(value >> 32);
            message[11] = (byte)(value >> 24);
            message[12] = (byte)(value >> 16);
            message[13] = (byte)(value >> 8);
            message[14] = (byte)value;

            byte[] crc = Crc.GetCRC(message);

            message[15] = crc[0];
            message[16] = crc[1];

            return message;
        }

        /// <summary>
        /// Writes a 32-bit value across 2 registers, most significant byte first.
        /// </summary>
        public static byte[] WriteMultipleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, uint value)
        {
            byte[] message = new byte[13];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x10;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = 0;
            message[5] = 2;
            message[6] = 4;
            message[7] = (byte)(value >> 24);
            message[8] = (byte)(value >> 16);
            message[9] = (byte)(value >> 8);
            message[10] = (byte)value;

            byte[] crc = Crc.GetCRC(message);

            message[11] = crc[0];
            message[12] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x0F writes 16 coils packed into two bytes. The first byte holds Logic in bits
        /// 0 to 5, IsAnd in bit 6 and Inverted in bit 7. The second byte is the first byte of the
        /// converted channel bits.
        /// </summary>
        public static byte[] WriteMultipleDiscreteOutputCoilsCommand(byte slaveAddr, int dataAddr, int offset, IRelayLogic entry)
        {
            byte[] message = new byte[11];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x0f;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)((address & 0xff));
            message[4] = 0;
            message[5] = 16;
            message[6] = 2;

            byte firstByte = 0;
            // Example: Logic 3 with IsAnd true and Inverted false gives 0b0100_0011, which is
            // 0x43. Logic values above 63 lose their high bits to the mask.
            firstByte |= (byte)(((int)entry.Logic) & 0b111111);
            firstByte |= (byte)((entry.IsAnd) ? 0b_0100_0000 : 0);
            firstByte |= (byte)((entry.Inverted) ? 0b_1000_0000 : 0);

            message[7] = firstByte;
            message[8] = entry.Channel.ConvertToByteArray()[0];

            var crc = Crc.GetCRC(message);

            message[9] = crc[0];
            message[10] = crc[1];

            return message;
        }

        /// <summary>
        /// The coil count comes from the BitArray length, but the byte count is fixed at 1. So only
        /// the first byte returned by ConvertToByteArray is sent, covering up to 8 coils.
        /// </summary>
        public static byte[] WriteMultipleDiscreteOutputCoilsCommand(byte slaveAddr, int dataAddr, int offset, BitArray entry)
        {
            byte[] message = new byte[10];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x0f;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)(address);
            message[4] = 0;
            message[5] = (byte)entry.Length;
            message[6] = 1;
            message[7] = entry.ConvertToByteArray()[0];

            var crc = Crc.GetCRC(message);

            message[8] = crc[0];
            message[9] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x06 writes one register. Only the low 16 bits of entry are sent, high byte
        /// first.
        /// </summary>
        public static byte[] WriteSingleAnalogOutputRegistersCommand(byte slaveAddr, int dataAddr, int offset, int entry)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x06;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;
            message[4] = (byte)(entry >> 8);
            message[5] = (byte)entry;

            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }

        /// <summary>
        /// Function 0x05 writes one coil. Modbus expects 0xFF00 for on and 0x0000 for off, which
        /// bytes 4 and 5 form here.
        /// </summary>
        public static byte[] WriteSingleDiscreteOutputCoilCommand(byte slaveAddr, int dataAddr, int offset, bool entry)
        {
            byte[] message = new byte[8];

            int address = dataAddr + offset;

            message[0] = slaveAddr;
            message[1] = 0x05;
            message[2] = (byte)(address >> 8);
            message[3] = (byte)address;

            if (entry)
            {
                message[4] = 0xff;
            }
            else
            {
                message[4] = 0x00;
            }

            message[5] = 0;

            byte[] crc = Crc.GetCRC(message);

            message[6] = crc[0];
            message[7] = crc[1];

            return message;
        }
    }
}
