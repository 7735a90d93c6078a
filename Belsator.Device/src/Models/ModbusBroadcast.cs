using System;
using System.IO.Ports;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;

namespace Belsator.Device.Models;

/// <summary>
/// Static helper class for sending modbus broadcast messages
/// </summary>
public static class ModbusBroadcast
{
    /// <summary>
    /// Opens the modbus port and sends out a broadcast with the given parameters
    /// </summary>
    /// <param name="portName">name of port</param>
    /// <param name="value">register to write</param>
    /// <param name="parameter">value to write</param>
    public static void SendBroadcast(string portName, BroadcastRegister value, ushort parameter)
    {
        SerialPort port = Generator.BelsatorModbusPort(portName);
        // The device name is not known for a broadcast, so the logger is created with a
        // placeholder.
        ITeleLogger logger = Logger.GetTeleLogger(TeleType.BelsaTor, portName, "uninitialized");
        // The frame is built before the port is opened, so a failure here leaves the port
        // untouched.
        byte[] rawBroadcastMsg = RegisterToString.SetSingleBroadcast(value, parameter);
        port.Open();
        try
        {
            // The frame is logged as hex before writing, so it is recorded even if the write throws.
            logger.LogSend(BitConverter.ToString(rawBroadcastMsg));
            port.Write(rawBroadcastMsg, 0, rawBroadcastMsg.Length);
        }
        finally
        {
            port.Close();
        }
    }
}
