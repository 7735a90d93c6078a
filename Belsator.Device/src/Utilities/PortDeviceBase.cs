/*
 * Identifies one use of a serial port by its name plus a PortUsingType, given directly or derived
 * from the protocol. Two instances are equal and hash alike when both name and type match, so they
 * can act as set or dictionary keys; derived classes inherit this identity. The derived classes
 * subscribe OnPortUpdated to device port events, and it re-raises them as PortUpdated.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Belsator.Device.Utilities
{
  public class PortDeviceBase
  {
    public PortDeviceBase(string portName)
    {
      this.Type = PortUsingType.Default;

      this.SerialPort = portName;
    }

    public PortDeviceBase(string portName, PortUsingType type)
    {
      this.Type = type;

      this.SerialPort = portName;
    }

    /// <summary>
    /// Only the BelsaTor Modbus protocol is marked as not broadcasting; every other ComType is
    /// treated as broadcast.
    /// </summary>
    public PortDeviceBase(string portName, ComType comType)
    {
      if (comType == ComType.BelsaTorModbus)
      {
        this.Type = PortUsingType.NoBroadcast;
      }
      else
      {
        this.Type = PortUsingType.Broadcast;
      }

      this.SerialPort = portName;
    }

    public event EventHandler<ISerialPortState> PortUpdated;

    public string SerialPort
    {
      get;
    }

    public PortUsingType Type
    {
      get;
    }

    public void OnPortUpdated(object sender, ISerialPortState e)
    {
      // Subscribers receive the boxed PortUsingType as sender, not this object.
      PortUpdated?.Invoke(this.Type, e);
    }

    public override bool Equals(object obj)
    {
      return obj is PortDeviceBase pdb && this.SerialPort == pdb.SerialPort && this.Type == pdb.Type;
    }

    public override int GetHashCode()
    {
      int hashCode = -773715289;

      hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.SerialPort);

      hashCode = (hashCode * -1521134295) + this.Type.GetHashCode();

      return hashCode;
    }
  }
}
