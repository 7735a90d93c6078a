/*
 * Defines the command table for second-generation firmware, mapping each AsciiCommandV2 value to a
 * read handler, a write handler, or both. Callers look a command up here to learn what type its
 * reply parses into and which handler formats a value for sending. A command with only a read
 * entry is read-only under this set, while one with only a write entry, such as
 * ChannelMultCorrectControl or WriteDateTime, can only be sent. Both tables are built once in the
 * constructor and do not change afterwards.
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

    public class CommandSetV2 : CommandSetBase
    {
        public CommandSetV2()
        {
            // Read handlers come in four kinds: plain typed handlers with an optional ValueFormat,
            // the WithParam variants, the Channel variants used for ReadEdge, ReadSr and
            // ReadMeasureV1, and SpectrumReadHandler. The format sets the base of a reply, so the
            // same text 10 stands for 16 under ErrorHistoryRecord or ErrorHistorySize (Hex) but
            // for 10 under ErrorHistoryCount (Decimal). Compared with the V1 table, spectra use
            // Base64, ReadChannel carries ProtocolVersion.V2, and MeasTimeIndications and
            // InvertIndication use WithParam handlers, with InvertIndication parsing into
            // IRelayLogic.
            this.AsciiReadCommands = new Dictionary<Enum, object>
            {
                {AsciiCommandV2.ChannelErrorLastIndication, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV2.DeviceAndRelayErrorIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV2.ErrorAlertV2, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV2.MultCorrectIndication, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV2.MeasTimeIndications, new TypeMatchingReadHandlerWithParam<List<ushort>>()},
                {AsciiCommandV2.ReadDisableIndication, new TypeMatchingReadHandler<bool>()},
                {AsciiCommandV2.ReadRegTime, new TypeMatchingReadHandler<ushort>()},
                {AsciiCommandV2.StatusOutputStage, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV2.PowerOutputStage, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV2.WorkTimeIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV2.ExtWorkTimeConfiguration, new TypeMatchingReadHandler<List<short?>>()},
                {AsciiCommandV2.AnalogSignalTypeIndication, new TypeMatchingReadHandler<AnalogOutputType>()},
                {AsciiCommandV2.InvertIndication, new TypeMatchingReadHandlerWithParam<IRelayLogic>()},
                {AsciiCommandV2.FiltrationIndication, new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex)},
                {AsciiCommandV2.EnableDcBcIndication, new TypeMatchingReadHandler<bool>()},
                {AsciiCommandV2.ReadDateTime, new TypeMatchingReadHandler<DateTime>()},
                {AsciiCommandV2.ErrorHistoryConfiguration, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal)},
                {AsciiCommandV2.ReadLogConfigV2, new TypeMatchingReadHandler<ILogConfig>()},
                {AsciiCommandV2.ErrorHistoryRecord, new TypeMatchingReadHandler<byte>(ValueFormat.Hex) },
                {AsciiCommandV2.ErrorHistoryCount, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal) },
                {AsciiCommandV2.ErrorHistorySize, new TypeMatchingReadHandler<byte>(ValueFormat.Hex) },
                {AsciiCommandV2.RduExists, new TypeMatchingReadHandler<byte>(ValueFormat.Decimal) },
                {AsciiCommandV2.SpecialFeaturesV2, new TypeMatchingReadHandlerWithParam<byte>() },
                {AsciiCommandV2.ReadEdge, new TypeMatchingChannelReadHandler<IReadEdgeResult>() },
                {AsciiCommandV2.ReadSr, new TypeMatchingChannelReadHandler<IReadSignalResult>() },
                {AsciiCommandV2.CalibrValue, new TypeMatchingReadHandlerWithParam<List<ICalibPoint>>() },
                {AsciiCommandV2.ReadChannel, new TypeMatchingReadHandlerWithParam<short>(ProtocolVersion.V2) },
                {AsciiCommandV2.WorkTimeControl, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                {AsciiCommandV2.ErrorCheckControl, new TypeMatchingReadHandlerWithParam<ILimits<short>>() },
                {AsciiCommandV2.CompleteInversionIndication, new TypeMatchingReadHandlerWithParam<BitArray>() },
                {AsciiCommandV2.ReadMeasureV1, new TypeMatchingChannelReadHandler<IReadTempResult>() },
                {AsciiCommandV2.ReadSpectrum, new SpectrumReadHandler(ValueFormat.Base64) },
            };

            // HexBitArrayHandler serves values that are read as BitArray, the WithChannel variants
            // serve per-channel values, RelayLogicHandler pairs with the IRelayLogic read of
            // InvertIndication, and CalibrationPointHandler takes calibration points. Unlike V1,
            // FiltrationIndication is written through the per-channel handler here. A command with
            // no key in this table cannot be written under this set.
            this.AsciiWriteCommands = new Dictionary<Enum, IWriteCommandHandler>
            {
                {AsciiCommandV2.DeviceAndRelayErrorIndication, new HexBitArrayHandler()},
                {AsciiCommandV2.MeasTimeIndications, new TypeMatchingWithChannelWriteHandler()},
                {AsciiCommandV2.ReadDisableIndication, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.ReadRegTime, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.StatusOutputStage, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.PowerOutputStage, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.WorkTimeIndication, new HexBitArrayHandler()},
                {AsciiCommandV2.ChannelMultCorrectControl, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.AnalogSignalTypeIndication, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.InvertIndication, new RelayLogicHandler()},
                {AsciiCommandV2.FiltrationIndication, new TypeMatchingWithChannelWriteHandler()},
                {AsciiCommandV2.ErrorCheckControl, new TypeMatchingWithChannelWriteHandler()},
                {AsciiCommandV2.WorkTimeControl, new TypeMatchingWithChannelWriteHandler()},
                {AsciiCommandV2.CompleteInversionIndication, new HexBitArrayWithChannelHandler() },
                {AsciiCommandV2.WriteDateTime, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.WriteLogConfigV2, new TypeMatchingWriteHandler()},
                {AsciiCommandV2.ErrorHistoryRecord, new TypeMatchingWriteHandler() },
                {AsciiCommandV2.ErrorHistoryCount, new TypeMatchingWriteHandler() },
                {AsciiCommandV2.ErrorHistorySize, new TypeMatchingWriteHandler() },
                {AsciiCommandV2.SpecialFeaturesV2, new TypeMatchingWithChannelWriteHandler() },
                {AsciiCommandV2.CalibrValue, new CalibrationPointHandler() },
                {AsciiCommandV2.ReadChannel, new TypeMatchingWithChannelWriteHandler() },
            };
        }

        /// <summary>
        /// Getter-only, so the table can be assigned only in the constructor and stays fixed for
        /// the object's lifetime.
        /// </summary>
        public override IReadOnlyDictionary<Enum, IWriteCommandHandler> AsciiWriteCommands { get; }

        /// <summary>
        /// Typed object because the read handlers have different generic types, so a caller has to
        /// cast an entry to the handler it expects.
        /// </summary>
        public override IReadOnlyDictionary<Enum, object> AsciiReadCommands { get; }
    }
}
