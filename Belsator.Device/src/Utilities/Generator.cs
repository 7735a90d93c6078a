/*
 * Hands out one shared SerialPort per port name, configured for the kind of device expected there.
 * The first request for a name fixes the settings. Later requests for that name get the cached
 * port back unchanged, whatever method or settings they use. Dispose only drops the cache entry,
 * so the next request builds a fresh port.
 */
using Belsator.Interfaces;
using System.Collections.Concurrent;
using System.IO.Ports;

namespace Belsator.Device.Utilities
{
    public static class Generator
    {
        #region Fields

        private static readonly ConcurrentDictionary<string, SerialPort> serialPorts;

        static Generator()
        {
            serialPorts = new ConcurrentDictionary<string, SerialPort>();
        }

        #endregion Fields
        #region Methods

        public static SerialPort AtcComPort(string portName)
        {
            // A new SerialPort object is built on every call, even when one is already cached;
            // only the first one for a name is kept.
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
            serialPorts.TryRemove(portName, out SerialPort _);
        }

        /// <summary>
        /// The read timeout comes from the supplied settings, and line reads end at a carriage
        /// return.
        /// </summary>
        public static SerialPort BelsatorComPort(string portName, IComSettings settings)
        {
            return serialPorts.GetOrAdd(portName, new SerialPort(portName)
            {
                ReadTimeout = settings.TimeOut,
                NewLine = "\r",
                BaudRate = 57600,
                Parity = Parity.None,
                DataBits = 8,
                StopBits = StopBits.One
            });
        }

        public static SerialPort BelsatorModbusPort(string portName, Enums.ModbusType modbusType)
        {
            // RTU runs at 19200 baud with even parity, and any other Modbus type gets 115200 baud
            // without parity. Both use a 250 ms read timeout.
            if (modbusType == Enums.ModbusType.Rtu)
            {
                return serialPorts.GetOrAdd(portName, new SerialPort(portName)
                {
                    ReadTimeout = 250,
                    NewLine = "\r",
                    BaudRate = 19200,
                    Parity = Parity.Even,
                    DataBits = 8,
                    StopBits = StopBits.One
                });
            }
            else
            {
                return serialPorts.GetOrAdd(portName, new SerialPort(portName)
                {
                    ReadTimeout = 250,
                    NewLine = "\r",
                    BaudRate = 115200,
                    Parity = Parity.None,
                    DataBits = 8,
                    StopBits = StopBits.One
                });
            }
        }

        public static SerialPort BelsatorModbusPort(string portName)
        {
            // Short 250 ms read timeout at 19200 baud, even parity.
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

        /// <summary>
        /// Uses XON/XOFF software flow control and a three-second read timeout.
        /// </summary>
        public static SerialPort JofraDtiComPort(string portName)
        {
            return serialPorts.GetOrAdd(portName, new SerialPort(portName)
            {
                BaudRate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.XOnXOff,
                NewLine = "\r",
                ReadTimeout = 3000
            });
        }

        #endregion Methods
    }
}
