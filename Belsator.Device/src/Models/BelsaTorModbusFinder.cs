/*
 * Answers the same discovery queries as the ASCII finder, but over Modbus, choosing one of three
 * delegate tables inherited from ModbusCom by the kind of register requested. Identification
 * strings come from ModbusDeviceRegister through its BasicDevice entry plus an object identifier.
 * The channel count comes from input registers, and acknowledgement flags come from holding
 * registers read at offset 0. Each lookup builds a positional argument array whose final slot
 * receives the delegate's out value, and an absent table entry gives NAK with a default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsator.Enums;
using Belsator.Interfaces;
using static System.Linq.Enumerable;

namespace Belsator.Device.Models
{
    public class BelsaTorModbusFinder : ModbusCom, IBelsaTorComFinder
    {
        #region Constructors
        public BelsaTorModbusFinder(string portName, IComSettings settings) :
            base(portName, settings)
        { }

        public BelsaTorModbusFinder(string portName, IComSettings settings, byte number) :
            base(portName, settings, number)
        { }

        public BelsaTorModbusFinder(string portName, IComSettings settings, IEnumerable<int> addr) :
            base(portName, settings, addr)
        { }
        #endregion

        /// <summary>
        /// Modbus communications method
        /// </summary>
        public ComType CommunicationType => ComType.MODBUS;

        public bool GetAnalogAck()
        {
            // Reads one register from offset 0 as a short; only the ACK state is returned and the
            // register value is dropped.
            return RspState.ACK == ProcessCommand<short>(AnalogOutputRegister.OutputAnalogAck, 0, 1, out var value);
        }

        public RspState GetChannelNumber(out byte value)
        {
            return ProcessCommand(AnalogInputRegister.DiagChannels, 0, 1, out value);
        }

        public RspState GetFirmwareRelease(out string value)
        {
            return ProcessCommand(DeviceIdentification.BasicDevice, ObjectIdentification.FirmwareRelease, out value);
        }

        public RspState GetHardwareConfiguration(out BitArray value)
        {
            // The hardware configuration arrives as a decimal string and becomes a 16-bit mask:
            // for example "5" parses to 5, gives the bytes 05 00 on a little-endian machine, and
            // yields a BitArray with bits 0 and 2 set.
            var state = ProcessCommand(DeviceIdentification.BasicDevice, ObjectIdentification.HardwareConfiguration, out string readString);
            if (state == RspState.ACK)
            {
                // Convert.ToUInt16 throws on text that is not a number from 0 to 65535 and returns
                // 0 for a null string, and BitConverter follows the machine's byte order, so bit
                // positions differ on a big-endian host.
                value = new BitArray(BitConverter.GetBytes(Convert.ToUInt16(readString)));
                return state;
            }
            // A non-ACK reply leaves the mask null rather than empty.
            value = null;
            return state;
        }

        public RspState GetLibraryRelease(out string value)
        {
            return ProcessCommand(DeviceIdentification.BasicDevice, ObjectIdentification.LibraryRelease, out value);
        }

        public bool GetLoggingAck()
        {
            // The logger acknowledgement spans two registers and is read as an ILogConfig, which
            // is discarded once the state is known.
            return RspState.ACK == ProcessCommand<ILogConfig>(AnalogOutputRegister.LoggerAck, 0, 2, out var value);
        }

        public RspState GetModelName(out string value)
        {
            return ProcessCommand(DeviceIdentification.BasicDevice, ObjectIdentification.ProductCode, out value);
        }

        public bool GetRelayAck()
        {
            return RspState.ACK == ProcessCommand<short>(AnalogOutputRegister.OutputRelayAck, 0, 1, out var value);
        }

        public RspState GetSerialNumber(out string value)
        {
            return ProcessCommand(DeviceIdentification.BasicDevice, ObjectIdentification.SerialNumber, out value);
        }

        #region Private Methods
        /// <summary>
        /// Unlike the register readers, this argument array starts with the object identifier, not
        /// the register; the register only selects which delegate runs.
        /// </summary>
        public RspState ProcessCommand<T>(DeviceIdentification register, ObjectIdentification objectID, out T value)
        {
            RspState state;
            var objVal = new object[] { objectID, BusAddr, null };
            if (ModbusDeviceRegister.TryGetValue(register, out System.Delegate deleg))
            {
                state = (RspState)deleg.DynamicInvoke(objVal);
                value = (T)objVal.Last();
            }
            else
            {
                state = RspState.NAK;
                value = default;
            }
            return state;
        }

        /// <summary>
        /// The argument layout is register, bus address, offset, length, then the output slot,
        /// matching the holding-register delegates by position.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogOutputRegister register, int offset, int length, out T value)
        {
            RspState state;
            var objVal = new object[] { register, BusAddr, offset, length, null };
            if (ReadAnalogOutputHoldingRegister.TryGetValue(register, out System.Delegate deleg))
            {
                state = (RspState)deleg.DynamicInvoke(objVal);
                value = (T)objVal.Last();
            }
            else
            {
                state = RspState.NAK;
                value = default;
            }
            return state;
        }

        private RspState ProcessCommand<T>(AnalogInputRegister register, int offset, int length, out T value)
        {
            RspState state;
            var objVal = new object[] { register, BusAddr, offset, length, null };
            if (ReadAnalogInputRegister.TryGetValue(register, out System.Delegate deleg))
            {
                state = (RspState)deleg.DynamicInvoke(objVal);
                value = (T)objVal.Last();
            }
            else
            {
                state = RspState.NAK;
                value = default;
            }
            return state;
        }
        #endregion
    }
}
