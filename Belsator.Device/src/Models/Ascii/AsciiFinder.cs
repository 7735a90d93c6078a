/*
 * Identifies a device on a port using read commands only. It reads the channel number, the
 * firmware and library releases, the hardware configuration, the model name and the serial number.
 * Three probes only report whether the analog, relay and logging queries succeed. Every method
 * goes through ProcessRead, which looks up a handler in a CommandSetFinder keyed on the
 * AsciiBaseReadCommand and the result type, sends the built request to BusAddr, and parses the
 * reply only after an Ack. Nothing is written to the device.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using System.Collections.Generic;

namespace Belsator.Device.Models.Ascii
{
    public class AsciiFinder : AsciiCom, IBelsatorComFinder
    {
        private readonly CommandSetFinder commandSet;

        /// <summary>
        /// Always Ascii, whichever constructor was used.
        /// </summary>
        public ComType CommunicationType { get => ComType.Ascii; }

        #region Constructor

        /// <summary>
        /// The three constructors mirror AsciiCom's overloads: port only, a byte number, or a set
        /// of addresses. Each builds its own command set.
        /// </summary>
        public AsciiFinder(string portName, IComSettings settings) : base(portName, settings)
        {
            commandSet = new CommandSetFinder();
        }

        public AsciiFinder(string portName, IComSettings settings, byte number) : base(portName, settings, number)
        {
            commandSet = new CommandSetFinder();
        }

        public AsciiFinder(string portName, IComSettings settings, IEnumerable<int> addr) : base(portName, settings, addr)
        {
            commandSet = new CommandSetFinder();
        }

        #endregion

        public bool GetAnalogAck()
        {
            // Asks for the analog limits of channel 1 and discards them. Only the final state is
            // compared, so a send failure, or any parse state other than Value, gives false.
            RspState state = ProcessRead<ILimits<short>>(AsciiBaseReadCommand.AnalogOut, out _, 1);
            return state == RspState.Value; // I.e. success
        }

        public RspState GetChannelNumber(out byte value)
        {
            return ProcessRead(AsciiBaseReadCommand.ChannelNumber, out value);
        }

        public RspState GetFirmwareRelease(out string value)
        {
            return ProcessRead(AsciiBaseReadCommand.FirmwareRelease, out value);
        }

        public RspState GetHardwareConfiguration(out System.Collections.BitArray value)
        {
            return ProcessRead(AsciiBaseReadCommand.HardwareConfiguration, out value);
        }

        public RspState GetLibraryRelease(out string value)
        {
            return ProcessRead(AsciiBaseReadCommand.LibraryRelease, out value);
        }

        public bool GetLoggingAck()
        {
            // The logging probe needs no channel, unlike the analog and relay probes.
            RspState state = ProcessRead<ILogConfig>(AsciiBaseReadCommand.LogConfig, out _);
            return state == RspState.Value; // I.e. success
        }

        public RspState GetModelName(out string value)
        {
            return ProcessRead(AsciiBaseReadCommand.ModelName, out value);
        }

        public bool GetRelayAck()
        {
            RspState state = ProcessRead<ILimits<short>>(AsciiBaseReadCommand.RelayOut, out _, 1);
            return state == RspState.Value; // I.e. success
        }

        public RspState GetSerialNumber(out string value)
        {
            return ProcessRead(AsciiBaseReadCommand.SerialNumber, out value);
        }

        public RspState ProcessRead<T>(System.Enum cmd, out T result, params object[] parameters)
        {
            result = default;

            if (!commandSet.TryGetReadHandler(cmd, out IReadCommandHandler<T> handler))
            {
                return RspState.Failure;
            }

            if (!handler.TryBuildCommand(cmd, BusAddr, out string command, parameters))
            {
                return RspState.CreatingCommandFailed;
            }

            RspState state = SendAndRead(command, out string response);

            // Same flow as BelsatorAsciiV2.ProcessRead, but handlers are resolved against
            // CommandSetFinder and AsciiBaseReadCommand values.
            return state == RspState.Ack ? handler.ParseResponse(response, out result) : state;
        }
    }
}
