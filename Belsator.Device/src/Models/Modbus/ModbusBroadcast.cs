/*
 * Builds a Modbus write-single-register frame sent to bus address 0, so every device on the line
 * receives it. It then opens the named serial port, logs the frame as hex, writes it once and
 * closes the port. No reply is read.
 */
using System;
using System.IO.Ports;
using Belsator.Device.Utilities;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;

namespace Belsator.Device.Models.Modbus
{
    public static class ModbusBroadcast
    {
        public static void SendBroadcast(string portName, BroadcastRegister value, ushort parameter)
        {
            var port = Generator.BelsatorModbusPort(portName);
            var teleLogger = Logger.GetTeleLogger(Enums.TeleType.Com, portName);

            var cmd = SetSingleBroadcast(value, parameter);

            port.Open();
            try
            {
                teleLogger.LogSend(BitConverter.ToString(cmd));
                port.Write(cmd,0,cmd.Length);
            }
            finally
            {
                port.Close();
            }
        }

        public static byte[] SetSingleBroadcast(this BroadcastRegister value, ushort parameter)
        {
            // The register and the parameter go high byte first into bytes 2 to 5. Bytes 6 and 7
            // start at zero and are then overwritten with the two bytes from Crc.GetCRC. Example:
            // register 0x0102 with parameter 500 gives 01 02 01 F4.
            byte[] result =
            {
                0,
                (byte) SerialFunc.WriteSingle,
                (byte) ((int) value >> 8),
                (byte) value,
                (byte) (parameter >> 8),
                (byte) (parameter),
                0,
                0
            };
            var crc = Crc.GetCRC(result);
            result[6] = crc[0];
            result[7] = crc[1];
            return result;
        }

    }
}
