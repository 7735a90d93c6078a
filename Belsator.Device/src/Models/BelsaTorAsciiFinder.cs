/*
 * Answers device-discovery queries over the ASCII protocol by routing each request through command
 * tables inherited from AsciiCom. Queries that return a value look the command up in
 * EmptyAsciiReadCommands and invoke the stored delegate with the command, the bus address and an
 * output slot. Acknowledgement checks use SingleAsciiReadCommands with an extra argument of 1. A
 * command missing from its table yields NAK, or false, and no delegate is invoked.
 */
using System.Collections;
using System.Collections.Generic;
using Belsator.Enums;
using Belsator.Interfaces;
using static System.Linq.Enumerable;

namespace Belsator.Device.Models
{
    public class BelsaTorAsciiFinder : AsciiCom, IBelsaTorComFinder
    {
        #region Constructors
        public BelsaTorAsciiFinder(string portName, IComSettings settings) :
            base(portName, settings)
        { }

        public BelsaTorAsciiFinder(string portName, IComSettings settings, byte number) :
            base(portName, settings, number)
        { }

        public BelsaTorAsciiFinder(string portName, IComSettings settings, IEnumerable<int> addr) :
            base(portName, settings, addr)
        { }
        #endregion

        /// <summary>
        /// ASCII communications method
        /// </summary>
        public ComType CommunicationType => ComType.ASCII;

        public bool GetAnalogAck()
        {
            return ProcessCommand(Command.ReadOutputAnalogAck);
        }

        public RspState GetChannelNumber(out byte value)
        {
            return ProcessCommand(Command.ReadDiagChannels, out value);
        }

        public RspState GetFirmwareRelease(out string value)
        {
            return ProcessCommand(Command.ReadFirmwareRelease, out value);
        }

        public RspState GetHardwareConfiguration(out BitArray value)
        {
            return ProcessCommand(Command.ReadHardwareConfiguration, out value);
        }

        public RspState GetLibraryRelease(out string value)
        {
            return ProcessCommand(Command.ReadLibraryRelease, out value);
        }

        /// <summary>
        /// The logging acknowledgement goes through the value-returning path with an ILogConfig
        /// slot; the configuration read back is discarded and only whether the reply was ACK
        /// matters.
        /// </summary>
        public bool GetLoggingAck()
        {
            return RspState.ACK == ProcessCommand(Command.ReadLoggingAck, out ILogConfig _);
        }

        public RspState GetModelName(out string value)
        {
            return ProcessCommand(Command.ReadModelName, out value);
        }

        public bool GetRelayAck()
        {
            return ProcessCommand(Command.ReadOutputRelayAck);
        }

        public RspState GetSerialNumber(out string value)
        {
            return ProcessCommand(Command.ReadSerialNumber, out value);
        }

        #region Private Methods
        /// <summary>
        /// The last array element is the delegate's out parameter: DynamicInvoke writes
        /// by-reference arguments back into the array, so Last() reads the reply after the call.
        /// Arguments are bound by position at run time, so this order must match the delegate's
        /// signature exactly.
        /// </summary>
        private RspState ProcessCommand<T>(Command cmd, out T value)
        {
            RspState state;
            object[] objVal = { cmd, BusAddr, null };
            if (EmptyAsciiReadCommands.TryGetValue(cmd, out System.Delegate deleg))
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
        /// Passes 1 as the third argument before the trailing output slot; the output is ignored
        /// and true comes back only for an ACK response.
        /// </summary>
        private bool ProcessCommand(Command cmd)
        {
            object[] objVal = { cmd, BusAddr, 1, null };
            if (SingleAsciiReadCommands.TryGetValue(cmd, out System.Delegate deleg) &&
                RspState.ACK == (RspState)deleg.DynamicInvoke(objVal))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
