/*
 * The rules the module jobs rest on, without a port: the Modbus CRC and frames (Crc, ModbusCommand,
 * ModbusBroadcast), the ASCII request lines (AsciiCommandToString) and the ASCII reply parsing of
 * the read handlers the command sets hold, with their error paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsator.Device.Models.Ascii;
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Models.Modbus;
using Belsator.Device.Records;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Utilities;
using Xunit;

namespace Belsator.Tests.Device
{
    public class ProtocolRuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the logger is set up before every case, as
        /// the port-bound device tests do in their constructor.
        /// </summary>
        public ProtocolRuleTests()
        {
            TestComSettings.InitLogger();
        }

        /// <summary>
        /// Turns a space-separated hex string such as "01 03" into the bytes 0x01, 0x03; a token
        /// that is not hex makes Convert.ToByte throw, which fails the test rather than skipping
        /// the byte.
        /// </summary>
        private static byte[] Hex(string s) => s.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray();

        /// <summary>
        /// Renders bytes as upper-case two-digit hex joined by spaces, so 0x0A becomes "0A" and
        /// whole frames compare as readable text.
        /// </summary>
        private static string Hex(IEnumerable<byte> b) => string.Join(" ", b.Select(x => x.ToString("X2")));

        [Fact]
        public void CrcIsModbusCrc16LowByteFirstAndChecksReplies()
        {
            // The request carries two zero bytes in the CRC position; the expected CRC 84 0A is
            // written low byte first, the order in which the Modbus RTU frames below end.
            Assert.Equal("84 0A", Hex(Crc.GetCRC(Hex("01 03 00 00 00 01 00 00"))));
            // CheckCRC takes a whole reply including its two CRC bytes; changing only the last
            // byte from F3 to F4 must turn the result false.
            Assert.True(Crc.CheckCRC(Hex("01 04 02 00 04 B8 F3").ToList()));
            Assert.False(Crc.CheckCRC(Hex("01 04 02 00 04 B8 F4").ToList()));
            // A write is confirmed by its echo: the CRC bytes of request and reply must match.
            Assert.True(Crc.CompareCRC(Hex("01 05 00 38 FF 00 0D F7"), Hex("01 05 00 38 FF 00 0D F7").ToList()));
            // An echo with coil value 00 00 instead of FF 00 ends in other CRC bytes, so the write
            // does not count as confirmed.
            Assert.False(Crc.CompareCRC(Hex("01 05 00 38 FF 00 0D F7"), Hex("01 05 00 38 00 00 4C 07").ToList()));
        }

        /// <summary>
        /// Each expected frame reads as slave address, function code, big-endian register and count
        /// or value, then CRC low byte first; the first asks slave 1 for one input register at 40 =
        /// 0x28.
        /// </summary>
        public static IEnumerable<object[]> Frames()
        {
            yield return new object[] { ModbusCommand.ReadAnalogInputRegistersCommand(1, 40, 0, 1), "01 04 00 28 00 01 B1 C2" };
            // Register 16 appears as 00 10 and a count of 4 as 00 04.
            yield return new object[] { ModbusCommand.ReadAnalogInputRegistersCommand(1, 16, 0, 4), "01 04 00 10 00 04 F0 0C" };
            yield return new object[] { ModbusCommand.ReadAnalogOutputRegistersCommand(1, 16, 0, 1), "01 03 00 10 00 01 85 CF" };
            yield return new object[] { ModbusCommand.ReadDiscreteOutputCoilsCommand(1, 0, 0, 4), "01 01 00 00 00 04 3D C9" };
            yield return new object[] { ModbusCommand.ReadDeviceIdentificationCommand(1, 4, 4), "01 2B 0E 04 04 72 E4" };
            // Coil 56 is 0x38, and true is sent as the value FF 00.
            yield return new object[] { ModbusCommand.WriteSingleDiscreteOutputCoilCommand(1, 56, 0, true), "01 05 00 38 FF 00 0D F7" };
            // A negative value goes out as 16-bit two's complement: -25 becomes FF E7.
            yield return new object[] { ModbusCommand.WriteSingleAnalogOutputRegistersCommand(1, 0, 0, -25), "01 06 00 00 FF E7 88 70" };
            // Four coils all set give a byte count of 01 and one data byte 0F, bit 0 for the first
            // coil.
            yield return new object[] { ModbusCommand.WriteMultipleDiscreteOutputCoilsCommand(1, 0, 0, new BitArray(4, true)), "01 0F 00 00 00 04 01 0F 7E 92" };
            // Broadcasts use slave address 00; the Intercom register shows here as 00 05 and its
            // value as 00 01.
            yield return new object[] { ModbusBroadcast.SetSingleBroadcast(BroadcastRegister.Intercom, 1), "00 06 00 05 00 01 59 DA" };
            yield return new object[] { ModbusBroadcast.SetSingleBroadcast(BroadcastRegister.Intercom, 0), "00 06 00 05 00 00 98 1A" };
        }

        [Theory]
        [MemberData(nameof(Frames))]
        public void ModbusFramesCarryAddressFunctionDataAndCrc(byte[] frame, string expected)
        {
            Assert.Equal(expected, Hex(frame));
        }

        public static IEnumerable<object[]> Lines()
        {
            // Address 0 sends no prefix; otherwise the line starts with "A" and the address as two
            // hex digits, so 10 becomes "A0A". "?" marks a read, ":" a write.
            yield return new object[] { AsciiCommandToString.GetString(AsciiBaseReadCommand.ModelName, 0), "?40" };
            yield return new object[] { AsciiCommandToString.GetString(AsciiBaseReadCommand.ModelName, 10), "A0A ?40" };
            yield return new object[] { AsciiCommandToString.GetString(AsciiCommandV2.ReadActualTemp, 1, 0, 1), "A01 ?01 0 1" };
            // SetHexString writes the value in hex, 0x0F as "0F".
            yield return new object[] { AsciiCommandToString.SetHexString(AsciiCommandV2.ActiveChannel, 0, 0x0F), ":10 0F" };
            // Shorts are written as unpadded 16-bit hex: -200 becomes FF38 and 300 becomes 12C.
            yield return new object[] { AsciiCommandToString.SetHexString(AsciiCommandV2.AnalogOut, 0, 1, (short)-200, (short)300), ":81 1 FF38 12C" };
            // SetString writes its value in decimal, so ID 7 is sent as "7".
            yield return new object[] { AsciiCommandToString.SetString(AsciiCommandV2.ModbusID, 2, 7), "A02 :D0 7" };
        }

        [Theory]
        [MemberData(nameof(Lines))]
        public void AsciiLinesCarryAddressMarkerCodeAndArguments(string line, string expected)
        {
            Assert.Equal(expected, line);
        }

        /// <summary>
        /// Each row gives a handler, the parameters its request is built with, a reply line and the
        /// expected result as Show renders it.
        /// </summary>
        public static IEnumerable<object[]> Replies()
        {
            // handler, request parameters, data line, expected value (as text)
            yield return new object[] { new TypeMatchingReadHandler<string>(), new object[0], "#40 FTM2", "FTM2" };
            yield return new object[] { new TypeMatchingReadHandler<byte>(ValueFormat.Decimal), new object[0], "#0F 4", "4" };
            // Hex 0D is 1101 in binary; the bits come out least significant first as 10110000.
            yield return new object[] { new TypeMatchingReadHandler<BitArray>(ValueFormat.Hex), new object[0], "#10 0D", "10110000" };
            // Decimal 5 is 101 in binary, read least significant bit first and padded to 16 bits.
            yield return new object[] { new TypeMatchingReadHandler<BitArray>(ValueFormat.Decimal), new object[0], "#46 5", "1010000000000000" };
            // A token that is not a number becomes null in the list instead of failing the whole
            // reply.
            yield return new object[] { new TypeMatchingReadHandler<List<short?>>(), new object[0], "#01 253 x -15", "253,,-15" };
            yield return new object[] { new TypeMatchingReadHandler<bool>(), new object[0], "#26 1", "True" };
            yield return new object[] { new TypeMatchingReadHandler<DateTime>(), new object[0], "#90 24 06 02 18 14 07 09", "2024-06-18 14:07:09" };
            // The interval is hex: 3C is 60.
            yield return new object[] { new TypeMatchingReadHandler<ILogConfig>(), new object[0], "#97 2 3C", "2/60" };
            yield return new object[] { new TypeMatchingReadHandler<Tuple<BitArray, BitArray>>(), new object[0], "#85 01 02", "10000000/01000000" };
            // FFE7 is read as a 16-bit two's complement value, -25.
            yield return new object[] { new TypeMatchingReadHandlerWithParam<short>(ProtocolVersion.V2), new object[] { 1 }, "#75 1 FFE7", "-25" };
            yield return new object[] { new TypeMatchingReadHandlerWithParam<ILimits<short>>(), new object[] { 1 }, "#81 1 FF38 12C", "-200/300" };
            yield return new object[] { new TypeMatchingReadHandlerWithParam<INewValue<short>>(), new object[] { 2 }, "#02 1 253", "True/253" };
            // The calibration points come in hex pairs of edge and temperature: 012C 0019 is
            // 300:25 and 0190 0032 is 400:50.
            yield return new object[] { new TypeMatchingReadHandlerWithParam<List<ICalibPoint>>(), new object[] { 1 }, "#74 012C 0019 0190 0032", "300:25,400:50" };
            yield return new object[] { new TypeMatchingReadHandlerWithParam<IRelayLogic>(), new object[] { 2 }, "#85 2 C4 03", "4/AND/inv/11000000" };
            yield return new object[] { new TypeMatchingChannelReadHandler<IReadTempResult>(), new object[] { 0, 1 }, "#01 253 254 9999", "253,254,9999" };
            yield return new object[] { new TypeMatchingChannelReadHandler<IReadTempResult>(), new object[] { 2, 1 }, "#01 0 254", "False/254" };
            yield return new object[] { new TypeMatchingChannelReadHandler<IReadSignalResult>(), new object[] { 3 }, "#77 87", "87" };
        }

        [Theory]
        [MemberData(nameof(Replies))]
        public void ReadHandlersParseTheReplyByResultType(object handler, object[] request, string reply, string expected)
        {
            object value = ParseAny(handler, reply, request, out RspState state);
            // RspState.Value marks a parsed reply, not RspState.Ok.
            Assert.Equal(RspState.Value, state);
            Assert.Equal(expected, Show(value));
        }

        /// <summary>
        /// Each reply has a field missing or a token that is not a number, such as "x" where a byte
        /// is due, a date with six fields, or a calibration table with an odd count.
        /// </summary>
        public static IEnumerable<object[]> BadReplies()
        {
            yield return new object[] { new TypeMatchingReadHandler<byte>(ValueFormat.Decimal), new object[0], "#0F x" };
            yield return new object[] { new TypeMatchingReadHandler<DateTime>(), new object[0], "#90 24 06 02 18 14 07" };
            yield return new object[] { new TypeMatchingReadHandler<List<ushort>>(), new object[0], "#23 100 x" };
            yield return new object[] { new TypeMatchingReadHandler<ILogConfig>(), new object[0], "#97 2" };
            yield return new object[] { new TypeMatchingReadHandlerWithParam<ILimits<short>>(), new object[] { 1 }, "#81 FF38 12C" };
            yield return new object[] { new TypeMatchingReadHandlerWithParam<List<ICalibPoint>>(), new object[] { 1 }, "#74 012C 0019 0190" };
            yield return new object[] { new TypeMatchingChannelReadHandler<IReadEdgeResult>(), new object[] { 2 }, "#76 17000" };
            yield return new object[] { new TypeMatchingReadHandler<string>(), new object[0], "#4" };
        }

        [Theory]
        [MemberData(nameof(BadReplies))]
        public void ReadHandlersAnswerDataErrToAReplyThatDoesNotFit(object handler, object[] request, string reply)
        {
            object value = ParseAny(handler, reply, request, out RspState state);
            Assert.Equal(RspState.DataErr, state);
            // On DataErr the out value may only be null or a value-type default, never a partly
            // filled list or object.
            Assert.True(value == null || value is ValueType);
        }

        [Fact]
        public void SpectrumHandlerFailsOnAChunkThatIsNotHex()
        {
            // Skipping the chunk would move the later samples to the wrong pixel.
            var handler = new SpectrumReadHandler(ValueFormat.Hex);
            // The request is built first, as in the parse cases, and the chunk then holds "G",
            // which is not a hex digit.
            Assert.True(handler.TryBuildCommand(AsciiCommandV1.ReadSpectrum, 0, out _, 0, 20));
            Assert.Equal(RspState.Exception, handler.ParseResponse("#71 0FF0G0100", out _));
        }

        [Fact]
        public void HandlersRefuseRequestsTheyCannotBuild()
        {
            // A wrong parameter list fails before anything is sent; the protocol classes then
            // answer CreatingCommandFailed/BadCommandType.
            Assert.False(new TypeMatchingReadHandler<byte>().TryBuildCommand(AsciiCommandV2.ModbusID, 0, out _, 1));
            // A TempAveraging read built with no channel parameter is refused.
            Assert.False(new TypeMatchingReadHandlerWithParam<byte>().TryBuildCommand(AsciiCommandV2.TempAveraging, 0, out _));
            // A BitArray of 9 bits is refused for the active-channel write.
            Assert.False(new HexBitArrayHandler().TryBuildCommand(AsciiCommandV2.ActiveChannel, 0, out _, new BitArray(9)));
            // A command set hands a read handler out only for the result type it was registered with.
            var set = new CommandSetV2();
            Assert.True(set.TryGetReadHandler<byte>(AsciiCommandV2.ModbusID, out _));
            Assert.False(set.TryGetReadHandler<ushort>(AsciiCommandV2.ModbusID, out _));
        }

        private static object ParseAny(object handler, string reply, object[] request, out RspState state)
        {
            // Handlers are generic over their result type, so the one closed
            // IReadCommandHandler<T> interface is found and its methods are called by reflection.
            var iface = handler.GetType().GetInterfaces().Single(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReadCommandHandler<>));
            var args = new object[] { AsciiCommandV2.ReadEdge, 0, null, request };
            // The null at index 2 stands for the out parameter; Invoke writes the built command
            // back into args, as it does with parse[1] below for the parsed value.
            Assert.True((bool)iface.GetMethod("TryBuildCommand").Invoke(handler, args));
            var parse = new object[] { reply, null };
            state = (RspState)iface.GetMethod("ParseResponse").Invoke(handler, parse);
            return parse[1];
        }

        private static string Show(object value)
        {
            // The first matching case wins, so the order of the type patterns decides how a value
            // that fits several of them is shown; anything else goes through Convert.ToString,
            // giving "4" for a byte and "True" for a bool.
            switch (value)
            {
                case BitArray b: return string.Concat(b.Cast<bool>().Select(x => x ? "1" : "0"));
                case List<short?> l: return string.Join(",", l);
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss");
                case ILogConfig c: return $"{(int)c.Modus}/{c.Interval}";
                case Tuple<BitArray, BitArray> t: return Show(t.Item1) + "/" + Show(t.Item2);
                case ILimits<short> l: return $"{l.Min}/{l.Max}";
                case INewValue<short> n: return $"{n.Flag}/{n.Value}";
                case List<ICalibPoint> p: return string.Join(",", p.Select(x => $"{x.Edge}:{x.Temp}"));
                // An empty text marks a relay logic that is not inverted, so a reply yields
                // "4/AND/inv/…" or "4/AND//…".
                case IRelayLogic r: return $"{(int)r.Logic}/{(r.IsAnd ? "AND" : "OR")}/{(r.Inverted ? "inv" : "")}/{Show(r.Channel)}";
                case TempList t: return string.Join(",", t.Values);
                case TempSingle t: return $"{t.Value.Flag}/{t.Value.Value}";
                case SignalSingle s: return s.Value.ToString();
                default: return Convert.ToString(value);
            }
        }
    }
}
