/*
 * Wraps the second-generation ASCII protocol of one device in typed get and set methods. Every
 * getter passes an AsciiCommandV2 value and its arguments to ProcessRead. ProcessRead asks the
 * shared CommandSetV2 for a read handler that matches both the command and the requested result
 * type, builds the request for the device's bus address, sends it and lets the handler parse the
 * reply. Every setter goes through ProcessWrite in the same way but only sends. The methods share
 * no state besides the command set and the connection from AsciiCom, so they can be called in any
 * order.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Records;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Belsator.Device.Models.Ascii
{
    public class BelsatorAsciiV2 : AsciiCom, IBelsatorCom, IBelsatorComCalibExtension, IBelsatorComSpecExtension
    {
        /// <summary>
        /// Registry of read and write handlers for AsciiCommandV2, created once per instance and
        /// only queried afterwards. A command or result type missing from it makes the calls below
        /// return Failure.
        /// </summary>
        private readonly CommandSetV2 commandSet;

        /// <summary>
        /// The base constructor receives the device item and settings first; the command set is
        /// built straight after, before any read or write can use it.
        /// </summary>
        public BelsatorAsciiV2(BelsatorItem belsator, IComSettings settings) : base(belsator, settings)
        {
            commandSet = new CommandSetV2();
        }

        public RspState GetActiveChannel(out BitArray value)
        {
            return ProcessRead(AsciiCommandV2.ActiveChannel, out value);
        }

        public RspState GetActualChannel(out byte value)
        {
            return ProcessRead(AsciiCommandV2.ActualChannel, out value);
        }

        /// <summary>
        /// The channel plus a second argument of 0 asks ReadActualTemp for the current reading; the
        /// same command with 1 gives the averaged one. The handler returns either one value or a
        /// list, and only a TempSingle fills value. On any other result value stays null, while the
        /// state is still returned.
        /// </summary>
        public RspState GetActualTemp(int channel, out INewValue<short> value)
        {
            value = null;
            RspState state = ProcessRead(AsciiCommandV2.ReadActualTemp, out IReadTempResult result, channel, 0);
            if (result is TempSingle single)
            {
                value = single.Value;
            }
            return state;
        }

        public RspState GetActualTemps(out List<short?> values)
        {
            values = null;
            // Channel 0 requests every channel at once; values stays null unless the handler
            // yields a TempList.
            RspState state = ProcessRead(AsciiCommandV2.ReadActualTemp, out IReadTempResult result, 0, 0);
            if (result is TempList list)
            {
                values = list.Values;
            }
            return state;
        }

        public RspState GetAnalogForm(out AnalogOutputType value)
        {
            return ProcessRead(AsciiCommandV2.AnalogForm, out value);
        }

        public RspState GetAnalogOut(int channel, out ILimits<short> value)
        {
            return ProcessRead(AsciiCommandV2.AnalogOut, out value, channel);
        }

        public RspState GetAutoIntegration(out bool value)
        {
            return ProcessRead(AsciiCommandV2.AutoIntegration, out value);
        }

        public RspState GetAverageTemp(int channel, out INewValue<short> value)
        {
            value = null;
            // Same request as GetActualTemp except for the trailing 1, which selects the averaged
            // temperature.
            RspState state = ProcessRead(AsciiCommandV2.ReadActualTemp, out IReadTempResult result, channel, 1);
            if (result is TempSingle single)
            {
                value = single.Value;
            }
            return state;
        }

        public RspState GetAverageTemps(out List<short?> values)
        {
            values = null;
            RspState state = ProcessRead(AsciiCommandV2.ReadActualTemp, out IReadTempResult result, 0, 1);
            if (result is TempList list)
            {
                values = list.Values;
            }
            return state;
        }

        public RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values)
        {
            return ProcessRead(AsciiCommandV2.CalibrationLUT, out values, channel);
        }

        public RspState GetCCDTemp(out byte value)
        {
            return ProcessRead(AsciiCommandV2.CCDTemp, out value);
        }

        public RspState GetChannelSwitchTime(out ushort value)
        {
            return ProcessRead(AsciiCommandV2.ChannelSwitchTime, out value);
        }

        public RspState GetDebugFlag(out BitArray value)
        {
            return ProcessRead(AsciiCommandV2.DebugFlag, out value);
        }

        public RspState GetDebugVariables(out List<short?> values)
        {
            return ProcessRead(AsciiCommandV2.DebugVariables, out values);
        }

        public RspState GetEdge(int channel, out INewValue<ushort> value)
        {
            value = null;
            // ReadEdge takes only the channel; an EdgeSingle result fills value, and anything else
            // leaves it null.
            RspState state = ProcessRead(AsciiCommandV2.ReadEdge, out IReadEdgeResult result, channel);
            if (result is EdgeSingle single)
            {
                value = single.Value;
            }
            return state;
        }

        public RspState GetEdges(out List<short?> values)
        {
            values = null;
            RspState state = ProcessRead(AsciiCommandV2.ReadEdge, out IReadEdgeResult result, 0);
            if (result is EdgeList list)
            {
                values = list.Values;
            }
            return state;
        }

        public RspState GetIntegrationTime(int channel, out ushort value)
        {
            return ProcessRead(AsciiCommandV2.IntegrationTime, out value, channel);
        }

        public RspState GetIntegrationTimes(out List<ushort> values)
        {
            // Channel 0 with a List<ushort> result makes the command set supply the list handler
            // of IntegrationTime, so the same command returns every channel. The handler is chosen
            // by result type, not by channel alone.
            return ProcessRead(AsciiCommandV2.IntegrationTime, out values, 0);
        }

        public RspState GetLogConfig(out ILogConfig value)
        {
            return ProcessRead(AsciiCommandV2.LogConfig, out value);
        }

        public RspState GetModbusID(out byte value)
        {
            return ProcessRead(AsciiCommandV2.ModbusID, out value);
        }

        public RspState GetOffset(int channel, out short value)
        {
            return ProcessRead(AsciiCommandV2.Offset, out value, channel);
        }

        public RspState GetOffsets(int channel, out List<short> value)
        {
            return ProcessRead(AsciiCommandV2.Offset, out value, 0);
        }

        public RspState GetRelayConfig(int channel, out BitArray value)
        {
            return ProcessRead(AsciiCommandV2.RelayConfig, out value, channel);
        }

        public RspState GetRelayLogic(int channel, out IRelayLogic value)
        {
            return ProcessRead(AsciiCommandV2.RelayLogic, out value, channel);
        }

        public RspState GetRelayLogics(out List<IRelayLogic> values)
        {
            // No channel is passed, unlike GetRelayLogic; the List<IRelayLogic> result type
            // selects which registered handler builds and parses the request.
            return ProcessRead<List<IRelayLogic>>(AsciiCommandV2.RelayLogic, out values);
        }

        public RspState GetRelayOut(int channel, out ILimits<short> value)
        {
            return ProcessRead(AsciiCommandV2.RelayOut, out value, channel);
        }

        public RspState GetRelayState(out BitArray value)
        {
            return ProcessRead(AsciiCommandV2.RelayState, out value);
        }

        public RspState GetSignalStrength(int channel, out byte value)
        {
            value = 0;
            // value starts at 0 because it is a byte, and it keeps 0 unless the result is a
            // SignalSingle, so check the returned state before trusting a 0.
            RspState state = ProcessRead(AsciiCommandV2.ReadMinNotch, out IReadSignalResult result, channel);

            if (result is SignalSingle single)
            {
                value = single.Value;
            }
            return state;
        }

        public RspState GetSignalStrengths(out List<short?> values)
        {
            values = null;
            RspState state = ProcessRead(AsciiCommandV2.ReadMinNotch, out IReadSignalResult result, 0);
            if (result is SignalList list)
            {
                values = list.Values;
            }
            return state;
        }

        public RspState GetSpecAveraging(out byte value)
        {
            return ProcessRead(AsciiCommandV2.SpecAveraging, out value);
        }

        public RspState GetSpecSmooth(out byte value)
        {
            return ProcessRead(AsciiCommandV2.SpecSmooth, out value);
        }

        public RspState GetSpectrum(int derivation, int startIndex, out List<Point> spectrumPart)
        {
            // derivation and startIndex are forwarded in that order to the Spectrum handler, which
            // builds the request and parses the reply into points.
            return ProcessRead(AsciiCommandV2.Spectrum, out spectrumPart, derivation, startIndex);
        }

        public RspState GetSystemTime(out System.DateTime value)
        {
            return ProcessRead(AsciiCommandV2.SystemTime, out value);
        }

        public RspState GetTempAveraging(int channel, out byte value)
        {
            return ProcessRead(AsciiCommandV2.TempAveraging, out value, channel);
        }

        /// <summary>
        /// Shared read path. result is reset to default first, so every early return leaves it
        /// defined. The handler lookup is keyed on both cmd and T, so asking for a type the handler
        /// does not produce fails at the lookup with Failure, before anything is sent.
        /// </summary>
        public RspState ProcessRead<T>(System.Enum cmd, out T result, params object[] parameters)
        {
            result = default;

            if (!commandSet.TryGetReadHandler(cmd, out IReadCommandHandler<T> handler))
            {
                return RspState.Failure;
            }

            // parameters reach the handler unchecked; it decides whether their count and types
            // fit, and if they don't it returns false, giving CreatingCommandFailed.
            if (!handler.TryBuildCommand(cmd, BusAddr, out string command, parameters))
            {
                return RspState.CreatingCommandFailed;
            }

            RspState state = SendAndRead(command, out string response);

            // Only Ack means a reply arrived to parse; the handler's own state then replaces it,
            // for example Value on a successful parse. Any other send state is passed through with
            // result still default.
            return state == RspState.Ack ? handler.ParseResponse(response, out result) : state;
        }

        /// <summary>
        /// Write path mirroring ProcessRead, with the lookup keyed on cmd alone because nothing is
        /// parsed. Send transmits the built command and its state is returned directly; no response
        /// text reaches the caller.
        /// </summary>
        public RspState ProcessWrite(System.Enum cmd, params object[] parameters)
        {
            if (!commandSet.TryGetWriteHandler(cmd, out IWriteCommandHandler handler))
            {
                return RspState.Failure;
            }

            if (!handler.TryBuildCommand(cmd, BusAddr, out string command, parameters))
            {
                return RspState.CreatingCommandFailed;
            }

            return Send(command);
        }

        public RspState SetActiveChannel(BitArray value)
        {
            return ProcessWrite(AsciiCommandV2.ActiveChannel, value);
        }

        public RspState SetAnalogForm(AnalogOutputType value)
        {
            return ProcessWrite(AsciiCommandV2.AnalogForm, value);
        }

        public RspState SetAnalogOut(int channel, ILimits<short> value)
        {
            // Channel-qualified setters pass the channel first and the value second. The write
            // handlers shown here check an (int, value) pair in exactly that order, so swapping
            // the two makes the command build fail.
            return ProcessWrite(AsciiCommandV2.AnalogOut, channel, value);
        }

        public RspState SetAutoIntegration(bool value)
        {
            return ProcessWrite(AsciiCommandV2.AutoIntegration, value);
        }

        public RspState SetCalibrationLUT(int channel, List<ICalibPoint> values)
        {
            return ProcessWrite(AsciiCommandV2.CalibrationLUT, channel, values);
        }

        public RspState SetChannelSwitchTime(ushort value)
        {
            return ProcessWrite(AsciiCommandV2.ChannelSwitchTime, value);
        }

        public RspState SetDebugFlag(BitArray value)
        {
            return ProcessWrite(AsciiCommandV2.DebugFlag, value);
        }

        public RspState SetIntegrationTime(int channel, ushort value)
        {
            return ProcessWrite(AsciiCommandV2.IntegrationTime, channel, value);
        }

        public RspState SetLogConfig(ILogConfig value)
        {
            return ProcessWrite(AsciiCommandV2.LogConfig, value);
        }

        public RspState SetModbusID(byte value)
        {
            return ProcessWrite(AsciiCommandV2.ModbusID, value);
        }

        public RspState SetRelayConfig(int channel, BitArray value)
        {
            return ProcessWrite(AsciiCommandV2.RelayConfig, channel, value);
        }

        public RspState SetRelayLogic(int relay, IRelayLogic value)
        {
            // The relay number goes in the first parameter, the slot where channel-qualified
            // commands put the channel.
            return ProcessWrite(AsciiCommandV2.RelayLogic, relay, value);
        }

        public RspState SetRelayOut(int channel, ILimits<short> value)
        {
            return ProcessWrite(AsciiCommandV2.RelayOut, channel, value);
        }

        public RspState SetRelayState(int relay, bool value)
        {
            return ProcessWrite(AsciiCommandV2.RelayState, relay, value);
        }

        public RspState SetSerialNumber(string value)
        {
            return ProcessWrite(AsciiCommandV2.SerialNumber, value);
        }

        public RspState SetSpecAveraging(byte value)
        {
            return ProcessWrite(AsciiCommandV2.SpecAveraging, value);
        }

        public RspState SetSpecSmooth(byte value)
        {
            return ProcessWrite(AsciiCommandV2.SpecSmooth, value);
        }

        public RspState SetSystemTime(System.DateTime value)
        {
            return ProcessWrite(AsciiCommandV2.SystemTime, value);
        }

        public RspState SetTempAveraging(int channel, byte value)
        {
            return ProcessWrite(AsciiCommandV2.TempAveraging, channel, value);
        }

        public RspState SetTempOffset(int channel, short value)
        {
            return ProcessWrite(AsciiCommandV2.Offset, channel, value);
        }

        // Operations this protocol class does not offer: they answer UnSupportedCommand without
        // sending anything, so the callers take their own error path.

        public RspState GetRelayTarget(out Tuple<BitArray, BitArray> values)
        {
            values = null;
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
    }
}
