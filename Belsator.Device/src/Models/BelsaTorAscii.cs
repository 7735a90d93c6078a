/*
 * Exposes the device's read and write operations over the ASCII protocol by mapping each public
 * call to a Command value. Calls are dispatched through the delegate tables
 * SingleAsciiReadCommands, EmptyAsciiReadCommands and AsciiWriteCommands. Getters go to the read
 * overloads of ProcessCommand, which build an object array of the command, BusAddr, any channel or
 * index arguments and a trailing null slot, then invoke the matching delegate dynamically and take
 * the result from the array's last element. Setters go to the write overloads, which put the value
 * itself last. A command with no registered delegate yields FUNCTION_NOT_IMPLEMENTED, and a read
 * also sets its out value to default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models
{
    /// <summary>
    /// Implements the base, calibration and spectrometer interfaces with one thin method per
    /// operation; all protocol work happens in the delegates reached through ProcessCommand.
    /// </summary>
    public class BelsaTorAscii : AsciiCom, IBelsaTorCom, IBelsatorComCalibExtension, IBelsatorComSpecExtension
    {
        /// <summary>
        /// Both arguments go straight to AsciiCom; BusAddr, read by every ProcessCommand overload,
        /// is not assigned in this class.
        /// </summary>
        public BelsaTorAscii(BelsaTorItem belsator, IComSettings settings) : base(belsator, settings)
        {
        }

        public RspState GetActiveChannel(out BitArray value)
        {
            return ProcessCommand(Command.EN_CHAN,
                out value);
        }

        public RspState GetActualChannel(out byte value)
        {
            return ProcessCommand(Command.ACT_CHAN,
                out value);
        }

        /// <summary>
        /// The channel travels as the int argument, so GET_TEMP must be registered in
        /// SingleAsciiReadCommands rather than in the no-argument table.
        /// </summary>
        public RspState GetActualTemp(int channel, out INewValue<short> value)
        {
            return ProcessCommand(Command.GET_TEMP, channel,
                out value);
        }

        public RspState GetActualTemps(out List<short?> values)
        {
            return ProcessCommand(Command.GET_ALL_TEMP,
                out values);
        }

        public RspState GetAnalogForm(out bool value)
        {
            return ProcessCommand(Command.CTRL_ANA_MODE,
                out value);
        }

        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            return ProcessCommand(Command.CTRL_ANA_OUT, channel,
                out value);
        }

        public RspState GetAutoIntegration(out bool value)
        {
            return ProcessCommand(Command.SPEC_INT_AUTO,
                out value);
        }

        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            return ProcessCommand(Command.AV_GET_TEMP, channel,
                out value);
        }

        public RspState GetAverageTemps(out List<short?> values)
        {
            return ProcessCommand(Command.AV_GET_ALL_TEMP,
                out values);
        }

        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            return ProcessCommand(Command.CAL_SENS_DEF, channel,
                out values);
        }

        public RspState GetCCDTemp(out byte value)
        {
            return ProcessCommand(Command.GET_ECM_TEMP,
                out value);
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return ProcessCommand(Command.SPEC_SW_TIME,
                out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            return ProcessCommand(Command.GET_CTRL_BITS,
                out value);
        }

        public RspState GetDebugVariables(out List<int?> values)
        {
            return ProcessCommand(Command.DEBUG,
                out values);
        }

        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            return ProcessCommand(Command.SPEC_INT_TIME,
                out values);
        }

        /// <summary>
        /// GET_TEMP_T1 takes a channel, while GetLastEdge_Old below sends GET_TEMP_T1_OLD with no
        /// channel and returns a plain uint instead of INewValue.
        /// </summary>
        public RspState GetLastEdge(int channel, out INewValue<uint> value)
        {
            return ProcessCommand(Command.GET_TEMP_T1, channel,
                out value);
        }

        public RspState GetLastEdge_Old(out uint value)
        {
            return ProcessCommand(Command.GET_TEMP_T1_OLD,
                out value);
        }

        public RspState GetLogConfig(out ILogConfig value)
        {
            return ProcessCommand(Command.LOG_CFG,
                out value);
        }

        public RspState GetModbusID(out byte value)
        {
            return ProcessCommand(Command.MODBUS_ID,
                out value);
        }

        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            return ProcessCommand(Command.CTRL_RELAY_MODE, channel,
                out value);
        }

        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            return ProcessCommand(Command.CTRL_RELAY_OUT, channel,
                out value);
        }

        /// <summary>
        /// Returns a pair of bit sets from one CTRL_RELAY_ACT read; the delegate must produce a
        /// Tuple of two BitArrays, or the cast in ProcessCommand fails.
        /// </summary>
        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            return ProcessCommand(Command.CTRL_RELAY_ACT,
                out values);
        }

        public RspState GetSerialNumber(out string value)
        {
            return ProcessCommand(Command.SN_READ,
                out value);
        }

        public RspState GetSpecAveraging(out byte value)
        {
            return ProcessCommand(Command.SPEC_AVRG,
                out value);
        }

        public RspState GetSpecSmooth(out byte value)
        {
            return ProcessCommand(Command.SPEC_SMTH,
                out value);
        }

        /// <summary>
        /// The only caller of the two-int read overload: derivation and startIndex are sent in that
        /// order, and the result holds one part of the spectrum starting at startIndex.
        /// </summary>
        public RspState GetSpectrum(int derivation, int startIndex, out List<Point> spectrumPart)
        {
            return ProcessCommand(Command.GET_SPECTRUM, derivation, startIndex,
                out spectrumPart);
        }

        /// <summary>
        /// The delegate must return a DateTime, because the boxed result is unboxed by a direct
        /// cast.
        /// </summary>
        public RspState GetSystemTime(out DateTime value)
        {
            return ProcessCommand(Command.CLOCK, out value);
        }

        public RspState GetTempAveraging(int channel, out byte value)
        {
            return ProcessCommand(Command.SENS_AVRG_TEMP, channel,
                out value);
        }

        public RspState GetTempOffset(int channel, out short value)
        {
            return ProcessCommand(Command.CAL_OFST_DEF, channel,
                out value);
        }

        public RspState SetActiveChannel(BitArray value)
        {
            return ProcessCommand(Command.SET_EN_CHAN, value);
        }

        public RspState SetAnalogForm(bool value)
        {
            return ProcessCommand(Command.SET_CTRL_ANA_MODE, value);
        }

        public RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            return ProcessCommand(Command.SET_CTRL_ANA_OUT, channel, value);
        }

        public RspState SetAutoIntegration(bool value)
        {
            return ProcessCommand(Command.SET_SPEC_INT_AUTO, value);
        }

        public RspState SetChannelSwitchTime(ushort value)
        {
            return ProcessCommand(Command.SET_SPEC_SW_TIME, value);
        }

        public RspState SetDebugFlag(BitArray value)
        {
            return ProcessCommand(Command.SET_CTRL_BITS, value);
        }

        public RspState SetIntegrationTime(int channel, ushort value)
        {
            return ProcessCommand(Command.SET_SPEC_INT_TIME, channel, value);
        }

        public RspState SetLogConfig(ILogConfig value)
        {
            return ProcessCommand(Command.SET_LOG_CFG, value);
        }

        /// <summary>
        /// The long and short LUT writes share the argument shape channel plus point list and
        /// differ only in the command sent, SET_CAL_LUT versus SET_CAL_LUT_SHORT.
        /// </summary>
        public RspState SetLongCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            return ProcessCommand(Command.SET_CAL_LUT, channel, values);
        }

        public RspState SetModbusID(byte value)
        {
            return ProcessCommand(Command.SET_MODBUS_ID, value);
        }

        /// <summary>
        /// The relay number 3 is passed in the int slot that other writes use for a channel, so
        /// SET_CTRL_OUT receives {cmd, BusAddr, 3, value}.
        /// </summary>
        public RspState SetRelay3Target(BitArray value)
        {
            return ProcessCommand(Command.SET_CTRL_OUT, 3, value);
        }

        /// <summary>
        /// Same as SetRelay3Target but with relay number 4 in the int slot.
        /// </summary>
        public RspState SetRelay4Target(BitArray value)
        {
            return ProcessCommand(Command.SET_CTRL_OUT, 4, value);
        }

        public RspState SetRelayConfig(int channel, BitArray value)
        {
            return ProcessCommand(Command.SET_CTRL_RELAY_MODE, channel, value);
        }

        public RspState SetRelayOut(int channel, ILimits<short> value)
        {
            return ProcessCommand(Command.SET_CTRL_RELAY_OUT, channel, value);
        }

        public RspState SetSerialNumber(string value)
        {
            return ProcessCommand(Command.SN_WRITE, value);
        }

        public RspState SetShortCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            return ProcessCommand(Command.SET_CAL_LUT_SHORT, channel, values);
        }

        public RspState SetSpecAveraging(byte value)
        {
            return ProcessCommand(Command.SET_SPEC_AVRG, value);
        }

        public RspState SetSpecSmooth(byte value)
        {
            return ProcessCommand(Command.SET_SPEC_SMTH, value);
        }

        public RspState SetSystemTime(DateTime value)
        {
            return ProcessCommand(Command.SET_CLOCK, value);
        }

        public RspState SetTempAveraging(int channel, byte value)
        {
            return ProcessCommand(Command.SET_SENS_AVRG_TEMP, channel, value);
        }

        public RspState SetTempOffset(int channel, short value)
        {
            return ProcessCommand(Command.SET_CAL_OFST_DEF, channel, value);
        }

        /// <summary>
        /// Read with one int argument, which every caller here uses for a channel. The delegate
        /// fills the trailing null slot through its out parameter, and DynamicInvoke copies that
        /// back into args, so args.Last() holds the result.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, int parameter, out T value)
        {
            var args = new object[] { cmd, BusAddr, parameter, null };
            if (SingleAsciiReadCommands.TryGetValue(cmd, out var method))
            {
                // The delegate's return value is cast to RspState, so every registered read
                // delegate must return RspState.
                var response = (RspState)method.DynamicInvoke(args);
                // The element must be of type T or the direct cast throws; a reference-type result
                // of null passes through as null.
                value = (T)args.Last();
                return response;
            }
            else
            {
                value = default;
                return RspState.FUNCTION_NOT_IMPLEMENTED;
            }
        }

        /// <summary>
        /// No-argument reads use EmptyAsciiReadCommands, a table separate from the one-argument
        /// reads, so a command found in one table is not found through the other.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, out T value)
        {
            // Three elements here versus four in the channel overload; the delegate's parameter
            // count must match, since DynamicInvoke checks the argument count.
            var args = new object[] { cmd, BusAddr, null };
            if (EmptyAsciiReadCommands.TryGetValue(cmd, out var method))
            {
                var response = (RspState)method.DynamicInvoke(args);
                value = (T)args.Last();
                return response;
            }
            else
            {
                value = default;
                return RspState.FUNCTION_NOT_IMPLEMENTED;
            }
        }

        /// <summary>
        /// Write with only a value: the value is boxed into args as the third element, and the
        /// delegate's RspState is returned unchanged, with nothing read back.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, T value)
        {
            var args = new object[] { cmd, BusAddr, value };
            // The braced block that follows is not an else branch; it is reached only when the
            // lookup fails, because the if statement already returns on success.
            if (AsciiWriteCommands.TryGetValue(cmd, out var method)) return (RspState)method.DynamicInvoke(args);
            {
                return RspState.FUNCTION_NOT_IMPLEMENTED;
            }
        }

        /// <summary>
        /// Write with an int before the value, used for channel settings and for the fixed relay
        /// numbers in SetRelay3Target and SetRelay4Target.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, int parameter, T value)
        {
            var args = new object[] { cmd, BusAddr, parameter, value };
            if (AsciiWriteCommands.TryGetValue(cmd, out var method)) return (RspState)method.DynamicInvoke(args);
            {
                return RspState.FUNCTION_NOT_IMPLEMENTED;
            }
        }

        /// <summary>
        /// Looks up SingleAsciiReadCommands, the same table as the one-argument read, so the
        /// GET_SPECTRUM delegate must accept five arguments: cmd, BusAddr, derivation, startIndex
        /// and the out list.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, int parameter, int parameter2, out T value)
        {
            var args = new object[] { cmd, BusAddr, parameter, parameter2, null };
            if (SingleAsciiReadCommands.TryGetValue(cmd, out var method))
            {
                var response = (RspState)method.DynamicInvoke(args);
                // As in the other reads, the out list comes back through the last array slot after
                // DynamicInvoke writes it there.
                value = (T)args.Last();
                return response;
            }
            else
            {
                value = default;
                return RspState.FUNCTION_NOT_IMPLEMENTED;
            }
        }
    }
}
