/*
 * Supplies the reduced command table used while searching a bus for instruments, mapping each
 * AsciiBaseReadCommand to the handler that decides how its reply is typed and in which number base
 * it is read.
 */
namespace Belsator.Device.Models.Ascii.CommandSets
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Enums.Communication;
    using Interfaces;

    public class CommandSetFinder : CommandSetBase
    {
        public CommandSetFinder()
        {
            // Values are typed object, so each entry is the typed read handler the finder's query
            // asks for; WriteOperation, WriteCalibration and WriteReset serve the analog, relay and
            // logging probes of older firmware. Only ComAdrInd and ReadErrorInfo name a format,
            // both Decimal.
            this.AsciiReadCommands = new Dictionary<Enum, object>
            {
                { AsciiBaseReadCommand.ComAdrInd, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal) },
                { AsciiBaseReadCommand.ReadComType, new TypeMatchingReadHandler<string>() },
                { AsciiBaseReadCommand.ReadComVersion, new TypeMatchingReadHandler<string>() },
                { AsciiBaseReadCommand.ReadRegDate, new TypeMatchingReadHandler<string>() },
                { AsciiBaseReadCommand.ReadSerial, new TypeMatchingReadHandler<string>() },
                { AsciiBaseReadCommand.ReadErrorInfo, new TypeMatchingReadHandler<BitArray>(ValueFormat.Decimal) },
                { AsciiBaseReadCommand.WriteOperation, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                { AsciiBaseReadCommand.WriteCalibration, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                { AsciiBaseReadCommand.WriteReset, new TypeMatchingReadHandler<ILogConfig>() },
            };
        }

        public override IReadOnlyDictionary<Enum, object> AsciiReadCommands { get; }

        public override IReadOnlyDictionary<Enum, IWriteCommandHandler> AsciiWriteCommands { get; }
    }
}
