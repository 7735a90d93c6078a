/*
 * Module jobs through the program's own device classes against the module stand-in
 * (stubs/module): the ASCII and Modbus searches find the module, the protocol classes read live
 * values, a setting written is read back changed, broadcasts reach the module, and an operation a
 * protocol class lacks answers without a crash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Belsator.Device.Models;
using Belsator.Device.Models.Ascii;
using Belsator.Device.Models.Modbus;
using Belsator.Device.Records;
using Belsator.Device.Utilities;
using Belsator.Device.Views.Assistant;
using Belsator.Enums;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Logging.Interfaces;
using Belsator.Utilities;
using Xunit;
using AssistantAscii = Belsator.Device.Models.Assistant.AsciiBackgroundFinder;
using AssistantModbus = Belsator.Device.Models.Assistant.ModbusBackgroundFinder;

namespace Belsator.Tests.Device
{
    [Collection(ModuleStandIn.Collection)]
    public class ModuleJobTests
    {
        private readonly ModuleStandIn standIn;
        private readonly TestComSettings settings = new TestComSettings();

        public ModuleJobTests(ModuleStandIn standIn)
        {
            this.standIn = standIn;
            TestComSettings.InitLogger();
        }

        /// <summary>
        /// A scan as FormMain runs it: the path table emptied first (FormMain does so before a
        /// search, and a finder only adds its port if it is not there), the finder created for the
        /// port, started, and disposed when it reports the port ready.
        /// </summary>
        private static List<BelsatorItem> Search(Func<BackgroundFinderBase> create)
        {
            BackgroundFinderBase.TotalPaths.Clear();
            BackgroundFinderBase finder = create();
            var found = new List<BelsatorItem>();
            using (var ready = new ManualResetEventSlim())
            {
                finder.DeviceFound += (s, item) => found.Add(item);
                finder.PortScanReady += (s, port) => ready.Set();
                finder.StartPortScan();
                Assert.True(ready.Wait(TimeSpan.FromSeconds(60)), "scan did not end");
            }
            finder.Dispose();
            return found;
        }

        [Fact]
        public void AsciiSearchFindsTheModuleWithItsIdentity()
        {
            // a free port (as ObservableDictionary makes it) scanned by the ASCII finder.
            var found = Search(() => new AssistantAscii(new PortDeviceBase(ModuleStandIn.AsciiPort), settings));

            var item = Assert.Single(found);
            Assert.Equal("FTM2", item.Name);
            Assert.Equal(DeviceType.MINI, item.DevType);
            Assert.Equal(ComType.Ascii, item.ComType);
            Assert.Equal(4, item.ChannelCnt);
            Assert.False(string.IsNullOrEmpty(item.SerialNum));
            Assert.True(item.Release.CheckRelease(3, 1, 600));
            Assert.True(item.Hardware.Modbus);
            Assert.Equal(1, BackgroundFinderBase.TotalPaths[ModuleStandIn.AsciiPort].Cast<bool>().Count(x => x));
        }

        [Fact]
        public void ModbusSearchFindsTheModuleAndMarksEveryAddressTried()
        {
            // slaves MinModbusAdr..MaxModbusAdr are asked; the module answers as slave 1.
            var found = Search(() => new AssistantModbus(new PortDeviceBase(ModuleStandIn.ModbusPort), settings));

            var item = Assert.Single(found);
            Assert.Equal("FTM2", item.Name);
            Assert.Equal(ComType.Modbus, item.ComType);
            Assert.Equal(1, item.BusAddress);
            Assert.Equal(4, item.ChannelCnt);
            Assert.True(BackgroundFinderBase.TotalPaths[ModuleStandIn.ModbusPort].Cast<bool>().All(x => x));
        }

        [Fact]
        public void BusAddressesAreProbedFromMinToMax()
        {
            // the ASCII search with bus addressing: A01..A03 are asked; the module answers at 1, the other
            // addresses refuse (*FF), and every address asked is marked for the progress bar.
            var bus = new TestComSettings { BusAdrEnable = true, MinAsciiAdr = 1, MaxAsciiAdr = 3 };
            var found = Search(() => new AssistantAscii(new PortDeviceBase(ModuleStandIn.AsciiPort), bus));

            Assert.Equal(1, Assert.Single(found).BusAddress);
            Assert.Equal(new[] { false, true, true, true }, BackgroundFinderBase.TotalPaths[ModuleStandIn.AsciiPort].Cast<bool>());
        }

        [Fact]
        public void ASilentAddressTimesOutAfterItsRetriesAndARefusalAnswersAtOnce()
        {
            // Modbus slave 5 does not exist: RepeatCounter + 1 attempts, each ended by the 250 ms
            // read time-out; ASCII address 2 is refused by *FF without a retry.
            var modbus = new ModbusFinder(ModuleStandIn.ModbusPort, settings, 5);
            modbus.Open();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.Equal(RspState.Timeout, modbus.GetModelName(out string name));
            Assert.InRange(watch.ElapsedMilliseconds, (settings.RepeatCounter + 1) * 250 + settings.RepeatCounter * settings.RepeatDelay, 10000);
            Assert.Null(name);
            modbus.Close(true);
            modbus.Reassign();

            var ascii = new AsciiFinder(ModuleStandIn.AsciiPort, settings, 2);
            ascii.Open();
            watch.Restart();
            Assert.Equal(RspState.NoDevice, ascii.GetModelName(out _));
            Assert.InRange(watch.ElapsedMilliseconds, 0, settings.TimeOut);
            ascii.Close(true);
            ascii.Reassign();
        }

        [Theory]
        [InlineData("ascii")]
        [InlineData("modbus")]
        public void OlderFirmwareIsAskedForAnalogRelayAndLogging(string protocol)
        {
            // the search below release 3.1.202: the hardware word is not read; the finder probes the
            // analog limits, relay limits and logger instead.
            IBelsatorComFinder finder = protocol == "ascii"
                ? (IBelsatorComFinder)new AsciiFinder(ModuleStandIn.AsciiPort, settings, 1)
                : new ModbusFinder(ModuleStandIn.ModbusPort, settings, 1);
            finder.Open();
            try
            {
                Assert.True(finder.GetAnalogAck());
                Assert.True(finder.GetRelayAck());
                Assert.True(finder.GetLoggingAck());
            }
            finally
            {
                finder.Close(true);
                finder.Reassign();
            }
        }

        [Theory]
        [InlineData(ComType.Ascii)]
        [InlineData(ComType.Modbus)]
        public void TheSingleModuleDialogIdentifiesTheModuleAtOneAddress(ComType protocol)
        {
            string port = protocol == ComType.Ascii ? ModuleStandIn.AsciiPort : ModuleStandIn.ModbusPort;
            // FormSingleDevice's search (TestNewDevice, run by its search button) on a free port.
            using (var dialog = new FormSingleDevice(new List<PortDeviceBase> { new PortDeviceBase(port) }, settings))
            {
                var test = typeof(FormSingleDevice).GetMethod("TestNewDevice", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var item = (BelsatorItem)test.Invoke(dialog, new object[] { new PortDeviceBase(port), protocol, (byte)1, new Progress<int>() });

                Assert.Equal("FTM2", item.Name);
                Assert.Equal(protocol, item.ComType);
                Assert.Equal(1, item.BusAddress);
                Assert.Equal(4, item.ChannelCnt);
                Assert.True(item.Hardware.Modbus);
            }
            // the dialog leaves a found module's port open for the new target; close it here
            Generator.BelsatorComPort(port, settings).Close();
            Generator.Dispose(port);
        }

        [Fact]
        public void TheSingleModuleDialogFindsNothingOnAPortThatDoesNotOpen()
        {
            // the single-port search on a port that is listed but gone (unplugged): the open fails, no module is found.
            string port = "/dev/ttyUSB99999";
            using (var dialog = new FormSingleDevice(new List<PortDeviceBase> { new PortDeviceBase(port) }, settings))
            {
                var test = typeof(FormSingleDevice).GetMethod("TestNewDevice", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Assert.Null(test.Invoke(dialog, new object[] { new PortDeviceBase(port), ComType.Ascii, (byte)1, new Progress<int>() }));
            }
        }

        private BelsatorItem Item(string port, ComType type, string lib = "1.600")
        {
            var item = new BelsatorItem(type) { Name = "FTM2", PortName = port, BusAddress = 1, ChannelCnt = 4, SerialNum = "123401" };
            item.Release.SetFirmwareRelease("3.10");
            item.Release.SetFirmwareLibraryRelease(lib);
            // the stand-in's hardware word: Modbus, analog, relays, logger, high-resolution CCD
            item.Hardware.SetHardwareConfiguration(new BitArray(BitConverter.GetBytes((ushort)42304)), item.Release);
            return item;
        }

        public static IEnumerable<object[]> Protocols()
        {
            yield return new object[] { "AsciiV1" };
            yield return new object[] { "AsciiV2" };
            yield return new object[] { "ModbusV1" };
            yield return new object[] { "ModbusV2" };
        }

        /// <summary>
        /// The protocol class AssistentTarget would pick for the module, with its port open for the
        /// body and closed afterwards (Generator keeps one port object per name).
        /// </summary>
        private void With(string protocol, Action<IBelsatorCom> body) => With(protocol, (com, item) => body(com));

        private void With(string protocol, Action<IBelsatorCom, BelsatorItem> body)
        {
            IBelsatorCom com;
            BelsatorItem item;
            switch (protocol)
            {
                case "AsciiV1": com = new BelsatorAsciiV1(item = Item(ModuleStandIn.AsciiV1Port, ComType.Ascii, "1.500"), settings); break;
                case "AsciiV2": com = new BelsatorAsciiV2(item = Item(ModuleStandIn.AsciiPort, ComType.Ascii), settings); break;
                case "ModbusV1": com = new BelsatorModbusV1(item = Item(ModuleStandIn.ModbusV1Port, ComType.Modbus, "1.500"), settings); break;
                default: com = new BelsatorModbusV2(item = Item(ModuleStandIn.ModbusPort, ComType.Modbus), settings); break;
            }
            com.Open();
            try
            {
                body(com, item);
            }
            finally
            {
                com.Close(true);
            }
        }

        [Theory]
        [MemberData(nameof(Protocols))]
        public void LiveValuesFollowTheModule(string protocol)
        {
            // what AssistentTarget reads every poll: the active channels and one value per channel.
            With(protocol, com =>
            {
            Assert.Equal(RspState.Ok, com.GetActiveChannel(out BitArray active));
            Assert.True(active.Cast<bool>().Take(4).All(x => x));
            Assert.Equal(RspState.Ok, com.GetAverageTemps(out List<short?> temps));
            Assert.Equal(4, temps.Count);
            Assert.All(temps, t => Assert.InRange(t.Value, -500, 3000));
            Assert.Equal(RspState.Ok, com.GetEdges(out List<short?> edges));
            Assert.Equal(4, edges.Count);
            });
        }

        [Fact]
        public void TheDisplayedValueCanBeLiveTemperatureOrSignal()
        {
            // on a V2 module: the other read types AssistentTarget polls, one value per channel.
            With("AsciiV2", com =>
            {
                Assert.Equal(RspState.Ok, com.GetActualTemps(out List<short?> temps));
                Assert.Equal(4, temps.Count(t => t.HasValue));
                Assert.Equal(RspState.Ok, com.GetSignalStrengths(out List<short?> signals));
                Assert.Equal(4, signals.Count(t => t.HasValue));
            });
        }

        [Theory]
        [MemberData(nameof(Protocols))]
        public void ChannelSettingsWrittenAreReadBack(string protocol)
        {
            // per-channel averaging, offset and relay limits; spectrum averaging.
            With(protocol, com =>
            {
            Assert.Equal(RspState.Ok, com.SetTempAveraging(2, 7));
            Assert.Equal(RspState.Ok, com.GetTempAveraging(2, out byte averaging));
            Assert.Equal(7, averaging);
            Assert.Equal(RspState.Ok, com.SetTempOffset(2, -25));
            Assert.Equal(RspState.Ok, com.GetOffset(2, out short offset));
            Assert.Equal(-25, offset);
            Assert.Equal(RspState.Ok, com.SetRelayOut(3, new Limits<short>(120, -20)));
            Assert.Equal(RspState.Ok, com.GetRelayOut(3, out ILimits<short> limits));
            Assert.Equal(-20, limits.Min);
            Assert.Equal(120, limits.Max);
            Assert.Equal(RspState.Ok, com.SetSpecAveraging(9));
            Assert.Equal(RspState.Ok, com.GetSpecAveraging(out byte specAvg));
            Assert.Equal(9, specAvg);
            });
        }

        [Theory]
        [MemberData(nameof(Protocols))]
        public void LoggerAndClockWrittenAreReadBack(string protocol)
        {
            // the device's data logger (timer mode with interval) and its clock.
            With(protocol, com =>
            {
                Assert.Equal(RspState.Ok, com.SetLogConfig(new LogConfig((ushort)DeviceLogMode.Timer, 60)));
                Assert.Equal(RspState.Ok, com.GetLogConfig(out ILogConfig log));
                Assert.Equal(DeviceLogMode.Timer, log.Modus);
                Assert.Equal(60, log.Interval);
                var time = new DateTime(2024, 6, 18, 14, 7, 9);
                Assert.Equal(RspState.Ok, com.SetSystemTime(time));
                Assert.Equal(RspState.Ok, com.GetSystemTime(out DateTime read));
                Assert.InRange((read - time).TotalSeconds, 0, 5);
            });
        }

        [Fact]
        public void RelayStateLogicAndModbusIdWrittenAreReadBack()
        {
            // relay by hand, logical relay, Modbus ID over ASCII: operations of the V2
            // ASCII class only.
            With("AsciiV2", com =>
            {
                // A relay switched by hand follows its logic "Manual"; the logic is written first.
                var logic = new RelayLogic(LogicRelayType.Manual, new BitArray(new byte[] { 0x05 }), true, false);
                Assert.Equal(RspState.Ok, com.SetRelayLogic(2, logic));
                Assert.Equal(RspState.Ok, com.GetRelayLogic(2, out IRelayLogic read));
                Assert.Equal(LogicRelayType.Manual, read.Logic);
                Assert.True(read.IsAnd);
                Assert.False(read.Inverted);
                Assert.Equal(new[] { true, false, true, false }, read.Channel.Cast<bool>().Take(4));
                Assert.Equal(RspState.Ok, com.SetRelayState(2, true));
                Assert.Equal(RspState.Ok, com.GetRelayState(out BitArray state));
                Assert.True(state[1]);
                Assert.Equal(RspState.Ok, com.SetModbusID(7));
                Assert.Equal(RspState.Ok, com.GetModbusID(out byte id));
                Assert.Equal(7, id);
            });
        }

        [Theory]
        [InlineData("AsciiV1")]
        [InlineData("ModbusV1")]
        public void RelayTargetsWrittenAreReadBack(string protocol)
        {
            // relay targets on V1 modules: the channels relays K3 and K4 follow.
            With(protocol, com =>
            {
                Assert.Equal(RspState.Ok, com.SetRelay3Target(new BitArray(new[] { false, false, true, false })));
                Assert.Equal(RspState.Ok, com.SetRelay4Target(new BitArray(new[] { true, false, false, true })));
                Assert.Equal(RspState.Ok, com.GetRelayTarget(out Tuple<BitArray, BitArray> targets));
                Assert.Equal(new[] { false, false, true, false }, targets.Item1.Cast<bool>().Take(4));
                Assert.Equal(new[] { true, false, false, true }, targets.Item2.Cast<bool>().Take(4));
            });
        }

        [Theory]
        [MemberData(nameof(Protocols))]
        public void ACalibrationTableWrittenIsReadBackSorted(string protocol)
        {
            // a channel's table (edge, temperature), written unsorted, comes back sorted by edge.
            With(protocol, com =>
            {
                var calib = (IBelsatorComCalibExtension)com;
                var points = new List<ICalibPoint> { new CalibPoint(30000, 800), new CalibPoint(12000, -150), new CalibPoint(20000, 250) };
                Assert.Equal(RspState.Ok, calib.SetCalibrationLUT(2, points));
                Assert.Equal(RspState.Ok, calib.GetCalibrationLUT(2, out List<ICalibPoint> read));
                Assert.Equal(new[] { "12000:-150", "20000:250", "30000:800" }, read.Select(x => $"{x.Edge}:{x.Temp}"));
            });
        }

        [Theory]
        [InlineData("AsciiV1", 8 * 56)]
        [InlineData("AsciiV2", 7 * 68)]
        public void ASpectrumIsReadInBlocksWithTheChannelValues(string protocol, int points)
        {
            // through FormSpectrumReader: measurement started by debug flag, blocks of 56 hex
            // (V1) or 68 base64 samples (V2) over the 512-pixel CCD, edge and temperature of the
            // channel, debug values.
            With(protocol, (com, item) =>
            {
                var reader = new FormSpectrumReader(com, item.Hardware, item.Release, item.SerialNum);
                FormSpecData spec = reader.ReadSpectrum(1, 1, true);

                Assert.NotNull(spec);
                Assert.Equal(points, spec.Spectrum.Count);
                Assert.Equal(Enumerable.Range(20, points), spec.Spectrum.Select(p => p.X));
                Assert.NotNull(spec.Point);
                Assert.NotEmpty(spec.DebugValues);
            });
        }

        [Fact]
        public void BroadcastsReachTheModule()
        {
            // intercom on/off from the menu; master and slave id as FormSingleModbusBroadcast
            // sends them. Broadcasts go to slave 0 and get no reply.
            ModbusBroadcast.SendBroadcast(ModuleStandIn.ModbusPort, BroadcastRegister.Intercom, 1);
            Thread.Sleep(300);
            Assert.Equal("1", standIn.State(ModuleStandIn.ModbusPort, 1, "intercom"));
            ModbusBroadcast.SendBroadcast(ModuleStandIn.ModbusPort, BroadcastRegister.Intercom, 0);
            Thread.Sleep(300);
            Assert.Equal("0", standIn.State(ModuleStandIn.ModbusPort, 1, "intercom"));

            ModbusBroadcast.SendBroadcast(ModuleStandIn.ModbusPort, BroadcastRegister.Set_MasterID, 2);
            ModbusBroadcast.SendBroadcast(ModuleStandIn.ModbusPort, BroadcastRegister.Set_SlaveID, 5);
            Thread.Sleep(300);
            Assert.Equal("2", standIn.State(ModuleStandIn.ModbusPort, 1, "master"));
            Assert.Equal("5", standIn.State(ModuleStandIn.ModbusPort, 1, "mbid"));
            ModbusBroadcast.SendBroadcast(ModuleStandIn.ModbusPort, BroadcastRegister.Set_SlaveID, 1);
            Thread.Sleep(300);
            Assert.Equal("1", standIn.State(ModuleStandIn.ModbusPort, 1, "mbid"));
        }

        [Fact]
        public void AnOperationTheProtocolLacksAnswersWithoutSending()
        {
            // relay and Modbus ID on a Modbus module: the code's own "not supported" path.
            With("ModbusV2", com =>
            {
                Assert.Equal(RspState.UnSupportedCommand, com.GetRelayState(out BitArray state));
                Assert.Null(state);
                Assert.Equal(RspState.UnSupportedCommand, com.SetModbusID(5));
            });
        }
    }
}
