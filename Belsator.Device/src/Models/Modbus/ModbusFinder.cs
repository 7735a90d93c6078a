/*
 * Reads a Modbus device's identity, channel count, hardware configuration and whether certain
 * settings can be read back. Every query goes through one of three ProcessCommand overloads, each
 * of which looks up a delegate for the register in a ModbusMapFinder table. The overload builds an
 * argument array that starts with the bus address, invokes the delegate dynamically and reads the
 * result from the array's last slot. A register with no mapped delegate yields
 * RspState.InputRejected and a default value, and nothing is invoked. Every constructor builds the
 * map, so queries can run right after construction.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Belsator.Enums.Communication;
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models.Modbus
{
    public class ModbusFinder : ModbusCom, IBelsatorComFinder
    {
        private readonly ModbusMapFinder modbusMap;
        public ModbusFinder(string portName, IComSettings settings) : base(portName, settings)
        {
            modbusMap = new ModbusMapFinder(this);
        }

        public ModbusFinder(string portName, IComSettings settings, byte number) : base(portName, settings, number)
        {
            modbusMap = new ModbusMapFinder(this);
        }

        public ModbusFinder(string portName, IComSettings settings, IEnumerable<int> addr) : base(portName, settings, addr)
        {
            modbusMap = new ModbusMapFinder(this);
        }
        public ComType CommunicationType => ComType.Modbus;

        public RspState GetChannelNumber(out byte value)
        {
            // Reads the enabled-channel count first. On any state other than Ok it falls back to
            // the total channel register, so value may hold the total rather than the enabled
            // count.
            RspState result = ProcessCommand(AnalogInputRegisterBase.NumOfChannelEnabled, 0, 1, out value);
            return result != RspState.Ok ? ProcessCommand(AnalogInputRegisterBase.NumOfChannel, 0, 1, out value) : result;
        }

        public RspState GetHardwareConfiguration(out BitArray value)
        {
            // The hardware configuration comes back as decimal text in the identification object.
            RspState result = ProcessCommand(DeviceIdentification.ProductCode, ObjectIdentification.HardwareConfiguration, out string res);
            if (result == RspState.Ok)
            {
                // The text becomes a UInt16 split into its two bytes, giving 16 bits with bit 0 as
                // the lowest bit of the first byte. For example, "5" gives bytes 05 00, so bits 0
                // and 2 are set. Text that is not a number in the range 0 to 65535 makes Convert
                // throw instead of returning a state.
                value = new BitArray(BitConverter.GetBytes(Convert.ToUInt16(res)));
                return result;
            }
            else
            {
                value = null;
                return result;
            }
        }

        public RspState GetLibraryRelease(out string value)
        {
            return ProcessCommand(DeviceIdentification.ProductCode, ObjectIdentification.LibraryRelease, out value);
        }

        public bool GetAnalogAck()
        {
            // The register value is discarded; only whether the read succeeded matters.
            RspState state = ProcessCommand(AnalogOutputRegisterBase.BrightnessLevel, 0, 1, out short value);
            return state == RspState.Ok;
        }

        public bool GetLoggingAck()
        {
            // Reads two registers at offset 0, and the delegate fills an ILogConfig that is then
            // ignored.
            RspState state = ProcessCommand(AnalogOutputRegisterBase.LoggerMode, 0, 2, out ILogConfig value);
            return state == RspState.Ok;
        }

        public bool GetRelayAck()
        {
            RspState state = ProcessCommand(AnalogOutputRegisterBase.FlameMode, 0, 1, out short value);
            return state == RspState.Ok;
        }

        public RspState GetFirmwareRelease(out string value)
        {
            return ProcessCommand(DeviceIdentification.ProductCode, ObjectIdentification.FirmwareRelease, out value);
        }

        public RspState GetModelName(out string value)
        {
            return ProcessCommand(DeviceIdentification.ProductCode, ObjectIdentification.ProductName, out value);
        }

        public RspState GetSerialNumber(out string value)
        {
            return ProcessCommand(DeviceIdentification.ProductCode, ObjectIdentification.ProductCode, out value);
        }

        public RspState ProcessCommand<T>(DeviceIdentification register, ObjectIdentification objectID, out T value)
        {
            RspState state;
            // The trailing null is the slot for the delegate's out parameter. DynamicInvoke writes
            // out arguments back into this array, which is why Last() holds the result afterwards.
            object[] commandParams = new object[] { BusAddr, (byte)register, (byte)objectID, null };
            if (modbusMap.ModbusDeviceRegister.TryGetValue(register, out var val))
            {
                state = (RspState)val.DynamicInvoke(commandParams);
                // The delegate's output type must match T, or this cast throws.
                value = (T)commandParams.Last();
            }
            else
            {
                state = RspState.InputRejected;
                value = default;
            }
            return state;
        }
        private RspState ProcessCommand<T>(AnalogOutputRegisterBase register, int offset, int length, out T value)
        {
            RspState state;
            // The register is passed as an int here, while the identification overload passes
            // bytes. Each table's delegates take the matching argument layout.
            object[] commandParams = new object[] { BusAddr, (int)register, offset, length, null };
            if (modbusMap.ReadAnalogOutputHoldingRegister.TryGetValue(register, out var val))
            {
                state = (RspState)val.DynamicInvoke(commandParams);
                value = (T)commandParams.Last();
            }
            else
            {
                state = RspState.InputRejected;
                value = default;
            }
            return state;
        }
        private RspState ProcessCommand<T>(AnalogInputRegisterBase register, int offset, int length, out T value)
        {
            RspState state;
            object[] commandParams = new object[] { BusAddr, (int)register, offset, length, null };
            // Input registers use a separate table from holding registers, so a register missing
            // from this table is rejected even if it has a holding-register entry.
            if (modbusMap.ReadAnalogInputRegister.TryGetValue(register, out var val))
            {
                state = (RspState)val.DynamicInvoke(commandParams);
                value = (T)commandParams.Last();
            }
            else
            {
                state = RspState.InputRejected;
                value = default;
            }
            return state;
        }
    }
}
