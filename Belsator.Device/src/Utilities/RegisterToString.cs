/*
 * Extension methods that build complete Modbus RTU request frames from register enum values. Each
 * frame holds the slave address, a function code, a big-endian start address (enum value plus
 * offset), the request fields and the CRC-16. Each method allocates the whole frame with its last
 * two bytes zero. It passes the frame to Crc.GetCRC, which skips those two bytes, and stores the
 * result there low byte first.
 */
using Belsator.Enums;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Device.Utilities
{
  public static class RegisterToString
  {
    public static byte[] GetCoil(this DiscreteOutputCoil value, byte addr, int offset, int length)
    {
      var CRCFull = new byte[8];
      // Example: enum value 0x0010 with offset 5 gives start 0x0015, written as 00 15; the sum is
      // cast to ushort, so it wraps past 0xFFFF.
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      // Function 0x01 reads coils.
      CRCFull[1] = 0x01;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      // Quantity is one byte with a zero high byte, so a length above 255 keeps only its low byte;
      // 300 (0x12C) becomes 0x2C.
      CRCFull[4] = 0x00;
      CRCFull[5] = (byte)length;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] GetCoil(this DiscreteInputCoil value, byte addr, int offset, int length)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      // Function 0x02 reads discrete inputs; the layout matches the coil read.
      CRCFull[1] = 0x02;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = 0x00;
      CRCFull[5] = (byte)length;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] GetRegister(this AnalogOutputRegister value, byte addr, int offset, int length)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      // Function 0x03 reads holding registers.
      CRCFull[1] = 0x03;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = 0x00;
      CRCFull[5] = (byte)length;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] GetRegister(this AnalogInputRegister value, byte addr, int offset, int length)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      // Function 0x04 reads input registers.
      CRCFull[1] = 0x04;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = 0x00;
      CRCFull[5] = (byte)length;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] GetString(this DeviceIdentification value, byte addr)
    {
      // Function 0x2B with MEI type 0x0E reads device identification, with value as the read code
      // and object id 0; GetCRC covers the first 5 of the 7 bytes.
      byte[] CRCFull = new byte[] { addr, 0x2B, 0x0E, (byte)value, 0x00, 0x00, 0x00 };
      byte[] temp = Crc.GetCRC(CRCFull);
      CRCFull[5] = temp[0];
      CRCFull[6] = temp[1];
      return CRCFull;
    }

    public static byte[] GetString(this ObjectIdentification value, byte addr)
    {
      // Read code 0x04 requests a single object, whose id is value.
      byte[] CRCFull = new byte[] { addr, 0x2B, 0x0E, 0x04, (byte)value, 0x00, 0x00 };
      byte[] temp = Crc.GetCRC(CRCFull);
      CRCFull[5] = temp[0];
      CRCFull[6] = temp[1];
      return CRCFull;
    }

    public static byte[] SetMultiCoil(this DiscreteOutputCoil value, byte addr, int offset, BitArray entry)
    {
      var CRCFull = new byte[10];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x0F;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = 0x00;
      // Quantity is the bit count of entry, but the byte count is fixed at one and only the first
      // byte from ConvertToByteArray is sent, so the data holds at most 8 coils.
      CRCFull[5] = (byte)entry.Length;
      CRCFull[6] = 0x01;
      CRCFull[7] = entry.ConvertToByteArray()[0];
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[8] = temp[0];
      CRCFull[9] = temp[1];
      return CRCFull;
    }

    public static byte[] SetMultiRegister(this AnalogOutputRegister value, byte addr, int offset, List<short> entries)
    {
      // Size is 7 header bytes, 2 per entry and 2 CRC bytes; two entries 0x0102 and -1 give 13
      // bytes with quantity 00 02, byte count 04 and data 01 02 FF FF.
      var CRCFull = new byte[9 + (entries.Count * 2)];
      byte i = 7;
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x10;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = (byte)(entries.Count >> 8);
      CRCFull[5] = (byte)entries.Count;
      CRCFull[6] = (byte)(entries.Count * 2);
      foreach (var item in entries)
      {
        CRCFull[i++] = (byte)(item >> 8);
        CRCFull[i++] = (byte)item;
      }
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[i++] = temp[0];
      CRCFull[i] = temp[1];
      return CRCFull;
    }

    public static byte[] SetMultiRegister(this AnalogOutputRegister value, byte addr, int offset, List<uint> entries)
    {
      // Same layout as the short overload; each uint keeps only its low 16 bits, so 0x12345678 is
      // sent as 56 78.
      var CRCFull = new byte[9 + (entries.Count * 2)];
      byte i = 7;
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x10;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = (byte)(entries.Count >> 8);
      CRCFull[5] = (byte)entries.Count;
      CRCFull[6] = (byte)(entries.Count * 2);
      foreach (var item in entries)
      {
        CRCFull[i++] = (byte)(item >> 8);
        CRCFull[i++] = (byte)item;
      }
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[i++] = temp[0];
      CRCFull[i] = temp[1];
      return CRCFull;
    }

    public static byte[] SetMultiRegister(this AnalogOutputRegister value, byte addr, int offset, DateTime timestamp)
    {
      // Writes 8 registers, 16 data bytes in all, in this order: year minus 2000, month, day of
      // week, day, hour, minute, second and a final 1; 7 + 16 + 2 gives 25 bytes.
      var CRCFull = new byte[25];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x10;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = 0x00;
      CRCFull[5] = 0x08;
      CRCFull[6] = 0x10;
      CRCFull[7] = 0x00;
      // Only years 2000 to 2255 fit in this single byte.
      CRCFull[8] = (byte)(timestamp.Year - 2000);
      CRCFull[9] = (byte)(timestamp.Month >> 8);
      CRCFull[10] = (byte)timestamp.Month;
      CRCFull[11] = 0x00;
      // DayOfWeek counts from Sunday as 0.
      CRCFull[12] = (byte)timestamp.DayOfWeek;
      CRCFull[13] = (byte)(timestamp.Day >> 8);
      CRCFull[14] = (byte)timestamp.Day;
      CRCFull[15] = (byte)(timestamp.Hour >> 8);
      CRCFull[16] = (byte)timestamp.Hour;
      CRCFull[17] = (byte)(timestamp.Minute >> 8);
      CRCFull[18] = (byte)timestamp.Minute;
      CRCFull[19] = (byte)(timestamp.Second >> 8);
      CRCFull[20] = (byte)timestamp.Second;
      CRCFull[21] = 0x00;
      CRCFull[22] = 0x01;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[23] = temp[0];
      CRCFull[24] = temp[1];
      return CRCFull;
    }

    public static byte[] SetSingleBroadcast(this BroadcastRegister value, ushort parameter)
    {
      // Address 0 is the Modbus broadcast address, which slaves act on without replying; function
      // 0x06 writes parameter big-endian to the register that value names.
      byte[] CRCFull = new byte[] { 0x00, 0x06, (byte)((ushort)value >> 8), (byte)value, (byte)(parameter >> 8), (byte)parameter, 0x00, 0x00 };
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] SetSingleCoil(this DiscreteOutputCoil value, byte addr, int offset, bool entry)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x05;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      // Function 0x05 encodes on as FF 00 and off as 00 00.
      if (entry)
        CRCFull[4] = 0xFF;
      else
        CRCFull[4] = 0x00;
      CRCFull[5] = 0x00;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] SetSingleRegister(this AnalogInputRegister value, byte addr, int offset, int entry)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      CRCFull[1] = 0x04;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = (byte)(entry >> 8);
      CRCFull[5] = (byte)entry;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }

    public static byte[] SetSingleRegister(this AnalogOutputRegister value, byte addr, int offset, int entry)
    {
      var CRCFull = new byte[8];
      ushort start = (ushort)((ushort)value + offset);
      CRCFull[0] = addr;
      // Function 0x06 writes one holding register; entry keeps only its low 16 bits, so 70000
      // (0x11170) is sent as 11 70.
      CRCFull[1] = 0x06;
      CRCFull[2] = (byte)(start >> 8);
      CRCFull[3] = (byte)start;
      CRCFull[4] = (byte)(entry >> 8);
      CRCFull[5] = (byte)entry;
      var temp = Crc.GetCRC(CRCFull);
      CRCFull[6] = temp[0];
      CRCFull[7] = temp[1];
      return CRCFull;
    }
  }
}
