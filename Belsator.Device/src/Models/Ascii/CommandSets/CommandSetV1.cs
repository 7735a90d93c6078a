/*
 * Defines the command table for first-generation firmware, pairing each AsciiCommandV1 value with
 * a read handler, a write handler, or both. A caller looks up a command in this set for a V1
 * instrument to learn the type its reply parses into and which handler formats a value for
 * sending. Keys present only in the write table, such as WriteDateTime, WriteLogConfig or
 * ChannelMultCorrectControl, are send-only, and keys present only in the read table cannot be
 * written under this set.
 */
namespace Belsator.Device.Models.Ascii.CommandSets
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Enums;
    using Enums.Communication;
    using Interfaces;
    using Records;

    public class CommandSetV1 : CommandSetBase
    {
        /// <summary>
        /// Fills both tables once; because the properties have no setter, no handler can be added
        /// or swapped later.
        /// </summary>
        public CommandSetV1()
        {
            // Several V1-only reads parse into lists or pairs rather than structured results:
            // ReadNewValueTop, ReadNewValueBottom, ExtWorkTimeConfiguration and ErrorControl give
            // List<short?>, and InvertIndication gives a Tuple of two BitArrays where V2 gives
            // IRelayLogic. ReadNewValue, ReadProcessTemp and ReadLowPower use WithParam handlers
            // with INewValue of short or ushort. Spectra are read in Hex instead of the Base64
            // used by V2, and ReadChannel carries ProtocolVersion.V1. Because ErrorHistorySize is
            // read in Hex, a reply of 1F means 31.
            this.AsciiReadCommands = new Dictionary<Enum, object>
            {
                {AsciiCommandV1.ReadNewValueTop, new TypeMatchingReadHandler<List<short?>>()},
                {AsciiCommandV1.ReadNewValueBottom, new TypeMatchingReadHandler<List<short?>>()},
                {AsciiCommandV1.ChannelErrorLastIndication, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV1.DeviceAndRelayErrorIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV1.ErrorAlert, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV1.MultCorrectIndication, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV1.MeasTimeIndications, new TypeMatchingReadHandler<List<ushort>>()},
                {AsciiCommandV1.ReadDisableIndication, new TypeMatchingReadHandler<bool>()},
                {AsciiCommandV1.ReadRegTime, new TypeMatchingReadHandler<ushort>()},
                {AsciiCommandV1.StatusOutputStage, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV1.PowerOutputStage, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV1.WorkTimeIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV1.ExtWorkTimeConfiguration, new TypeMatchingReadHandler<List<short?>>()},
                {AsciiCommandV1.ErrorControl, new TypeMatchingReadHandler<List<short?>>()},
                {AsciiCommandV1.AnalogSignalTypeIndication, new TypeMatchingReadHandler<AnalogOutputType>()},
                {AsciiCommandV1.InvertIndication, new TypeMatchingReadHandler<Tuple<BitArray, BitArray>>()},
                {AsciiCommandV1.FiltrationIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV1.EnableDcBcIndication, new TypeMatchingReadHandler<bool>()},
                {AsciiCommandV1.ReadDateTime, new TypeMatchingReadHandler<DateTime>()},
                {AsciiCommandV1.ErrorHistoryConfiguration, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV1.ReadLogConfig, new TypeMatchingReadHandler<ILogConfig>()},
                {AsciiCommandV1.ErrorHistoryRecord, new TypeMatchingReadHandler<byte>(ValueFormat.Hex) },
                {AsciiCommandV1.ErrorHistoryCount, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal) },
                {AsciiCommandV1.ErrorHistorySize, new TypeMatchingReadHandler<byte>(ValueFormat.Hex) },
                {AsciiCommandV1.RduExists, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal) },
                {AsciiCommandV1.ReadNewValue, new TypeMatchingReadHandlerWithParam<INewValue<short>>() },
                {AsciiCommandV1.ReadProcessTemp, new TypeMatchingReadHandlerWithParam<INewValue<short>>() },
                {AsciiCommandV1.SpecialFeaturesV1, new TypeMatchingReadHandlerWithParam<byte>() },
                {AsciiCommandV1.ReadSpectrum, new SpectrumReadHandler(ValueFormat.Hex) },
                {AsciiCommandV1.ReadLowPower, new TypeMatchingReadHandlerWithParam<INewValue<ushort>>() },
                {AsciiCommandV1.CalibrValue, new TypeMatchingReadHandlerWithParam<List<ICalibPoint>>() },
                {AsciiCommandV1.ReadChannel, new TypeMatchingReadHandlerWithParam<short>(ProtocolVersion.V1) },
                {AsciiCommandV1.WorkTimeControl, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                {AsciiCommandV1.ErrorCheckControl, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                {AsciiCommandV1.CompleteInversionIndication, new TypeMatchingReadHandlerWithParam<BitArray>() },
            };

            // The write handlers follow the read types. InvertIndication, which is read as two bit
            // arrays, is written through HexBitArrayWithChannelHandler, and FiltrationIndication
            // goes through the plain HexBitArrayHandler, whereas V2 writes it per channel.
            // CalibrValue goes through CalibrationPointHandler. WorkTimeControl and
            // ErrorCheckControl, which are read as ILimits<short>, use the per-channel handler in
            // both generations. Not every readable command is writable; ReadNewValue and
            // ExtWorkTimeConfiguration, for example, have no entry here.
            this.AsciiWriteCommands = new Dictionary<Enum, IWriteCommandHandler>
            {
                {AsciiCommandV1.DeviceAndRelayErrorIndication, new HexBitArrayHandler()},
                {AsciiCommandV1.MeasTimeIndications, new TypeMatchingWithChannelWriteHandler()},
                {AsciiCommandV1.ReadDisableIndication, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.ReadRegTime, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.StatusOutputStage, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.PowerOutputStage, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.WorkTimeIndication, new HexBitArrayHandler()},
                {AsciiCommandV1.ChannelMultCorrectControl, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.AnalogSignalTypeIndication, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.InvertIndication, new HexBitArrayWithChannelHandler()},
                {AsciiCommandV1.FiltrationIndication, new HexBitArrayHandler()},
                {AsciiCommandV1.WriteDateTime, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.WriteLogConfig, new TypeMatchingWriteHandler()},
                {AsciiCommandV1.ErrorHistoryRecord, new TypeMatchingWriteHandler() },
                {AsciiCommandV1.ErrorHistoryCount, new TypeMatchingWriteHandler() },
                {AsciiCommandV1.ErrorHistorySize, new TypeMatchingWriteHandler() },
                {AsciiCommandV1.SpecialFeaturesV1, new TypeMatchingWithChannelWriteHandler() },
                {AsciiCommandV1.CalibrValue, new CalibrationPointHandler() },
                {AsciiCommandV1.ReadChannel, new TypeMatchingWithChannelWriteHandler() },
                {AsciiCommandV1.WorkTimeControl, new TypeMatchingWithChannelWriteHandler() },
                {AsciiCommandV1.ErrorCheckControl, new TypeMatchingWithChannelWriteHandler() },
                {AsciiCommandV1.CompleteInversionIndication, new HexBitArrayWithChannelHandler() },
            };
        }

        /// <summary>
        /// Typed object because the read handlers have different generic types, so a caller has to
        /// cast an entry to the handler it expects.
        /// </summary>
        public override IReadOnlyDictionary<Enum, object> AsciiReadCommands { get; }

        public override IReadOnlyDictionary<Enum, IWriteCommandHandler> AsciiWriteCommands { get; }
    }
}
