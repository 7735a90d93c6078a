/*
 * Creates and caches one configured SerialPort per port name in a process-wide concurrent
 * dictionary, so every request for the same name returns the same instance. Each factory method
 * sets up the line differently. GetOrAdd returns whatever port is already cached under a name, so
 * the first method called for a name decides that port's settings. Dispose drops the port from the
 * cache and disposes it, and the next request for that name builds a fresh port.
 */
using Belsator.Interfaces;
using System.Collections.Concurrent;
using System.IO.Ports;

namespace Belsator.Device.Utilities
{
  public static class Generator
  {
    private static readonly ConcurrentDictionary<string, SerialPort> serialPorts;
    static Generator()
    {
      serialPorts = new ConcurrentDictionary<string, SerialPort>();
    }

    public static SerialPort AtcComPort(string portName)
    {
      return serialPorts.GetOrAdd(portName, new SerialPort(portName)
      {
        BaudRate = 9600,
        ReadTimeout = 2000,
        WriteTimeout = 500,
        Parity = Parity.None,
        StopBits = StopBits.One,
        Handshake = Handshake.None,
        DataBits = 8
      });
    }

    public static void Dispose(string portName)
    {
      // A name that is not cached is ignored; callers that still hold the removed instance keep a
      // disposed port.
      if (serialPorts.TryRemove(portName, out SerialPort sp)) sp.Dispose();
    }

    public static SerialPort BelsatorComPort(string portName, IComSettings settings)
    {
      // settings.TimeOut only takes effect when this call is the one that creates the cached port.
      return serialPorts.GetOrAdd(portName, new SerialPort(portName)
      {
        ReadTimeout = settings.TimeOut,
        NewLine = ((char)13).ToString(),
        BaudRate = 57600,
        Parity = Parity.None,
        DataBits = 8,
        StopBits = StopBits.One,
      });
    }

    public static SerialPort BelsatorModbusPort(string portName)
    {
      return serialPorts.GetOrAdd(portName, new SerialPort(portName)
      {
        ReadTimeout = 250,
        NewLine = ((char)13).ToString(),
        BaudRate = 19200,
        Parity = Parity.Even,
        DataBits = 8,
        StopBits = StopBits.One,
      });
    }

    public static SerialPort JofraDtiComPort(string portName)
    {
      // Lines end with a carriage return (char 13) for ReadLine and WriteLine, and flow control is
      // XOn/XOff.
      return serialPorts.GetOrAdd(portName, new SerialPort(portName)
      {
        BaudRate = 9600,
        DataBits = 8,
        Parity = Parity.None,
        StopBits = StopBits.One,
        Handshake = Handshake.XOnXOff,
        NewLine = ((char)13).ToString(),
        ReadTimeout = 3000,
      });
    }
  }
}
