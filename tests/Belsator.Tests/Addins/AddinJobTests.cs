/*
 * The add-in menu's jobs as the main window opens them, against a module stand-in of their own:
 * the calibration list and the spectrum list on modules found by the program's finders
 * and joined by AssistentTarget; the rules the calibration list keeps for tables from .cal files;
 * and where the spectrum reader's block loop ends on each protocol class.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Device.Models;
using Belsator.Device.Utilities;
using Belsator.Device.Views;
using Belsator.Interfaces;
using Belsator.IO.Import;
using Belsator.Tests.Device;
using Belsator.Tests.Logging;
using Belsator.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using AsciiFinder = Belsator.Device.Models.Assistant.AsciiBackgroundFinder;
using ModbusFinder = Belsator.Device.Models.Assistant.ModbusBackgroundFinder;

namespace Belsator.Tests.Addins
{
    [Collection("WinForms")]
    public class AddinJobTests
    {
        private static readonly string AsciiPort = "/dev/ttyUSB" + (ModuleStandIn.PortBase + 5);
        private static readonly string ModbusPort = "/dev/ttyUSB" + (ModuleStandIn.PortBase + 6);
        private readonly TestComSettings settings = new TestComSettings();

        private class ExportSettings : IExportSettings
        {
            public string CustomDataPath { get; set; }
            public string DataPath => CustomDataPath;
            public char Seperator => ';';
            public bool ShowCertLostInfo { get; set; }
        }

        public AddinJobTests()
        {
            TestComSettings.InitLogger();
        }

        /// <summary>The module on the port as the main window has it: found by the search, joined by AssistentTarget, port opened.</summary>
        private AssistentTarget Target(string port, bool modbus)
        {
            BackgroundFinderBase.TotalPaths.Clear();
            BackgroundFinderBase finder = modbus
                ? new ModbusFinder(new PortDeviceBase(port), settings)
                : (BackgroundFinderBase)new AsciiFinder(new PortDeviceBase(port), settings);
            BelsatorItem found = null;
            using (var ready = new ManualResetEventSlim())
            {
                finder.DeviceFound += (s, item) => found = item;
                finder.PortScanReady += (s, p) => ready.Set();
                finder.StartPortScan();
                Assert.True(ready.Wait(TimeSpan.FromSeconds(60)), "scan did not end");
            }
            finder.Dispose();
            var target = new AssistentTarget(found, settings);
            target.OpenComPort();
            return target;
        }

        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>A user's click (Mono's bindings write a check box's state to the form only on a click).</summary>
        private static void UserClick(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>Lets the form's awaited device calls finish (their continuations run on this thread's message loop).</summary>
        private static void WaitFor(Func<bool> done, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Runs the action; each dialog it opens is answered by answer (None: answer closed it itself). Returns the dialogs' types.</summary>
        private static List<string> Answering(Action action, Func<Form, DialogResult> answer)
        {
            var seen = new List<string>();
            Form last = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || dialog == last)
                    return;
                last = dialog;
                seen.Add(dialog.GetType().Name);
                var result = answer(dialog);
                if (result != DialogResult.None)
                    dialog.DialogResult = result;
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>Mono's file dialog: the path typed as file name, then its Open button.</summary>
        private static DialogResult ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            return DialogResult.None;
        }

        /// <summary>The stand-in writes its state file just after it answers: wait for the value a moment.</summary>
        private static void AssertState(ModuleStandIn standIn, string key, string expected, Func<string, string> part = null)
        {
            part = part ?? (v => v);
            var watch = Stopwatch.StartNew();
            while (part(standIn.State(AsciiPort, 1, key)) != expected && watch.ElapsedMilliseconds < 3000)
                Thread.Sleep(50);
            Assert.Equal(expected, part(standIn.State(AsciiPort, 1, key)));
        }

        private static string Lut(string state, int channel) =>
            string.Join(",", state.Split(',').Skip(32 * (channel - 1)).Take(32));

        [Fact]
        public void CalibrationList_TableReadEditedWrittenAndReadBack()
        {
            // pick the module -> channel 1 alone active, its table in grid and chart; a row
            // removed, one added and edited; written back; read again; closing restores the mask.
            using var standIn = new ModuleStandIn(AsciiPort + ":ascii:1");
            var target = Target(AsciiPort, false);
            var form = new FormKalibrationList(new List<ITarget> { target }, new ExportSettings { CustomDataPath = LoggingTests.NewFolder() });
            try
            {
                form.Show();
                var grid = Field<DataGridView>(form, "dgViewCalib");
                Field<ComboBox>(form, "cbFotemps").SelectedIndex = 0;
                WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) == 16);
                AssertState(standIn, "active", "1");
                Assert.Equal(16, Field<Chart>(form, "chart1").Series[0].Points.Count);

                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                Click(form, "BtnRemoveRow_Click");
                Click(form, "BtnAddRow_Click");
                Assert.Equal(0, Convert.ToInt32(grid.Rows[0].Cells["Edge"].Value));
                grid.Rows[0].Cells["Edge"].Value = (ushort)4700;
                grid.Rows[0].Cells["Temp"].Value = (short)-250;

                var dialogs = Answering(() => Click(form, "BtnWriteCalib_Click"), d => DialogResult.OK);
                Assert.Equal(new[] { "FormMessageCheckBox" }, dialogs);
                string written = "2000,-250,3800,-300,4700,0,7400,100,9200,300,11000,500,12800,700,14600,900,16400,1100,"
                    + "18200,1300,20000,1500,21800,1700,23600,1900,25400,2100,27200,2300,29000,2500";
                AssertState(standIn, "lut", written, v => Lut(v, 1));

                Click(form, "BtnReadCalib_Click");
                Assert.Equal(written, string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => $"{r.Cells["Edge"].Value},{r.Cells["Temp"].Value}")));
            }
            finally
            {
                form.Close();
                form.Dispose();
                target.CloseComPort();
            }
            AssertState(standIn, "active", "15");
        }

        [Fact]
        public void SpectrumList_SpectraReadAndLoggedForTheSpectrumView()
        {
            // the Modbus module is listed as not supported and refused; the ASCII module's
            // spectrum is read and charted; auto integration off, integration time and debug mode
            // written; a logged spectrum is the .spt the spectrum view imports.
            using var standIn = new ModuleStandIn(AsciiPort + ":ascii:1", ModbusPort + ":modbus:1");
            var ascii = Target(AsciiPort, false);
            var modbus = Target(ModbusPort, true);
            string dir = LoggingTests.NewFolder();
            var form = new FormSpektrumList(new List<ITarget> { ascii, modbus }, new ExportSettings { CustomDataPath = dir });
            try
            {
                form.Show();
                // manual Y scaling chosen before any spectrum is read, then automatic again
                Field<RadioButton>(form, "rbYAxisScale").Checked = true;
                Field<RadioButton>(form, "rbYAxisAuto").Checked = true;
                var devices = Field<ComboBox>(form, "cbFotemps");
                Assert.Equal(ascii.ToString(), devices.Items[0]);
                Assert.StartsWith(modbus.ToString() + " (", devices.Items[1].ToString());
                devices.SelectedIndex = 1;
                Assert.Equal(-1, devices.SelectedIndex);

                var chart = Field<Chart>(form, "chartSpectrum");
                devices.SelectedIndex = 0;
                WaitFor(() => chart.Series[0].Points.Count > 0);
                // V2 module, 512-pixel line: 7 blocks of 68 pixels from pixel 20.
                Assert.Equal(476, chart.Series[0].Points.Count);
                Assert.Equal(20, chart.Series[0].Points[0].XValue);

                UserClick(Field<CheckBox>(form, "cbIntgrTimeEnable"));
                AssertState(standIn, "autoit", "0");
                Answering(() => Click(form, "BtnIntTime_Click"), d =>
                {
                    d.Controls.Find("nudValue", true).OfType<NumericUpDown>().Single().Value = 0.025M;
                    return DialogResult.OK;
                });
                AssertState(standIn, "itime", "250", v => v.Split(',')[0]);
                UserClick(Field<CheckBox>(form, "cbDebugMode"));
                AssertState(standIn, "debug", "1");

                UserClick(Field<CheckBox>(form, "cbLogSpec"));
                Click(form, "BtnRead_Click");
                string spt = Directory.GetFiles(dir, "*.spt").Single();
                Assert.EndsWith("_" + ascii.SerialNumber + "_1.spt", spt);
                using (var import = new AppSpecCsvImport(spt))
                {
                    Assert.Equal(476, import.ReadData().Single().Values.Count);
                }

                // Continuous reading runs until the window closes.
                chart.Series[0].Points.Clear();
                Click(form, "BtnStartRead_Click");
                WaitFor(() => chart.Series[0].Points.Count > 0);

                // Closing with auto integration off asks whether to switch it on again: yes.
                Assert.Equal(new[] { "FormMessageCheckBox" }, Answering(() => form.Close(), d => DialogResult.Yes));
                WaitFor(() => Field<CancellationTokenSource>(form, "cts") == null, 10);
            }
            finally
            {
                form.Dispose();
                ascii.CloseComPort();
                modbus.CloseComPort();
            }
            AssertState(standIn, "autoit", "1");
            AssertState(standIn, "active", "15");
        }

        public static IEnumerable<object[]> CalFiles()
        {
            // more than 16 lines: the first 16 kept (sorted), the limit reported
            yield return new object[] { Enumerable.Range(0, 20).Select(i => $"{30000 - 1000 * i} {i}").ToArray(), null, 16, "15000", true };
            // a line that is no number ends the reading; the lines before stay
            yield return new object[] { new[] { "5000 100", "abc 5", "7000 200" }, null, 1, "5000", true };
            // a line without temperature, too
            yield return new object[] { new[] { "9000 300", "5000 100", "7000" }, null, 2, "5000", true };
            // appended lines join the table in edge order
            yield return new object[] { new[] { "9000 300", "5000 100" }, new[] { "7000 200" }, 3, "5000", false };
            // appending stops at 16 points
            yield return new object[] { Enumerable.Range(1, 15).Select(i => $"{1000 * i} {i}").ToArray(), new[] { "500 1", "600 2" }, 16, "500", true };
        }

        [Theory]
        [MemberData(nameof(CalFiles))]
        public void CalibrationList_CalFileLinesKeepTheTableRules(string[] load, string[] append, int points, string firstEdge, bool refused)
        {
            string dir = LoggingTests.NewFolder();
            using var form = new FormKalibrationList(new List<ITarget>(), new ExportSettings { CustomDataPath = dir });
            form.Show();
            var dialogs = new List<string>();
            foreach (var (lines, button) in new[] { (load, "BtnFileLoad_Click"), (append, "BtnFileAppend_Click") }.Where(x => x.Item1 != null))
            {
                string file = Path.Combine(dir, button + ".cal");
                File.WriteAllLines(file, lines);
                dialogs.AddRange(Answering(() => Click(form, button), d => d.GetType().Name == "DialogForm" ? ChooseFile(d, file) : DialogResult.OK));
            }

            var table = Field<List<ICalibPoint>>(form, "calibPoints");
            Assert.Equal(points, table.Count);
            Assert.Equal(firstEdge, table[0].Edge.ToString());
            Assert.Equal(table.OrderBy(p => p.Edge).Select(p => p.Edge), table.Select(p => p.Edge));
            Assert.Equal(refused, dialogs.Contains("FormErrorBox"));
            if (points == 16)
            {
                // a full table takes no further row
                Assert.Equal(new[] { "FormErrorBox" }, Answering(() => Click(form, "BtnAddRow_Click"), d => DialogResult.OK));
                Assert.Equal(16, table.Count);
            }
        }

        [Fact]
        public void CalibrationList_FileThatCannotBeOpened_LeavesTheTableBound()
        {
            // a file another program holds open is refused on append; a row added afterwards
            // still goes into the table.
            string dir = LoggingTests.NewFolder(), load = Path.Combine(dir, "load.cal"), held = Path.Combine(dir, "held.cal");
            File.WriteAllLines(load, new[] { "9000 300", "5000 100" });
            File.WriteAllLines(held, new[] { "7000 200" });
            using var form = new FormKalibrationList(new List<ITarget>(), new ExportSettings { CustomDataPath = dir });
            form.Show();
            Answering(() => Click(form, "BtnFileLoad_Click"), d => ChooseFile(d, load));
            using (new FileStream(held, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.Contains("FormErrorBox", Answering(() => Click(form, "BtnFileAppend_Click"), d => d.GetType().Name == "DialogForm" ? ChooseFile(d, held) : DialogResult.OK));

            Click(form, "BtnAddRow_Click");
            Assert.Equal(3, Field<List<ICalibPoint>>(form, "calibPoints").Count);
        }
    }

    [Collection(ModuleStandIn.Collection)]
    public class SpectrumReaderTests
    {
        private readonly TestComSettings settings = new TestComSettings();

        public SpectrumReaderTests()
        {
            TestComSettings.InitLogger();
        }

        [Theory]
        [InlineData("AsciiV2", 7, 68)]   // 512-pixel line, library 1.600: blocks of 68 from pixel 20 while below 512 - 68
        [InlineData("AsciiV1", 8, 56)]   // library 1.500: blocks of 56 while below 512 - 56
        [InlineData("ModbusV2", 0, 0)]   // no spectrum over Modbus: the first block fails and ends the loop
        public void SpectrumBlocksEndBeforeTheLastStepOrAtAFailingBlock(string protocol, int blocks, int step)
        {
            BelsatorItem item = null;
            string port = protocol == "AsciiV2" ? ModuleStandIn.AsciiPort : protocol == "AsciiV1" ? ModuleStandIn.AsciiV1Port : ModuleStandIn.ModbusPort;
            var finder = protocol.StartsWith("Ascii")
                ? (BackgroundFinderBase)new Belsator.Device.Models.Assistant.AsciiBackgroundFinder(new PortDeviceBase(port), settings)
                : new Belsator.Device.Models.Assistant.ModbusBackgroundFinder(new PortDeviceBase(port), settings);
            BackgroundFinderBase.TotalPaths.Clear();
            using (var ready = new ManualResetEventSlim())
            {
                finder.DeviceFound += (s, found) => item = found;
                finder.PortScanReady += (s, p) => ready.Set();
                finder.StartPortScan();
                Assert.True(ready.Wait(TimeSpan.FromSeconds(60)), "scan did not end");
            }
            finder.Dispose();
            var target = new AssistentTarget(item, settings);
            IBelsatorCom com = target.BelsatorCom;
            com.Open();
            try
            {
                var reader = new FormSpectrumReader(com, item.Hardware, item.Release, item.SerialNum);
                var data = reader.ReadSpectrum(1, 1, false);
                Assert.NotNull(data.Spectrum);
                Assert.Equal(blocks * step, data.Spectrum.Count);
                Assert.Equal(Enumerable.Range(0, blocks).Select(b => 20 + b * step), data.Spectrum.Where((p, i) => i % Math.Max(step, 1) == 0).Select(p => p.X));
            }
            finally
            {
                com.Close(true);
            }
        }
    }
}
