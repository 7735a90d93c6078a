/*
 * Computes and checks the Modbus RTU CRC-16 (start value 0xFFFF, reflected polynomial 0xA001) over
 * a frame whose last two bytes hold the checksum. The frame builders in RegisterToString call
 * GetCRC before filling those two bytes. CheckCRC validates a received frame. CompareCRC matches
 * the trailing checksum of a request against that of a response.
 */
using System.Collections.Generic;

namespace Belsator.Device.Utilities
{
  public static class Crc
  {
    public static byte[] GetCRC(byte[] message)
    {
      var CRCFull = new byte[2];
      ushort CRCFull1 = 0xFFFF;
      int i, j;
      // The last two bytes are the checksum slot and are skipped; with two or fewer bytes the loop
      // never runs and the result stays FF FF.
      for (i = 0; i < message.Length - 2; i++)
      {
        CRCFull1 = (ushort)(CRCFull1 ^ message[i]);
        for (j = 0; j < 8; j++)
        {
          var CRCLSB = (ushort)(CRCFull1 & 0x1);
          CRCFull1 = (ushort)((CRCFull1 >> 1) & 0x7FFF);
          if (CRCLSB == 1) CRCFull1 = (ushort)(CRCFull1 ^ 0xA001);
        }
      }
      // Index 0 gets the low byte and index 1 the high byte, the order Modbus sends them in.
      CRCFull[1] = (byte)((CRCFull1 >> 8) & 0xFF);
      CRCFull[0] = (byte)(CRCFull1 & 0xFF);
      return CRCFull;
    }

    public static bool CheckCRC(List<byte> message)
    {
      var CRCFull = new byte[2];
      ushort CRCFull1 = 0xFFFF;
      int i, j;
      for (i = 0; i < message.Count - 2; i++)
      {
        CRCFull1 = (ushort)(CRCFull1 ^ message[i]);
        for (j = 0; j < 8; j++)
        {
          var CRCLSB = (ushort)(CRCFull1 & 0x1);
          CRCFull1 = (ushort)((CRCFull1 >> 1) & 0x7FFF);
          if (CRCLSB == 1) CRCFull1 = (ushort)(CRCFull1 ^ 0xA001);
        }
      }
      CRCFull[1] = (byte)((CRCFull1 >> 8) & 0xFF);
      CRCFull[0] = (byte)(CRCFull1 & 0xFF);
      // Needs at least two bytes; the received low byte must match index 0 and the high byte index
      // 1.
      return message[message.Count - 2] == CRCFull[0] && message[message.Count - 1] == CRCFull[1];
    }

    public static bool CompareCRC(byte[] message, List<byte> response)
    {
      // True only when the two trailing checksum bytes of both frames are equal; no other bytes
      // are compared.
      return message[message.Length - 2] == response[response.Count - 2] &&
             message[message.Length - 1] == response[response.Count - 1];
    }
  }
}
