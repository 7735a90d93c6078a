/*
 * Gives each device setting and measurement a typed method that names one AsciiCommandV1 value and
 * hands it to ProcessRead or ProcessWrite. Those two look up the matching handler in CommandSetV1
 * and let it build the command text with the current BusAddr. They then send it through the
 * inherited Send or SendAndRead, which handle retries and acknowledgements. For reads the out
 * parameter's type selects the handler, and only an Ok exchange is parsed. Failures at lookup,
 * build or transport come back as an RspState.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;

namespace Belsator.Device.Models.Ascii
{
    public class BelsatorAsciiV1 : AsciiCom, IBelsatorCom, IBelsatorComSpecExtension, IBelsatorComCalibExtension
    {
        /// <summary>
        /// One command set per instance, mapping V1 command enums to the read and write handlers
        /// used by ProcessRead and ProcessWrite.
        /// </summary>
        private readonly CommandSetV1 commandSet;
        public BelsatorAsciiV1(BelsatorItem belsator, IComSettings settings) : base(belsator, settings)
        {
            commandSet = new CommandSetV1();
        }
        public RspState GetActiveChannel(out BitArray value)
        {
            return ProcessRead(AsciiCommandV1.GetActiveChannel, out value);
        }
        public RspState GetActualChannel(out byte value)
        {
            return ProcessRead(AsciiCommandV1.GetActualChannel, out value);
        }

        public RspState GetActualTemp(int channel, out INewValue<short> value)
        {
            // The channel number is forwarded as the only parameter to the read handler and is not
            // range-checked here.
            return ProcessRead(AsciiCommandV1.GetActualTemp, out value, channel);
        }
        public RspState GetActualTemps(out List<short?> values)
        {
            // All channels are read in one exchange; the element type is short?, so single entries
            // may be null after parsing.
            return ProcessRead(AsciiCommandV1.GetActualTemps, out values);
        }

        public RspState GetAnalogForm(out AnalogOutputType value)
        {
            return ProcessRead(AsciiCommandV1.GetAnalogForm, out value);
        }

        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            return ProcessRead(AsciiCommandV1.GetAnalogOut, out value, channel);
        }
        public RspState GetAutoIntegration(out bool value)
        {
            // AutomaticIntegration, like ChannelSwitchTime, ModbusID, SpecAveraging, SpecSmooth,
            // MeasureAverage and SetRTC, serves both reading and writing. The read and write
            // dictionaries are separate, so the same enum value picks a different handler in each.
            return ProcessRead(AsciiCommandV1.AutomaticIntegration, out value);
        }

        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            return ProcessRead(AsciiCommandV1.GetAverageTemp, out value, channel);
        }
        public RspState GetAverageTemps(out List<short?> values)
        {
            return ProcessRead(AsciiCommandV1.GetAverageTemps, out values);
        }

        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            return ProcessRead(AsciiCommandV1.GetCalibrationLUT, out values, channel);
        }

        public RspState GetCCDTemp(out byte value)
        {
            return ProcessRead(AsciiCommandV1.GetCCDTemp, out value);
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return ProcessRead(AsciiCommandV1.ChannelSwitchTime, out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            return ProcessRead(AsciiCommandV1.GetDebugFlag, out value);
        }
        public RspState GetDebugVariables(out List<short?> values)
        {
            return ProcessRead(AsciiCommandV1.GetDebugVariables, out values);
        }

        public RspState GetEdge(int channel, out INewValue<ushort> value)
        {
            return ProcessRead(AsciiCommandV1.GetEdge, out value, channel);
        }
        public RspState GetEdges(out List<short?> values)
        {
            return ProcessRead(AsciiCommandV1.GetEdges, out values);
        }

        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            return ProcessRead(AsciiCommandV1.GetIntegrationTimes, out values);
        }
        public RspState GetLogConfig(out ILogConfig value)
        {
            return ProcessRead(AsciiCommandV1.GetLogConfig, out value);
        }

        public RspState GetModbusID(out byte value)
        {
            return ProcessRead(AsciiCommandV1.ModbusID, out value);
        }
        public RspState GetOffset(int channel, out short value)
        {
            return ProcessRead(AsciiCommandV1.GetTempOffset, out value, channel);
        }

        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            return ProcessRead(AsciiCommandV1.GetRelayConfig, out value, channel);
        }
        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            return ProcessRead(AsciiCommandV1.GetRelayOut, out value, channel);
        }

        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            // Both relay targets come back together as a pair of bit arrays from a single
            // exchange.
            return ProcessRead(AsciiCommandV1.GetRelayTarget, out values);
        }

        public RspState GetSpecAveraging(out byte value)
        {
            return ProcessRead(AsciiCommandV1.SpecAveraging, out value);
        }
        public RspState GetSpecSmooth(out byte value)
        {
            return ProcessRead(AsciiCommandV1.SpecSmooth, out value);
        }
        public RspState GetSpectrum(int derivation, int startIndex, out List<Point> spectrumPart)
        {
            // Derivation and start index are passed in that order, so the read handler receives
            // derivation as parameters[0] and startIndex as parameters[1].
            return ProcessRead(AsciiCommandV1.GetSpecPart, out spectrumPart, derivation, startIndex);
        }

        public RspState GetSystemTime(out DateTime value)
        {
            return ProcessRead(AsciiCommandV1.SetRTC, out value);
        }

        public RspState GetTempAveraging(int channel, out byte value)
        {
            return ProcessRead(AsciiCommandV1.MeasureAverage, out value, channel);
        }

        public RspState ProcessRead<T>(Enum cmd, out T result, params object[] parameters)
        {
            // result is an out parameter and must be assigned before any early return, so callers
            // get default(T) on every failure path.
            result = default;

            // The lookup matches both the enum value and T. Asking for a command with an out type
            // other than the one its handler was registered with therefore also ends as
            // UnSupportedCommand, not as a cast error.
            if (!commandSet.TryGetReadHandler<T>(cmd, out var handler))
            {
                Logger.WriteError(RspState.UnSupportedCommand, $"Konnte keinen ReadHandler finden zu {cmd}");
                return RspState.UnSupportedCommand;
            }

            // BusAddr is read at call time, so after SetNextAddr the same method talks to the next
            // address.
            if (!handler.TryBuildCommand(cmd, BusAddr, out var command, parameters))
            {
                Logger.WriteError(RspState.BadCommandType, $"Konnte kein BuildCommand finden zu {cmd} mit {parameters}");
                return RspState.BadCommandType;
            }

            // SendAndRead hands back only the data line; the trailing acknowledgement has already
            // been checked there.
            var status = SendAndRead(command, out var strRSP);

            if (status == RspState.Ok)
            {
                // The state from ParseResponse is returned unchanged, so an Ok transport result
                // alone does not make the call Ok.
                return handler.ParseResponse(strRSP, out result);
            }
            else
            {
                return status;
            }
        }

        /// <summary>
        /// Writes have no out type, so the handler is chosen by the enum value alone; unlike
        /// ProcessRead, these failure paths log nothing here.
        /// </summary>
        public RspState ProcessWrite(Enum cmd, params object[] parameters)
        {
            if (!commandSet.TryGetWriteHandler(cmd, out var handler))
            {
                return RspState.UnSupportedCommand;
            }

            if (!handler.TryBuildCommand(cmd, BusAddr, out var command, parameters))
            {
                return RspState.BadCommandType;
            }

            // Send reports Ok only when the device answers with the *00 acknowledgement; other
            // replies end as NoDevice, WriteAbort or a transport error state.
            return Send(command);
        }

        public  RspState SetActiveChannel(BitArray value)
        {
            return ProcessWrite(AsciiCommandV1.SetActiveChannel, value);
        }

        public  RspState SetAnalogForm(AnalogOutputType value)
        {
            return ProcessWrite(AsciiCommandV1.SetAnalogForm, value);
        }

        public  RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            // Channel-addressed writes pass the channel first and the value second, the order the
            // two-parameter channel handler in this document expects.
            return ProcessWrite(AsciiCommandV1.SetAnalogOut, channel, value);
        }

        public RspState SetAutoIntegration(bool value)
        {
            return ProcessWrite(AsciiCommandV1.AutomaticIntegration, value);
        }

        public  RspState SetCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            // The whole point list travels as one parameter after the channel, so the table is
            // written with a single Send.
            return ProcessWrite(AsciiCommandV1.SetCalibrationLUT, channel, values);
        }

        public  RspState SetChannelSwitchTime(ushort value)
        {
            return ProcessWrite(AsciiCommandV1.ChannelSwitchTime, value);
        }

        public  RspState SetDebugFlag(BitArray value)
        {
            return ProcessWrite(AsciiCommandV1.SetDebugFlag, value);
        }

        public  RspState SetIntegrationTime(int channel, ushort value)
        {
            return ProcessWrite(AsciiCommandV1.SetIntegrationTime, channel, value);
        }

        public  RspState SetLogConfig(ILogConfig value)
        {
            return ProcessWrite(AsciiCommandV1.SetLogConfig, value);
        }

        public RspState SetModbusID(byte value)
        {
            return ProcessWrite(AsciiCommandV1.ModbusID, value);
        }

        public  RspState SetRelay3Target(BitArray value)
        {
            // The relay number 3 goes in the channel position, so the handler sees (3, value) just
            // like a channel write.
            return ProcessWrite(AsciiCommandV1.SetRelayTarget, 3, value);
        }

        public  RspState SetRelay4Target(BitArray value)
        {
            return ProcessWrite(AsciiCommandV1.SetRelayTarget, 4, value);
        }

        public  RspState SetRelayConfig(int channel, BitArray value)
        {
            return ProcessWrite(AsciiCommandV1.SetRelayConfig, channel, value);
        }

        public  RspState SetRelayOut(int channel, ILimits<short> value)
        {
            return ProcessWrite(AsciiCommandV1.SetRelayOut, channel, value);
        }

        public  RspState SetSerialNumber(string value)
        {
            return ProcessWrite(AsciiCommandV1.SetSerialNumber, value);
        }

        public  RspState SetSpecAveraging(byte value)
        {
            return ProcessWrite(AsciiCommandV1.SpecAveraging, value);
        }

        public  RspState SetSpecSmooth(byte value)
        {
            return ProcessWrite(AsciiCommandV1.SpecSmooth, value);
        }

        public  RspState SetSystemTime(DateTime value)
        {
            return ProcessWrite(AsciiCommandV1.SetRTC, value);
        }

        public  RspState SetTempAveraging(int channel, byte value)
        {
            return ProcessWrite(AsciiCommandV1.MeasureAverage, channel, value);
        }

        public  RspState SetTempOffset(int channel, short value)
        {
            return ProcessWrite(AsciiCommandV1.SetTempOffset, channel, value);
        }

        // Operations this protocol class does not offer: they answer UnSupportedCommand without
        // sending anything, so the callers take their own error path.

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

        public RspState SetRelayLogic(int relay, IRelayLogic value)
        {
            return RspState.UnSupportedCommand;
        }

        public RspState SetRelayState(int relay, bool value)
        {
            return RspState.UnSupportedCommand;
        }
    }
}
