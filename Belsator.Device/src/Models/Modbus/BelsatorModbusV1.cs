/*
 * Exposes each device setting and reading as a Get or Set method over Modbus. Each method turns a
 * 1-based channel into a 0-based offset and calls one of the private ProcessCommand overloads,
 * chosen by register kind. These look up a read or write delegate for the register in the
 * ModbusMapV1 built from this instance, and pass the bus address, register number, offset and
 * length or value. Multi-register getters and setters stop at the first response that is not Valid
 * (reads) or Ok (writes). When a read fails, the out value is null or default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Models.Modbus
{
    public partial class BelsatorModbusV1 : ModbusCom, IBelsatorCom, IBelsatorComCalibExtension, IBelsatorComSpecExtension
    {
        /// <summary>
        /// Holds one delegate table per register kind. It is built with this instance, so its
        /// delegates act on this connection.
        /// </summary>
        private readonly ModbusMapV1 modbusMap;

        public BelsatorModbusV1(BelsatorItem belsator, IComSettings settings) : base(belsator, settings)
        {
            this.modbusMap = new ModbusMapV1(this);
        }

        public RspState GetActiveChannel(out BitArray value)
        {
            // Reads one coil per channel, starting at the first channel.
            return this.ProcessCommand(DiscreteOutputCoilV1.CurrentMux, 0, ChannelLength, out value);
        }

        public RspState GetActualChannel(out byte value)
        {
            return this.ProcessCommand(AnalogInputRegisterV1.ActualMux, 0, 1, out value);
        }

        public RspState GetActualTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV1.ActualTemp, 0, ChannelLength, out values);
        }

        public RspState GetAnalogForm(out AnalogOutputType value)
        {
            var rsp = this.ProcessCommand(DiscreteInputCoilV1.AnalogOut, 0, 1, out bool outPutValue);
            if (rsp != RspState.Valid)
            {
                value = AnalogOutputType.Temp;
                return rsp;
            }
            else
            {
                // A set coil means the analog output follows the edge; a clear coil, or a failed
                // read, gives Temp.
                value = outPutValue ? AnalogOutputType.Edge : AnalogOutputType.Temp;
                return rsp;
            }
        }

        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            // Reads minimum and maximum from separate registers. It returns at the first state
            // that is not Valid and leaves value null.
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.AnalogEdgeMin, channel - 1, 1, out short edgeMin);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            rsp = this.ProcessCommand(AnalogOutputRegisterV1.AnalogEdgeMax, channel - 1, 1, out short edgeMax);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            // The device stores tenths, and integer division truncates toward zero: 1234 becomes
            // 123 and -15 becomes -1. The maximum is passed first, in the same order as
            // GetRelayOut.
            value = new Limits<short>((short) (edgeMax/10), (short) (edgeMin/10));
            return rsp;
        }

      
        public RspState GetAutoIntegration(out bool value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.AutoIntegration, 0, 1,out value);
        }

        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            // Each channel has a block of 8 registers, of which the first 2 are read. For example,
            // channel 3 starts at offset 16.
            return ProcessCommand(AnalogInputRegisterV1.AverageTempBlock, (channel - 1) * 8, 2, out value);
        }

        public RspState GetAverageTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV1.AverageTemp, 0, ChannelLength, out values);
        }

        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            // Each channel owns 32 registers in the calibration block, and 16 are read. For
            // example, channel 2 starts at offset 32. Edges come back as uint and temperatures as
            // short, from separate register ranges.
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.CalibEdge, 32 * (channel-1), 16, out List<uint> reads);
            if (rsp != RspState.Valid)
            {
                values = null;
                return rsp;
            }
            var rsp2 = this.ProcessCommand(AnalogOutputRegisterV1.CalibTemp, 32 * (channel - 1), 16, out List<short> temps);
            if (rsp2 != RspState.Valid)
            {
                values = null;
                return rsp2;
            }
            values = new List<ICalibPoint>();
            for (int i = 0; i < 16; i++)
            {
                try
                {
                    // A zero edge marks the end of the table, which SetCalibrationLUT writes as
                    // padding. So a table with 5 points gives 5 items, not 16.
                    if (reads[i] == 0)
                    {
                        break;
                    }

                    values.Add(new CalibPoint(reads[i], temps[i]));
                }
                catch
                {
                    // If either list holds fewer items than the loop reaches, indexing throws. The
                    // table then becomes null while the returned state stays that of the edge
                    // read.
                    values = null;
                    break;
                }
            }

            return rsp;
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.ChannelSwitchTime, 0, 1, out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.DebugFlag1, 0, 8, out value);
        }

        public RspState GetEdge(int channel, out INewValue<ushort> value)
        {
            // The valid bit is read first and then the edge register; both must be Valid before a
            // value is built.
            var rsp = this.ProcessCommand(DiscreteInputCoilV1.EdgeValid, channel - 1, 1, out BitArray startBit);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            rsp = this.ProcessCommand(AnalogInputRegisterV1.Edge, channel - 1, 1, out List<short?> values);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            // A null edge reading is stored as 0, next to the valid flag read from the coil.
            value = new NewUShortValue(values[0] ?? 0, startBit[0]);

            return rsp;
        }

        public RspState GetEdges(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegisterV1.Edge, 0, ChannelLength, out values);
        }

        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            return ProcessCommand(AnalogOutputRegisterV1.IntegrationTime, 0, ChannelLength, out values);
        }

        public RspState GetLogConfig(out ILogConfig value)
        {
            // Two registers starting at the log flags are read and turned into one configuration
            // object by the mapped delegate.
            return this.ProcessCommand(AnalogOutputRegisterV1.LogFlags, 0, 2, out value);
        }

        public RspState GetOffset(int channel, out short value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.TempOffset, channel - 1,1,out value);
        }

        public RspState GetOffsets(int channel, out List<short> value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.TempOffset, 0, ChannelLength, out value);
        }

        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            // Three separate coils are read. They are packed into a BitArray in the order
            // minimum-level, negation, digital output, the same order SetRelayConfig reads back
            // from value[0], value[1] and value[2].
            var rsp = this.ProcessCommand(DiscreteOutputCoilV1.Alarmlessniveau, channel - 1, 1, out bool minLight);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }
            var rsp2 = this.ProcessCommand(DiscreteOutputCoilV1.ReleuLogicNegation, channel - 1, 1, out bool negate);
            if (rsp2 != RspState.Valid)
            {
                value = null;
                return rsp2;
            }
            var rsp3= this.ProcessCommand(DiscreteOutputCoilV1.ReleuDigOut, channel - 1, 1, out bool digital);
            if (rsp3 != RspState.Valid)
            {
                value = null;
                return rsp3;
            }
            value = new BitArray(new[]{minLight, negate, digital});
            return rsp;
        }

        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.AlarmEdgeMin, channel - 1, 1, out short edgeMin);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            rsp = this.ProcessCommand(AnalogOutputRegisterV1.AlarmEdgeMax, channel - 1, 1, out short edgeMax);
            if (rsp != RspState.Valid)
            {
                value = null;
                return rsp;
            }

            value = new Limits<short>((short) (edgeMax/10), (short) (edgeMin/10));
            return rsp;
        }

        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            // Item1 holds the CurrentsRelay coils, written by SetRelay3Target. Item2 holds the
            // SynRelay coils, written by SetRelay4Target. Each has one bit per channel.
            var rsp = this.ProcessCommand(DiscreteOutputCoilV1.CurrentsRelay, 0, ChannelLength, out BitArray current);
            if (rsp != RspState.Valid)
            {
                values = null;
                return rsp;
            }
            var rsp2 = this.ProcessCommand(DiscreteOutputCoilV1.SynRelay, 0, ChannelLength, out BitArray syn);
            if (rsp2 != RspState.Valid)
            {
                values = null;
                return rsp2;
            }

            values = new Tuple<BitArray, BitArray>(current, syn);
            return rsp;
        }

        public RspState GetSpecAveraging(out byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.SpecAvg, 0, 1, out value);
        }

        public RspState GetSpecSmooth(out byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.SpecSmooth, 0, 1, out value);
        }

        public RspState GetSystemTime(out DateTime value)
        {
            // Seven registers starting at the calendar word are combined into one DateTime by the
            // mapped delegate; SetSystemTime writes the same range.
            return this.ProcessCommand(AnalogOutputRegisterV1.CalendarStartWord, 0, 7, out value);
        }

        public RspState GetTempAveraging(int channel, out byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.TempAvg, channel - 1, 1, out value);
        }

        public RspState SetActiveChannel(BitArray value)
        {
            // Resizes the caller's BitArray in place. Extra bits are cut off and missing ones are
            // added as false, so exactly one coil per channel is written.
            if (value.Length != ChannelLength)
            {
                value.Length = ChannelLength;
            }
            return this.ProcessCommand(DiscreteOutputCoilV1.CurrentMux, 0, value);
        }

        public RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            // Limits are sent in tenths: a Min of 45 is written as 450. The maximum is written
            // only when the minimum write returns Ok.
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.AnalogEdgeMin, channel - 1, (short) (value.Min*10));
            return rsp != RspState.Ok ? rsp : this.ProcessCommand(AnalogOutputRegisterV1.AnalogEdgeMax, channel - 1, (short) (value.Max*10));
        }

        public RspState SetAutoIntegration(bool value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.AutoIntegration, 0, value);
        }

        public RspState SetCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            // Sorts the caller's list in place with CalibPointComp, so edges and temperatures stay
            // paired in the same order.
            values.Sort(new CalibPointComp());
            var reads = values.Select(x => x.Edge).ToList();
            // Pads to 16 entries with zeros. The zero edges mark the end of the table for
            // GetCalibrationLUT.
            for (int i = reads.Count; i < 16; i++)
            {
                reads.Add(0);
            }

            // The temperatures are written only after the edge write returns Ok. If the
            // temperature write fails, the new edges are left beside the old temperatures.
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.CalibEdge, 32 * (channel-1), (List<ushort>) reads);
            if (rsp != RspState.Ok)
            {
                return rsp;
            }

            var temps = values.Select(x => x.Temp).ToList();
            for (int i = temps.Count; i < 16; i++)
            {
                temps.Add(0);
            }

            return this.ProcessCommand(AnalogOutputRegisterV1.CalibTemp, 32 * (channel - 1), temps);
        }

        public RspState SetChannelSwitchTime(ushort value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.ChannelSwitchTime, 0, value);
        }

        public RspState SetDebugFlag(BitArray value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.DebugFlag1, 0, value);
        }

        public RspState SetIntegrationTime(int channel, ushort value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.IntegrationTime, channel - 1, value);
        }

        public RspState SetLogConfig(ILogConfig value)
        {
            // The mode goes to the log-flags register; interval mode also writes the interval
            // register once the mode is accepted.
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.LogFlags, 0, value.Modus);
            if (value.Modus == DeviceLogMode.Interval && rsp == RspState.Ok)
            {
                return this.ProcessCommand(AnalogOutputRegisterV1.LogInterval, 0, value.Interval);
            }

            return rsp;
        }

        public RspState SetRelay3Target(BitArray value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.CurrentsRelay, 0, value);
        }

        public RspState SetRelay4Target(BitArray value)
        {
            return this.ProcessCommand(DiscreteOutputCoilV1.SynRelay, 0, value);
        }

        public RspState SetRelayConfig(int channel, BitArray value)
        {
            // Needs a BitArray of at least three bits, or the indexer throws. Each coil is written
            // only if the one before it returned Ok.
            var rsp = this.ProcessCommand(DiscreteOutputCoilV1.Alarmlessniveau, channel - 1, value[0]);
            if (rsp != RspState.Ok)
            {
                return rsp;
            }
            rsp = this.ProcessCommand(DiscreteOutputCoilV1.ReleuLogicNegation, channel - 1, value[1]);
            if (rsp != RspState.Ok)
            {
                return rsp;
            }
            return this.ProcessCommand(DiscreteOutputCoilV1.ReleuDigOut, channel - 1, value[2]);
        }

        public RspState SetRelayOut(int channel, ILimits<short> value)
        {
            var rsp = this.ProcessCommand(AnalogOutputRegisterV1.AlarmEdgeMin, channel - 1, (short) (value.Min*10));
            return rsp != RspState.Ok ? rsp : this.ProcessCommand(AnalogOutputRegisterV1.AlarmEdgeMax, channel - 1, (short) (value.Max*10));
        }

        public RspState SetSpecAveraging(byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.SpecAvg, 0, value);
        }

        public RspState SetSpecSmooth(byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.SpecSmooth, 0, value);
        }

        public RspState SetSystemTime(DateTime value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.CalendarStartWord, 0, value);
        }

        public RspState SetTempAveraging(int channel, byte value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.TempAvg, channel - 1, value);
        }

        public RspState SetTempOffset(int channel, short value)
        {
            return this.ProcessCommand(AnalogOutputRegisterV1.TempOffset, channel - 1, value);
        }

        private RspState ProcessCommand<T>(AnalogInputRegisterV1 register, int offset, int length, out T value)
        {
            RspState rsp;
            // The last slot is left null for the delegate's out parameter. DynamicInvoke copies
            // out values back into the argument array, so the result is read from param.Last().
            // The cast to T throws if the delegate yields another type.
            object[] param = {this.BusAddr, (int) register, offset, length, null};
            if (this.modbusMap.ReadAnalogInputRegister.TryGetValue(register, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
                value = (T) param.Last();
            }
            else
            {
                // A register with no delegate in the table gives Invalid without any bus traffic.
                rsp = RspState.Invalid;
                value = default(T);
            }

            return rsp;
        }

        private RspState ProcessCommand<T>(AnalogOutputRegisterV1 register, int offset, T value)
        {
            RspState rsp;
            // Write delegates take four arguments, with the value last and no length. The count
            // comes from the delegate.
            object[] param = {this.BusAddr, (int) register, offset, value};
            if (this.modbusMap.WriteAnalogOutputHoldingRegister.TryGetValue(register, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
            }
            else
            {
                rsp = RspState.Invalid;
            }

            return rsp;
        }

        private RspState ProcessCommand<T>(AnalogOutputRegisterV1 register, int offset, int length, out T value)
        {
            RspState rsp;
            object[] param = {this.BusAddr, (int) register, offset, length, null};
            if (this.modbusMap.ReadAnalogOutputHoldingRegister.TryGetValue(register, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
                value = (T) param.Last();
            }
            else
            {
                rsp = RspState.Invalid;
                value = default(T);
            }

            return rsp;
        }

        private RspState ProcessCommand<T>(DiscreteOutputCoilV1 coil, int offset, int length, out T value)
        {
            RspState rsp;
            object[] param = {this.BusAddr, (int) coil, offset, length, null};
            if (this.modbusMap.ReadDiscreteOutputCoils.TryGetValue(coil, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
                value = (T) param.Last();
            }
            else
            {
                rsp = RspState.Invalid;
                value = default(T);
            }

            return rsp;
        }

        private RspState ProcessCommand<T>(DiscreteOutputCoilV1 coil, int offset, T value)
        {
            RspState rsp;
            object[] param = {this.BusAddr, (int) coil, offset, value};
            if (this.modbusMap.WriteDiscreteOutputCoils.TryGetValue(coil, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
            }
            else
            {
                rsp = RspState.Invalid;
            }

            return rsp;
        }

        private RspState ProcessCommand<T>(DiscreteInputCoilV1 coil, int offset, int length, out T value)
        {
            RspState rsp;
            object[] param = {this.BusAddr, (int) coil, offset, length, null};
            if (this.modbusMap.ReadDiscreteInputCoils.TryGetValue(coil, out var del))
            {
                rsp = (RspState) del.DynamicInvoke(param);
                value = (T) param.Last();
            }
            else
            {
                rsp = RspState.Invalid;
                value = default(T);
            }

            return rsp;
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

        public RspState GetRelayLogic(int relay, out IRelayLogic value)
        {
            value = null;
            return RspState.UnSupportedCommand;
        }

        public RspState GetRelayState(out BitArray value)
        {
            value = null;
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
