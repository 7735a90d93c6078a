/*
 * Reads and writes the settings and measurements of a multi-channel device over Modbus. Each
 * public Get or Set method names a register or coil block, turns a 1-based channel number into a
 * 0-based offset and hands off to one of six private ProcessCommand overloads. Those overloads
 * look up a delegate for the register or coil in a table chosen by Modbus object type and
 * direction. They call it with the bus address and return its RspState, or FunctionNotAvailable
 * when the table has no entry. Methods that touch several blocks call them in a fixed order and
 * stop at the first failure, so a failed write can leave earlier blocks already changed.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Belsator.Device.Models
{
    /// <summary>
    /// Implements the basic, calibration and spectrum interfaces on top of ModbusCom and declares
    /// no fields of its own, so every call depends only on the bus address and delegate tables it
    /// inherits.
    /// </summary>
    public class BelsaTorModbus : ModbusCom, IBelsaTorCom, IBelsatorComCalibExtension, IBelsatorComSpecExtension
    {
        public BelsaTorModbus(BelsaTorItem belsator, IComSettings settings)
            : base(belsator, settings)
        {
        }


        /// <summary>
        /// Requests ChannelLength coils from offset 0, one active flag per channel.
        /// </summary>
        public RspState GetActiveChannel(out BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoil.ActiveChannel, 0, (int)ChannelLength, out value);
        }

        public RspState GetActualChannel(out byte value)
        {
            return ProcessCommand(AnalogInputRegister.ActualChannel, 0, 1, out value);
        }

        /// <summary>
        /// One nullable temperature per channel, read as a single block from offset 0.
        /// </summary>
        public RspState GetActualTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegister.ActualTemps, 0, (int)ChannelLength, out values);
        }

        public RspState GetAnalogForm(out bool value)
        {
            return ProcessCommand(DiscreteInputCoil.AnalogForm, 0, 1, out value);
        }

        /// <summary>
        /// Reads the minimum register first and the maximum second for the channel; either failure
        /// returns null with that state. The Limits constructor receives the maximum first and the
        /// minimum second.
        /// </summary>
        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            RspState error;
            short min;

            error = ProcessCommand(AnalogOutputRegister.AnalogOut_Min, channel - 1, 1, out min);
            if(error != RspState.Success)
            {
                value = null;
                return error;
            }

            short max;
            error = ProcessCommand(AnalogOutputRegister.AnalogOut_Max, channel - 1, 1, out max);
            if(error != RspState.Success)
            {
                value = null;
                return error;
            }

            // Raw values are stored at ten times the limit and integer division truncates toward
            // zero, so a raw 255 becomes 25 and -255 becomes -25.
            value = new Limits<short>((short)(max / 10), (short)(min / 10));

            return error;
        }

        public RspState GetAutoIntegration(out bool value)
        {
            return ProcessCommand(DiscreteOutputCoil.AutoIntegration, 0, 1, out value);
        }

        /// <summary>
        /// Each channel owns a block of 8 registers of which the first two are read, so channel 3
        /// reads offsets 16 and 17.
        /// </summary>
        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            return ProcessCommand(AnalogInputRegister.NetAvgTemps, (channel - 1) * 8, 2, out value);
        }

        public RspState GetAverageTemps(out List<short?> values)
        {
            return ProcessCommand(AnalogInputRegister.AvgTemps, 0, (int)ChannelLength, out values);
        }

        /// <summary>
        /// Channel tables are 32 registers apart and hold up to 16 points, so channel 2 reads both
        /// edges and temperatures from offset 32. Edges are read before temperatures and either
        /// failure returns null with that state.
        /// </summary>
        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            RspState error;
            List<uint> edges;

            error = ProcessCommand(AnalogOutputRegister.CalibEdges, 32 * (channel - 1), 16, out edges);
            if(error != RspState.Success)
            {
                values = null;
                return error;
            }

            List<short> temps;
            error = ProcessCommand(AnalogOutputRegister.CalibTemps, 32 * (channel - 1), 16, out temps);
            if(error != RspState.Success)
            {
                values = null;
                return error;
            }

            values = new List<ICalibPoint>();
            for(int i = 0; i < 16; i++)
            {
                try
                {
                    // A zero edge marks the end of the used entries, matching the zero padding
                    // written by SetShortCalibrationLUT, so a table whose first edge is 0 yields
                    // an empty list.
                    if(edges[i] == 0)
                        break;
                    values.Add(new CalibPoint(edges[i], temps[i]));
                }
                catch
                {
                    // If either list holds fewer than 16 entries or a CalibPoint cannot be built,
                    // values becomes null while the returned state still reports the successful
                    // reads, so callers must check for null as well as the state.
                    values = null;
                    break;
                }
            }

            return error;
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return ProcessCommand(AnalogOutputRegister.ChannelSwitchTime, 0, 1, out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoil.DebugFlag, 0, 8, out value);
        }

        /// <summary>
        /// One integration time per channel from offset 0; SetIntegrationTime writes a single entry
        /// at channel - 1.
        /// </summary>
        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            return ProcessCommand(AnalogOutputRegister.IntegrationTimes, 0, (int)ChannelLength, out values);
        }

        public RspState GetLastEdge(int channel, out INewValue<uint> value)
        {
            RspState error;
            uint cont;

            error = ProcessCommand(AnalogInputRegister.LastEdges, channel - 1, 1, out cont);
            if(error != RspState.Success)
            {
                value = null;
                return error;
            }

            // The read edge value is wrapped with its flag passed as false.
            value = new NewUIntValue(cont, false);

            return error;
        }

        /// <summary>
        /// Reads two registers from the LogConfig block in one call, whereas SetLogConfig writes
        /// mode and interval as separate registers.
        /// </summary>
        public RspState GetLogConfig(out ILogConfig value)
        {
            return ProcessCommand(AnalogOutputRegister.LogConfig, 0, 2, out value);
        }

        /// <summary>
        /// Gathers three per-channel coils into one BitArray: index 0 from RelayBlockingInt, 1 from
        /// RelayIntMode and 2 from RelayOutputMode. SetRelayConfig expects the same layout.
        /// </summary>
        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            RspState error;
            bool blocking;
            error = ProcessCommand(DiscreteOutputCoil.RelayBlockingInt, channel - 1, 1, out blocking);
            if (error != RspState.Success) 
            {
                value = null;
                return error;
            }

            bool integrating;
            error = ProcessCommand(DiscreteOutputCoil.RelayIntMode, channel - 1, 1, out integrating);
            if (error != RspState.Success) 
            {
                value = null;
                return error;
            }

            bool mute;
            error = ProcessCommand(DiscreteOutputCoil.RelayOutputMode, channel - 1, 1, out mute);
            if (error != RspState.Success) 
            {
                value = null;
                return error;
            }

            value = new BitArray(new[] { blocking, integrating, mute });

            return error;
        }

        /// <summary>
        /// Same scaling and argument order as GetAnalogOut, applied to the relay threshold
        /// registers.
        /// </summary>
        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            RspState error;
            short min;

            error = ProcessCommand(AnalogOutputRegister.RelayOut_Min, channel - 1, 1, out min);
            if(error != RspState.Success)
            {
                value = null;
                return error;
            }

            short max;
            error = ProcessCommand(AnalogOutputRegister.RelayOut_Max, channel - 1, 1, out max);
            if(error != RspState.Success)
            {
                value = null;
                return error;
            }

            value = new Limits<short>((short)(max / 10), (short)(min / 10));

            return error;
        }

        /// <summary>
        /// Item1 holds the Relay3Target coils and Item2 the Relay4Target coils, each ChannelLength
        /// bits from offset 0; a failure on either read returns null.
        /// </summary>
        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            RspState error;
            BitArray relay3_target;

            error = ProcessCommand(DiscreteOutputCoil.Relay3Target, 0, (int)ChannelLength, out relay3_target);
            if(error != RspState.Success)
            {
                values = null;
                return error;
            }

            BitArray relay4_target;
            error = ProcessCommand(DiscreteOutputCoil.Relay4Target, 0, (int)ChannelLength, out relay4_target);
            if(error != RspState.Success)
            {
                values = null;
                return error;
            }

            values = new Tuple<BitArray, BitArray>(relay3_target, relay4_target);

            return error;

        }

        public RspState GetSpecAveraging(out byte value)
        {
            return ProcessCommand(AnalogOutputRegister.SpecAveraging, 0, 1, out value);
        }

        public RspState GetSpecSmooth(out byte value)
        {
            return ProcessCommand(AnalogOutputRegister.SpecSmooth, 0, 1, out value);
        }

        /// <summary>
        /// The DateTime spans seven registers, and turning them into a DateTime is left to the read
        /// delegate.
        /// </summary>
        public RspState GetSystemTime(out DateTime value)
        {
            return ProcessCommand(AnalogOutputRegister.SystemTime, 0, 7, out value);
        }

        /// <summary>
        /// One register per channel, so channel 1 maps to offset 0.
        /// </summary>
        public RspState GetTempAveraging(int channel, out byte value)
        {
            return ProcessCommand(AnalogOutputRegister.TempAveraging, channel - 1, 1, out value);
        }

        public RspState GetTempOffset(int channel, out short value)
        {
            return ProcessCommand(AnalogOutputRegister.TempOffset, channel - 1, 1, out value);
        }

        /// <summary>
        /// Changes the caller's BitArray in place so exactly ChannelLength coils are written: extra
        /// bits are dropped and missing bits are added as false, e.g. 10 bits become 8 when
        /// ChannelLength is 8.
        /// </summary>
        public RspState SetActiveChannel(BitArray value)
        {
            if(value.Length != ChannelLength)
                value.Length = (int)ChannelLength;

            return ProcessCommand(DiscreteOutputCoil.ActiveChannel, 0, value);
        }

        public RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            // Raw values are the limits times 10, so 25 is written as 250. The product is an int
            // cast to short, which wraps in an unchecked context for limits beyond ±3276. Min is
            // written before Max, and a result other than Ok on Min skips Max.
            RspState error = ProcessCommand(AnalogOutputRegister.AnalogOut_Min, channel - 1, (short)(value.Min * 10));
            if(error != RspState.Ok)
                return error;

            return ProcessCommand(AnalogOutputRegister.AnalogOut_Max, channel - 1, (short)(value.Max * 10));
        }

        public RspState SetAutoIntegration(bool value)
        {
            return ProcessCommand(DiscreteOutputCoil.AutoIntegration, 0, value);
        }

        public RspState SetChannelSwitchTime(ushort value)
        {
            return ProcessCommand(AnalogOutputRegister.ChannelSwitchTime, 0, value);
        }

        public RspState SetDebugFlag(BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoil.DebugFlag, 0, value);
        }

        public RspState SetIntegrationTime(int channel, ushort value)
        {
            return ProcessCommand(AnalogOutputRegister.IntegrationTimes, channel - 1, value);
        }

        public RspState SetLogConfig(ILogConfig value)
        {
            // The mode register is written first. In interval mode, the interval register follows.
            RspState error = ProcessCommand(AnalogOutputRegister.LogConfig, 0, value.Modus);
            if(error != RspState.Ok || value.Modus != DeviceLogMode.Interval)
                return error;
            return ProcessCommand(AnalogOutputRegister.LogInterval, 0, value.Interval);
        }

        public RspState SetRelay3Target(BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoil.Relay3Target, 0, value);
        }

        public RspState SetRelay4Target(BitArray value)
        {
            return ProcessCommand(DiscreteOutputCoil.Relay4Target, 0, value);
        }

        /// <summary>
        /// Writes value[0], value[1] and value[2] to the three relay coils in that order, stopping
        /// at the first result other than Ok. A BitArray shorter than three bits makes the indexer
        /// throw.
        /// </summary>
        public RspState SetRelayConfig(int channel, BitArray value)
        {
            RspState error = ProcessCommand(DiscreteOutputCoil.RelayBlockingInt, channel - 1, value[0]);
            if(error != RspState.Ok)
                return error;

            error = ProcessCommand(DiscreteOutputCoil.RelayIntMode, channel - 1, value[1]);
            if(error != RspState.Ok)
                return error;

            return ProcessCommand(DiscreteOutputCoil.RelayOutputMode, channel - 1, value[2]);
        }

        /// <summary>
        /// Same factor of 10, short cast and Min-then-Max order as SetAnalogOut, on the relay
        /// threshold registers.
        /// </summary>
        public RspState SetRelayOut(int channel, ILimits<short> value)
        {
            RspState error = ProcessCommand(AnalogOutputRegister.RelayOut_Min, channel - 1, (short)(value.Min * 10));
            if(error != RspState.Ok)
                return error;

            return ProcessCommand(AnalogOutputRegister.RelayOut_Max, channel - 1, (short)(value.Max * 10));
        }

        public RspState SetShortCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            // Sorts the caller's list in place with CalibPointComp, so the caller sees the new
            // order after the call.
            values.Sort(new CalibPointComp());

            RspState error;
            List<uint> edges = values.Select(x => x.Edge).ToList();
            // Pads to 16 entries with zero edges. Because GetCalibrationLUT stops at the first
            // zero edge, a point whose own edge is 0 also ends the table when read back.
            for(int i = edges.Count; i < 16; i++)
                edges.Add(0);
            // Edges are written before temperatures, so a failed temperature write leaves the new
            // edges already in place.
            error = ProcessCommand(AnalogOutputRegister.CalibEdges, 32 * (channel - 1), edges);
            if(error != RspState.Ok)
                return error;

            List<short> temps = values.Select(x => x.Temp).ToList();
            for(int i = temps.Count; i < 16; i++)
                temps.Add(0);
            return ProcessCommand(AnalogOutputRegister.CalibTemps, 32 * (channel - 1), temps);
        }

        public RspState SetSpecAveraging(byte value)
        {
            return ProcessCommand(AnalogOutputRegister.SpecAveraging, 0, value);
        }

        public RspState SetSpecSmooth(byte value)
        {
            return ProcessCommand(AnalogOutputRegister.SpecSmooth, 0, value);
        }

        public RspState SetSystemTime(DateTime value)
        {
            return ProcessCommand(AnalogOutputRegister.SystemTime, 0, value);
        }

        public RspState SetTempAveraging(int channel, byte value)
        {
            return ProcessCommand(AnalogOutputRegister.TempAveraging, channel - 1, value);
        }

        public RspState SetTempOffset(int channel, short value)
        {
            return ProcessCommand(AnalogOutputRegister.TempOffset, channel - 1, value);
        }

        /// <summary>
        /// Every read overload follows one pattern: the argument array ends with a null slot for
        /// the delegate's out parameter. DynamicInvoke copies by-reference results back into the
        /// array, so pars.Last() holds the read value afterwards and is cast to T. The cast throws
        /// if the delegate's value does not fit T, and exceptions from the delegate reach the
        /// caller wrapped in TargetInvocationException.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogInputRegister register, int offset, int length, out T value)
        {
            RspState error;
            object[] pars = new object[] { register, BusAddr, offset, length, null };

            if(ReadAnalogInputRegister.TryGetValue(register, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
                value = (T)pars.Last();
            }
            else
            {
                error = RspState.FunctionNotAvailable;
                value = default(T);
            }

            return error;
        }

        /// <summary>
        /// Write overloads have no length slot; the value is boxed and passed last, so how many
        /// registers it covers is left to the delegate.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogOutputRegister register, int offset, T value)
        {
            RspState error;
            object[] pars = new object[] { register, BusAddr, offset, value };

            if(WriteAnalogOutputHoldingRegister.TryGetValue(register, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
            }
            else
            {
                error = RspState.FunctionNotAvailable;
            }

            return error;
        }

        /// <summary>
        /// Same read pattern, but looks up holding registers, the same register set the write
        /// overload above targets.
        /// </summary>
        private RspState ProcessCommand<T>(AnalogOutputRegister register, int offset, int length, out T value)
        {
            RspState error;
            object[] pars = new object[] { register, BusAddr, offset, length, null };

            if(ReadAnalogOutputHoldingRegister.TryGetValue(register, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
                value = (T)pars.Last();
            }
            else
            {
                error = RspState.FunctionNotAvailable;
                value = default(T);
            }

            return error;
        }

        /// <summary>
        /// Coil reads follow the same pattern; in this class T is BitArray for multi-coil reads and
        /// bool for single-coil reads.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteOutputCoil coil, int offset, int length, out T value)
        {
            RspState error;
            object[] pars = new object[] { coil, BusAddr, offset, length, null };
            
            if(ReadDiscreteOutputCoils.TryGetValue(coil, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
                value = (T) pars.Last();
            }
            else
            {
                error = RspState.FunctionNotAvailable;
                value = default(T);
            }

            return error;
        }

        /// <summary>
        /// Coil writes pass a bool or BitArray as the last argument, with no explicit length.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteOutputCoil coil, int offset, T value)
        {
            RspState error;
            object[] pars = new object[] { coil, BusAddr, offset, value };

            if(WriteDiscreteOutputCoils.TryGetValue(coil, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
            }
            else
            {
                error = RspState.FunctionNotAvailable;
            }

            return error;
        }

        /// <summary>
        /// Read-only input coils, which have no write overload here.
        /// </summary>
        private RspState ProcessCommand<T>(DiscreteInputCoil coil, int offset, int length, out T value)
        {
            RspState error;
            object[] pars = new object[] { coil, BusAddr, offset, length, null };

            if(ReadDiscreteInputCoils.TryGetValue(coil, out Delegate func))
            {
                error = (RspState)func.DynamicInvoke(pars);
                value = (T)pars.Last();
            }
            else
            {
                error = RspState.FunctionNotAvailable;
                value = default(T);
            }

            return error;
        }
    }
}
