/*
 * What the program asks of a connected module, whatever its protocol (ASCII V1/V2, Modbus V1/V2):
 * open and close the port, read and write channels, limits, relays, logging and spectra. Every
 * call answers with the module's RspState.
 */
using Belsator.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Belsator.Interfaces
{
    /// <summary>
    /// Each getter returns an RspState and delivers its value through an out parameter. C# makes
    /// every implementation assign that out value before returning, even when the state reports a
    /// failure, so the RspState is the caller's only sign of whether the value holds a reading.
    /// </summary>
    public interface IBelsatorCom
    {
        /// <summary>
        /// Callers that leave out the argument pass false, so a close is marked as user-initiated
        /// only when true is passed explicitly.
        /// </summary>
        void Close(bool userClosed = false);
        ISerialPortState GetPortState();
        void Open();
        void Reassign();

        RspState GetActiveChannel(out BitArray value);
        RspState GetActualChannel(out byte value);
        /// <summary>
        /// The list getters return nullable shorts, so any entry may be null. The single-channel
        /// getters take a channel argument and return one value.
        /// </summary>
        RspState GetActualTemps(out List<short?> values);
        RspState GetAnalogForm(out AnalogOutputType value);
        RspState GetAnalogOut(int channel, out ILimits<short> value);
        RspState GetAutoIntegration(out bool value);
        RspState GetAverageTemp(int channel, out INewValue<short> value);
        RspState GetAverageTemps(out List<short?> values);
        RspState GetChannelSwitchTime(out ushort value);
        RspState GetDebugFlag(out BitArray value);
        RspState GetDebugVariables(out List<short?> values);
        RspState GetEdge(int channel, out INewValue<ushort> value);
        RspState GetEdges(out List<short?> values);
        RspState GetIntegrationTimes(out List<ushort> values);
        RspState GetLogConfig(out ILogConfig value);
        RspState GetModbusID(out byte value);
        RspState GetOffset(int channel, out short value);
        RspState GetRelayConfig(int channel, out BitArray value);
        RspState GetRelayLogic(int relay, out IRelayLogic value);
        RspState GetRelayOut(int channel, out ILimits<short> value);
        RspState GetRelayState(out BitArray value);
        RspState GetRelayTarget(out Tuple<BitArray, BitArray> values);
        RspState GetSignalStrength(int channel, out byte value);
        RspState GetSignalStrengths(out List<short?> values);
        RspState GetSpecAveraging(out byte value);
        RspState GetSpecSmooth(out byte value);
        /// <summary>
        /// Takes a derivation and a start index and returns a list of points, so a caller can ask
        /// for a spectrum in parts by moving startIndex.
        /// </summary>
        RspState GetSpectrum(int derivation, int startIndex, out List<Point> spectrumPart);
        RspState GetSystemTime(out DateTime value);
        RspState GetTempAveraging(int channel, out byte value);

        /// <summary>
        /// Setters take the new value as a parameter and report only an RspState; none of them
        /// returns the value the module stored.
        /// </summary>
        RspState SetActiveChannel(BitArray value);
        RspState SetAnalogForm(AnalogOutputType value);
        RspState SetAnalogOut(int channel, ILimits<short> value);
        RspState SetAutoIntegration(bool value);
        RspState SetChannelSwitchTime(ushort value);
        RspState SetDebugFlag(BitArray value);
        RspState SetIntegrationTime(int channel, ushort value);
        RspState SetLogConfig(ILogConfig value);
        RspState SetModbusID(byte value);
        /// <summary>
        /// Relays 3 and 4 each have their own target setter, while GetRelayTarget reads the targets
        /// back as one pair of BitArrays.
        /// </summary>
        RspState SetRelay3Target(BitArray value);
        RspState SetRelay4Target(BitArray value);
        RspState SetRelayConfig(int channel, BitArray value);
        RspState SetRelayLogic(int relay, IRelayLogic value);
        RspState SetRelayOut(int channel, ILimits<short> value);
        /// <summary>
        /// Switches one relay by index, whereas GetRelayState reads all relay states back in a
        /// single BitArray.
        /// </summary>
        RspState SetRelayState(int relay, bool value);
        RspState SetSerialNumber(string value);
        RspState SetSpecAveraging(byte value);
        RspState SetSpecSmooth(byte value);
        RspState SetSystemTime(DateTime value);
        RspState SetTempAveraging(int channel, byte value);
        RspState SetTempOffset(int channel, short value);
    }
}
