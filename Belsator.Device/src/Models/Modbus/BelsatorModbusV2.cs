/*
 * Turns each device operation into one or more Modbus register or coil accesses by looking up a
 * delegate in a register map and invoking it by reflection. Public Get and Set methods pass a
 * register or coil enum, a zero-based offset (usually the one-based channel minus one) and a
 * length or value to one of six private ProcessCommand overloads. Each overload picks the map
 * dictionary for that register kind, then calls the stored delegate with the bus address, the
 * register number, the offset and either a length plus an empty result slot or a value. Methods
 * that need several accesses make them in sequence and stop at the first status that is not the
 * expected success code: RspOK for reads and RspWriteOK for writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belsator.Device.Models.Modbus;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Models.Modbus
{
    public class BelsatorModbusV2 : ModbusCom, IBelsatorCom, IBelsatorComCalibExtension, IBelsatorComSpecExtension
    {
        /// <summary>
        /// Holds the per-register delegate tables that every ProcessCommand overload looks up. It
        /// is built once from this instance in the constructor and, being readonly, is never
        /// replaced.
        /// </summary>
        private readonly ModbusMapV2 modbusMap;

        public BelsatorModbusV2(BelsatorItem belsator, IComSettings settings) : base(belsator, settings)
        {
            modbusMap = new ModbusMapV2(this);
        }

        public RspState GetActiveChannel(out BitArray value)
        {
            // Reads one coil per channel, ChannelLength bits in all, starting at the first
            // channel.
            return ProcessCommand(DiscreteOutputCoilV2.ActiveChannel, 0, ChannelLength, out value);
        }

        public RspState GetActualChannel(out byte value)
        {
            return ProcessCommand(AnalogInputRegisterV2.ActualChannel, 0, 1, out value);
        }

        public RspState GetActualTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV2.ActualTemps, 0, ChannelLength, out values);
        }

        public RspState GetAnalogForm(out AnalogOutputType value)
        {
            return ProcessCommand(DiscreteOutputCoilV2.AnalogForm, 0, 1, out value);
        }

        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            // The switch-on register is read into min and the switch-off register into max, using
            // channel - 1 as the offset, so channel 1 reads offset 0.
            var status = ProcessCommand(AnalogOutputRegisterV2.SwitchOnAnalog, channel - 1, 1, out short min);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }

            status = ProcessCommand(AnalogOutputRegisterV2.SwitchOffAnalog, channel - 1, 1, out short max);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            // The registers hold tenths, and the Limits constructor receives max first and then
            // min. Integer division drops the fraction, so a raw 253 becomes 25. SetAnalogOut
            // multiplies by ten for the reverse direction.
            value = new Limits<short>((short)(max / 10), (short)(min / 10));
            return status;
        }

        public RspState GetAutoIntegration(out bool value)
        {
            return ProcessCommand(DiscreteOutputCoilV2.AutoIntegration, 0, 1, out value);
        }

        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            // The channel's validity bit is read from the discrete inputs before the averaged
            // temperature, and both are combined into one value. If either read fails, value is
            // null and that read's status is returned.
            var status = ProcessCommand(DiscreteInputCoilV2.Valid, channel - 1, 1, out BitArray ba);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }

            status = ProcessCommand(AnalogInputRegisterV2.AverageTemps, channel - 1, 1, out List<short?> l);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }

            value = new NewShortValue(l[0].Value, ba[0]);
            return status;
        }

        public RspState GetAverageTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV2.AverageTemps, 0, ChannelLength, out values);
        }

        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            // Each channel owns a block of 32 registers in both the edge area and the temperature
            // area, and only the first 16 are read. Channel 3, for example, starts at offset 64.
            // Edges come back as uint and temperatures as short.
            var status = ProcessCommand(AnalogOutputRegisterV2.ShortCalibEdges, 32 * (channel - 1), 16, out List<uint> le);
            if (status != RspState.RspOK)
            {
                values = null;
                return status;
            }
            status = ProcessCommand(AnalogOutputRegisterV2.ShortCalibTemps, 32 * (channel - 1), 16, out List<short> lt);
            if (status != RspState.RspOK)
            {
                values = null;
                return status;
            }

            // Points are built in table order up to the first zero edge, which marks the end of
            // the used entries, so a zero first edge yields an empty list. If building a point
            // throws, values becomes null while the status stays RspOK, so callers must check for
            // null even on success.
            values = new List<ICalibPoint>();
            for (int i = 0; i < 16; ++i)
            {
                try
                {
                    if (le[i] == 0)
                    {
                        break;
                    }
                    values.Add(new CalibPoint(le[i], lt[i]));
                }
                catch
                {
                    values = null;
                    break;
                }
            }
            return status;
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.ChannelSwitchTime, 0, 1, out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            // Reads eight debug coils as a single bit array.
            return ProcessCommand(DiscreteOutputCoilV2.DebugMode, 0, 8, out value);
        }

        public RspState GetEdge(int channel, out INewValue<ushort> value)
        {
            // Same pattern as GetAverageTemp: the validity bit comes first, then the edge register
            // for the same channel.
            var status = ProcessCommand(DiscreteInputCoilV2.Valid, channel - 1, 1, out BitArray ba);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            status = ProcessCommand(AnalogInputRegisterV2.ActualEdges, channel - 1, 1, out List<short?> l);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            value = new NewUShortValue(l[0].Value, ba[0]);
            return status;
        }

        public RspState GetEdges(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV2.ActualEdges, 0, ChannelLength, out values);
        }

        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            return ProcessCommand(AnalogOutputRegisterV2.IntegrationTimes, 0, ChannelLength, out values);
        }

        public RspState GetLogConfig(out ILogConfig value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.LogConfig, 0, 2, out value);
        }

        public RspState GetOffset(int channel, out short value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.TempOffsets, channel - 1, 1, out value);
        }

        public RspState GetOffsets(int channel, out List<short> value)
        {
            // Reads the offsets of all channels, starting at offset 0, whatever channel is passed
            // in.
            return ProcessCommand(AnalogOutputRegisterV2.TempOffsets, 0, ChannelLength, out value);
        }

        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            // Three separate coil reads build a three-bit array. Bit 0 is relay 3 active, bit 1 is
            // relay 4 active and bit 2 is the analog input. This is the same layout SetRelayConfig
            // expects.
            var status = ProcessCommand(DiscreteOutputCoilV2.Relay3Active, channel - 1, 1, out bool relay3);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            status = ProcessCommand(DiscreteOutputCoilV2.Relay4Active, channel - 1, 1, out bool relay4);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            status = ProcessCommand(DiscreteOutputCoilV2.AnalogInput, channel - 1, 1, out bool analogInput);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }

            value = new BitArray(new bool[] { relay3, relay4, analogInput });
            return status;
        }

        public RspState GetRelayLogic(int relay, out IRelayLogic value)
        {
            // Each relay owns the 16 coils of its logic byte and channel byte, from LogicOr on;
            // relays 1 to 4 fill coils 32 to 95, below DEBUGFLAG at 96. Relay 2 starts at offset 16.
            return ProcessCommand(DiscreteOutputCoilV2.LogicOr, 16 * (relay - 1), 16, out value);
        }

        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            var status = ProcessCommand(AnalogOutputRegisterV2.SwitchOnRelay, channel - 1, 1, out short min);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }

            status = ProcessCommand(AnalogOutputRegisterV2.SwitchOffRelay, channel - 1, 1, out short max);
            if (status != RspState.RspOK)
            {
                value = null;
                return status;
            }
            value = new Limits<short>((short)(max / 10), (short)(min / 10));
            return status;
        }

        public RspState GetSpecAveraging(out byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.SpecAveraging, 0, 1, out value);
        }

        public RspState GetSpecSmooth(out byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.SpecSmooth, 0, 1, out value);
        }

        public RspState GetSystemTime(out DateTime value)
        {
            // The time spans seven registers. The mapped delegate converts them to a DateTime.
            return ProcessCommand(AnalogOutputRegisterV2.SystemTime, 0, 7, out value);
        }

        public RspState GetTempAveraging(int channel, out byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.TempAveraging, channel - 1, 1, out value);
        }

        public RspState SetActiveChannel(BitArray value)
        {
            // The caller's BitArray is resized in place: extra bits are dropped, and missing bits
            // are added as false.
            if (value.Length != ChannelLength)
            {
                value.Length = ChannelLength;
            }
            return ProcessCommand(DiscreteOutputCoilV2.ActiveChannel, 0, value);
        }

        public RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            // Limits are scaled to tenths, so 25 is written as 250. Values beyond ±3276 wrap when
            // cast to short. The switch-off limit is not written if the switch-on write does not
            // return RspWriteOK.
            var status = ProcessCommand(AnalogOutputRegisterV2.SwitchOnAnalog, channel - 1, (short)(value.Min * 10));
            if (status != RspState.RspWriteOK)
            {
                return status;
            }
            return ProcessCommand(AnalogOutputRegisterV2.SwitchOffAnalog, channel - 1, (short)(value.Max * 10));
        }

        public RspState SetAutoIntegration(bool value)
        {
            return ProcessCommand(DiscreteOutputCoilV2.AutoIntegration, 0, value);
        }

        public RspState SetCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            // Sorts the caller's list in place, so edges and temperatures are written in the same
            // order.
            values.Sort(new CalibPointComp());


            var listEdges = values.Select(x => x.Edge).ToList();
            // Pads to 16 entries with zero edges, which GetCalibrationLUT treats as the end of the
            // table. Edges are written first, and temperatures are skipped if the edge write
            // fails.
            for (int i = listEdges.Count; i < 16; ++i)
            {
                listEdges.Add(0);
            }
            var status = ProcessCommand(AnalogOutputRegisterV2.ShortCalibEdges, 32 * (channel - 1), listEdges);
            if (status != RspState.RspWriteOK)
            {
                return status;
            }
            var listTemps = values.Select(x => x.Temp).ToList();
            for (int i = listTemps.Count; i < 16; ++i)
            {
                listTemps.Add(0);
            }
            return ProcessCommand(AnalogOutputRegisterV2.ShortCalibTemps, 32 * (channel - 1), listTemps);
        }

        public RspState SetChannelSwitchTime(ushort value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.ChannelSwitchTime, 0, value);
        }

        public RspState SetDebugFlag(BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoilV2.DebugMode, 0, value);
        }

        public RspState SetIntegrationTime(int channel, ushort value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.IntegrationTimes, channel - 1, value);
        }

        public RspState SetLogConfig(ILogConfig value)
        {
            // The mode goes to LogConfig; cyclic mode also writes the interval to LogInterval once
            // the mode is accepted.
            var status = ProcessCommand(AnalogOutputRegisterV2.LogConfig, 0, value.Modus);
            if (value.Modus == DeviceLogMode.DeviceLogCyclic && status == RspState.RspWriteOK)
            {
                return ProcessCommand(AnalogOutputRegisterV2.LogInterval, 0, value.Interval);
            }
            else
            {
                return status;
            }
        }

        public RspState SetRelayConfig(int channel, BitArray value)
        {
            // value needs at least three bits, in the same order GetRelayConfig returns. The three
            // coils are written one by one, and the sequence stops after the first write that does
            // not return RspWriteOK.
            var status = ProcessCommand(DiscreteOutputCoilV2.Relay3Active, channel - 1, value[0]);
            if (status != RspState.RspWriteOK)
            {
                return status;
            }
            status = ProcessCommand(DiscreteOutputCoilV2.Relay4Active, channel - 1, value[1]);
            if (status != RspState.RspWriteOK)
            {
                return status;
            }
            return ProcessCommand(DiscreteOutputCoilV2.AnalogInput, channel - 1, value[2]);
        }

        public RspState SetRelayOut(int channel, ILimits<short> value)
        {
            var status = ProcessCommand(AnalogOutputRegisterV2.SwitchOnRelay, channel - 1, (short)(value.Min * 10));
            if (status != RspState.RspWriteOK)
            {
                return status;
            }
            return ProcessCommand(AnalogOutputRegisterV2.SwitchOffRelay, channel - 1, (short)(value.Max * 10));
        }

        public RspState SetSpecAveraging(byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.SpecAveraging, 0, value);
        }

        public RspState SetSpecSmooth(byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.SpecSmooth, 0, value);
        }

        public RspState SetSystemTime(DateTime value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.SystemTime, 0, value);
        }

        public RspState SetTempAveraging(int channel, byte value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.TempAveraging, channel - 1, value);
        }

        public RspState SetTempOffset(int channel, short value)
        {
            return ProcessCommand(AnalogOutputRegisterV2.TempOffsets, channel - 1, value);
        }

        /// <summary>
        /// The argument order is bus address, register number, offset, length, and a null slot that
        /// stands for the delegate's out parameter. DynamicInvoke copies out values back into the
        /// array, which is why the result is taken from args.Last(). The cast to T throws if the
        /// delegate produces a different type. A register missing from the map returns InvalidValue
        /// with default(T) and makes no call.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogInputRegisterV2 register, int offset, int length, out T value)
        {
            var args = new object[] { BusAddr, (int)register, offset, length, null };
            RspState status;

            if (modbusMap.ReadAnalogInputRegister.TryGetValue(register, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
                value = (T)args.Last();
            }
            else
            {
                status = RspState.InvalidValue;
                value = default(T);
            }

            return status;
        }

        /// <summary>
        /// A holding-register write passes the value in the fourth slot with no result slot. The
        /// delegate's status is the whole result, and an unmapped register gives InvalidValue.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogOutputRegisterV2 register, int offset, T value)
        {
            var args = new object[] { BusAddr, (int)register, offset, value };
            RspState status;

            if (modbusMap.WriteAnalogOutputHoldingRegister.TryGetValue(register, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
            }
            else
            {
                status = RspState.InvalidValue;
            }

            return status;
        }

        /// <summary>
        /// Same read pattern as the input-register overload, but it looks up the holding-register
        /// read table.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogOutputRegisterV2 register, int offset, int length, out T value)
        {
            var args = new object[] { BusAddr, (int)register, offset, length, null };
            RspState status;

            if (modbusMap.ReadAnalogOutputHoldingRegister.TryGetValue(register, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
                value = (T)args.Last();
            }
            else
            {
                status = RspState.InvalidValue;
                value = default(T);
            }
            return status;
        }

        /// <summary>
        /// Reads coils through the output-coil table. Length counts bits, and the delegate decides
        /// whether T is a BitArray, a bool, an enum or another type.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteOutputCoilV2 coil, int offset, int length, out T value)
        {
            var args = new object[] { BusAddr, (int)coil, offset, length, null };
            RspState status;

            if (modbusMap.ReadDiscreteOutputCoils.TryGetValue(coil, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
                value = (T)args.Last();
            }
            else
            {
                status = RspState.InvalidValue;
                value = default(T);
            }

            return status;
        }

        /// <summary>
        /// Writes one coil value or a bit array through the output-coil write table, with
        /// InvalidValue for unmapped coils.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteOutputCoilV2 coil, int offset, T value)
        {
            var args = new object[] { BusAddr, (int)coil, offset, value };
            RspState status;

            if (modbusMap.WriteDiscreteOutputCoils.TryGetValue(coil, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
            }
            else
            {
                status = RspState.InvalidValue;
            }

            return status;
        }

        /// <summary>
        /// Reads discrete input bits, such as the validity flags, through their own table.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteInputCoilV2 coil, int offset, int length, out T value)
        {
            var args = new object[] { BusAddr, (int)coil, offset, length, null };
            RspState status;

            if (modbusMap.ReadDiscreteInputCoils.TryGetValue(coil, out Delegate func))
            {
                status = (RspState)func.DynamicInvoke(args);
                value = (T)args.Last();
            }
            else
            {
                status = RspState.InvalidValue;
                value = default(T);
            }
            return status;
        }

        // Operations this protocol class does not offer: they answer UnSupportedCommand without
        // sending anything, so the callers take their own error path.

        public RspState GetDebugVariables(out List<short?> values)
        {
            values = null;
            return RspState.UnSupportedCommand;
        }

        public RspState GetModbusID(out byte value)
        {
            value = 0;
            return RspState.UnSupportedCommand;
        }

        public RspState GetRelayState(out BitArray value)
        {
            value = null;
            return RspState.UnSupportedCommand;
        }

        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            values = null;
            return RspState.UnSupportedCommand;
        }

        public RspState GetSignalStrength(int channel, out byte value)
        {
            value = 0;
            return RspState.UnSupportedCommand;
        }

        public RspState GetSignalStrengths(out List<short?> values)
        {
            values = null;
            return RspState.UnSupportedCommand;
        }

        public RspState GetSpectrum(int derivation, int startIndex, out List<Point> spectrumPart)
        {
            spectrumPart = null;
            return RspState.UnSupportedCommand;
        }

        public RspState SetAnalogForm(AnalogOutputType value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetModbusID(byte value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetRelay3Target(BitArray value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetRelay4Target(BitArray value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetRelayLogic(int relay, IRelayLogic value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetRelayState(int relay, bool value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetSerialNumber(string value)
        {
            return RspState.UnSupportedCommand;
        }
    }
}
