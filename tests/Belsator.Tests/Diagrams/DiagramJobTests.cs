/*
 * The main window's profile, diagram, log job and data view jobs (21, 22, 25-31) as FormMain runs
 * them: its menu handlers are called, the dialogs they open are filled in and closed as a user
 * would, and one ASCII module of a stand-in of its own is added through the single-module search.
 * The program's settings (its own Settings class) point at a test folder while a test runs.
 */
using Belsator.Assistent2;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Devices;
using Belsator.Assistent2.Utilities;
using Belsator.Assistent2.Views;
using Belsator.Assistent2.IO;
using Belsator.Device.Controls;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Tests.Device;
using Belsator.Tests.Logging;
using Belsator.Utilities;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Belsator.Tests.Diagrams
{
    /// <summary>
    /// Drives the main window and its dialogs through reflection: private menu handlers are invoked
    /// by name, private controls and fields are read by their field names, and each modal dialog
    /// that opens is answered from a timer by Driving. Most tests first run StartWithModule, which
    /// creates the ModuleStandIn, shows FormMain and adds its module; the data view and dialog
    /// theories build their forms alone, so main stays null and Dispose skips the window part. The
    /// constructor snapshots seven settings and then points the program's folders at a fresh
    /// directory, and Dispose writes the snapshot back and saves it. Tests in the "WinForms"
    /// collection are not run in parallel with one another by xUnit, so the shared settings and the
    /// message loop are not contended.
    /// </summary>
    [Collection("WinForms")]
    public sealed class DiagramJobTests : IDisposable
    {
        /// <summary>
        /// The port name is the ModuleStandIn's PortBase plus 7. StartWithModule opens the
        /// ModuleStandIn on this name and then looks up the same string in the dialog's port list,
        /// so the two must match exactly.
        /// </summary>
        private static readonly string Port = "/dev/ttyUSB" + (ModuleStandIn.PortBase + 7);
        /// <summary>
        /// Lets Field and Call reach private members. Only instance members are found, and only
        /// ones declared on the object's runtime type, so a private member of a base class or a
        /// static member is not found and the lookup fails with a NullReferenceException.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The generated settings class is found by its name in FormMain's assembly, and its static
        /// Default instance is read. The cast gives access to the indexer by setting name. The
        /// object is static, so every test in the process shares it, and Save writes it to the user
        /// configuration.
        /// </summary>
        private static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(FormMain).Assembly
            .GetType("Belsator.Assistent2.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// These are the settings that the constructor or the tests change. The profile tests
        /// change ActualProfile, and the log job dialog stores its interval and duration in
        /// LogInterval and LogDuration. Each one is snapshotted and later restored.
        /// </summary>
        private static readonly string[] Kept = { "SysPath", "CustomDataPath", "ActualProfile", "AskBeforeClose", "LogInterval", "LogDuration", "ShowHelpInfo" };

        /// <summary>
        /// Field initializers run before the constructor body, so the snapshot holds the values
        /// from before the redirection at 93. xUnit builds a new instance for each test, so each
        /// test takes its own snapshot.
        /// </summary>
        private readonly Dictionary<string, object> kept = Kept.ToDictionary(k => k, k => Settings[k]);
        /// <summary>
        /// This is a new folder for each test. It serves as both SysPath and CustomDataPath, so
        /// profiles, log job CSV files and exports all land here.
        /// </summary>
        private readonly string dir = LoggingTests.NewFolder();
        /// <summary>
        /// These three fields are set only by StartWithModule. In tests that never call it they
        /// stay null, which Dispose checks before touching the window.
        /// </summary>
        private ModuleStandIn standIn;
        private FormMain main;
        private IAssistentTarget target;

        public DiagramJobTests()
        {
            // Creates the temporary log folder and starts the file logger again for each test.
            TestComSettings.InitLogger();
            // Profiles are saved under SysPath: SaveProfile's "Labor" file is read back from dir.
            // Log job files go to CustomDataPath, as the "Lauf.csv" and "Dauer.csv" tests show.
            Settings["SysPath"] = dir;
            Settings["CustomDataPath"] = dir;
            // Fixed to true so that every test starts with the same value, whatever the saved user
            // settings hold.
            Settings["AskBeforeClose"] = true;
            // the help box is one instance per process, which the first main window would dispose
            Settings["ShowHelpInfo"] = false;
        }

        public void Dispose()
        {
            // Only tests that ran StartWithModule have a window to close.
            if (main != null)
            {
                // The main window's private ClosingRoutine is run directly. The COM port of an
                // AssistentTarget is then closed; the as-cast yields null for a null target or one
                // of another type, and the ?. then skips the close. Only after that is the window
                // closed and disposed.
                Call(main, "ClosingRoutine");
                (target as AssistentTarget)?.CloseComPort();
                main.Close();
                main.Dispose();
            }
            // Disposed after the window, so the ModuleStandIn outlives the program's use of the
            // port.
            standIn?.Dispose();
            // Every kept key gets its snapshotted value back, including ActualProfile, which the
            // profile tests change. Save then persists the values, so the test folder does not
            // remain the program's SysPath after the test.
            foreach (var k in kept)
                Settings[k.Key] = k.Value;
            Settings.Save();
        }

        #region Helpers

        /// <summary>
        /// The cast throws InvalidCastException if the field's type differs from T, for example
        /// when asking for a ComboBox that is really a ListBox.
        /// </summary>
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException when the method is overloaded. An
        /// exception thrown by the invoked method arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, which fits the (object, EventArgs) handler
        /// signature of the clicked menu and button methods.
        /// </summary>
        private static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

        /// <summary>
        /// Polls on the calling UI thread. Application.DoEvents keeps timers, BeginInvoke callbacks
        /// and open forms working between checks. With the default of 30 seconds and a 20 ms sleep,
        /// that is at most about 1500 polls before the assertion fails with "timed out".
        /// </summary>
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

        /// <summary>
        /// Runs the action and pumps until done. Each modal dialog that opens meanwhile is handed to
        /// step (posted, so a dialog that step opens comes in on its own), again until step returns
        /// true; a failing step cancels its dialog and fails the test.
        /// </summary>
        private static void Driving(Action action, Func<Form, bool> step, Func<bool> done = null)
        {
            // Holds the dialogs already given to step, so the 50 ms timer does not post the same
            // dialog again while its step is still pending or running. A dialog is removed only
            // when step returns false, which lets a later tick hand it over once more.
            var handled = new HashSet<Form>();
            // Keeps only the first exception; later ones are dropped at 157.
            Exception failed = null;
            // A Windows Forms timer ticks on the UI thread and only while messages are pumped.
            // That happens inside a dialog's own modal loop, which is where action blocks in
            // ShowDialog, or inside WaitFor's DoEvents.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Application.OpenForms lists forms in the order they opened, so LastOrDefault
                // picks the visible modal dialog opened most recently. That is the innermost one
                // when a step opens a nested dialog.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // HashSet.Add returns false for a dialog already handled, so each tick posts at
                // most one new step.
                if (dialog != null && handled.Add(dialog))
                    dialog.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            if (!step(dialog))
                                handled.Remove(dialog);
                        }
                        catch (Exception ex)
                        {
                            // Setting DialogResult on a modal form closes it, so the blocked
                            // ShowDialog inside action returns and the run can end. The test then
                            // fails at 169.
                            failed = failed ?? ex;
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    }));
            };
            // The timer starts before action, because action usually blocks in a modal dialog that
            // only the timer can answer.
            timer.Start();
            try
            {
                action();
                // Without done, the condition is always true, so Driving returns as soon as action
                // returns. A recorded failure ends the wait at once, whatever done says.
                WaitFor(() => failed != null || (done ?? (() => true))());
            }
            finally { timer.Dispose(); }
            // The step's exception is rethrown as InnerException, so its own message and stack
            // trace stay in the test report.
            if (failed != null)
                throw new TargetInvocationException(failed);
        }

        /// <summary>Mono's file dialog: the path typed as file name, then its Save/Open button.</summary>
        private static bool ChooseFile(Form dialog, string path)
        {
            // The file name box is the single control whose exact type is ComboBox and whose style
            // is DropDown. The type equality leaves out ComboBox subclasses. Single throws if
            // there are none or several, and Driving turns that into a failed test.
            dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            // The dialog is a save or open dialog, so exactly one button carries one of these two
            // labels.
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            return true;
        }

        /// <summary>An export's dialogs: the file dialog gets the path, the confirmation OK.</summary>
        private static bool Saving(Form dialog, string path) =>
            dialog.Controls.OfType<Button>().Any(b => b.Text == "Save") ? ChooseFile(dialog, path) : Ok(dialog);

        /// <summary>
        /// On a modal form, setting DialogResult closes it with OK. Returning true tells Driving
        /// not to offer this dialog again.
        /// </summary>
        private static bool Ok(Form dialog)
        {
            dialog.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>The main window with the stand-in's module, added by Device > Search > Single module.</summary>
        private void StartWithModule()
        {
            // The serial number in this specification is the one that the profile tests later look
            // up with TryGetDeviceProfile.
            standIn = new ModuleStandIn(Port + ":ascii:1:serial=424242");
            main = new FormMain();
            main.Show();
            // The single-module dialog is handed to this step on several ticks. On the first
            // visit, while no port is selected yet, it picks the port, protocol index 0 and
            // address index 1, then opens the connection. Each visit returns false until the
            // dialog reports a Device, and only then clicks the add button.
            Driving(() => Click(main, "TsmiSinglePortSearch_Click"), dialog =>
            {
                var ports = Field<ComboBox>(dialog, "cbPort");
                if (ports.SelectedIndex == -1)
                {
                    ports.SelectedIndex = ports.Items.IndexOf(Port);
                    Field<ComboBox>(dialog, "cbProtokoll").SelectedIndex = 0;
                    Field<ComboBox>(dialog, "cbAddr").SelectedIndex = 1;
                    Click(dialog, "Open_Click");
                }
                if (((Belsator.Device.Views.Assistant.FormSingleDevice)dialog).Device == null)
                    return false;
                Field<Button>(dialog, "btnAddDevice").PerformClick();
                return true;
            }, () => Field<List<IAssistentTarget>>(main, "AssistentTargets").Count == 1);
            target = Field<List<IAssistentTarget>>(main, "AssistentTargets").Single();
            // Waits until every channel has a first reading, so later code can read c.Value.Value
            // without it being null.
            WaitFor(() => target.ChannelList.All(c => c.Value != null));
        }

        /// <summary>
        /// This is the main window's panel that holds module controls, diagram previews and log job
        /// controls. FindModule searches it, and the removal tests check it.
        /// </summary>
        private FlowLayoutPanel Panel => Field<FlowLayoutPanel>(main, "flowLayoutPanel1");

        /// <summary>
        /// The channels are 0-based indexes into the selector's available list; NewDiagram(0, 2)
        /// picks the first and the third. The selected channels are moved over with the add button,
        /// and the dialog is confirmed. Single means each test can own at most one diagram.
        /// </summary>
        private UCPreviewDiagram NewDiagram(params int[] channels)
        {
            Driving(() => Click(main, "NewDiagram_Click"), dialog =>
            {
                var selector = Field<UCChannelSelector>(dialog, "ucChannelSelector1");
                var available = Field<ListBox>(selector, "lBAvailChannels");
                foreach (int c in channels)
                    available.SetSelected(c, true);
                Click(selector, "BtnAdd_Click");
                Click(dialog, "BtnOk_Click");
                return true;
            });
            return Field<Dictionary<string, UCPreviewDiagram>>(main, "AssistentDiagrams").Values.Single();
        }

        /// <summary>
        /// The interval radio is always chosen. A duration of TimeSpan.Zero picks the endless
        /// option and leaves the duration picker alone; any other duration picks the timed option
        /// and sets the picker. All channels are selected.
        /// </summary>
        private UCLogJobclass NewLogJob(string name, TimeSpan interval, TimeSpan duration)
        {
            Driving(() => Click(main, "NewLogJob_Click"), dialog =>
            {
                Field<TextBox>(dialog, "tbJobName").Text = name;
                Click(Field<UCChannelSelector>(dialog, "ucChannelSelector1"), "BtnAllSelect_Click");
                Field<RadioButton>(dialog, "rbInterval").Checked = true;
                Field<Belsator.Controls.TimePicker>(dialog, "tpInterval").Value = interval;
                Field<RadioButton>(dialog, duration == TimeSpan.Zero ? "rbEndless" : "rbDuration").Checked = true;
                if (duration != TimeSpan.Zero)
                    Field<Belsator.Controls.TimePicker>(dialog, "tpDuration").Value = duration;
                Click(dialog, "BtnOk_Click");
                return true;
            });
            // As with diagrams, Single allows one log job per test.
            return Field<Dictionary<string, UCLogJobclass>>(main, "AssistentLogJob").Values.Single();
        }

        /// <summary>
        /// Reads the whole file on every call, so the polling loops always see the rows written so
        /// far.
        /// </summary>
        private static string[] Lines(string path) => File.ReadAllLines(path);

        /// <summary>stubs/explorer, found from this source file's place (tests/Belsator.Tests/Diagrams).</summary>
        private static string Stubs([System.Runtime.CompilerServices.CallerFilePath] string source = "") =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "explorer"));

        #endregion Helpers

        /// <summary>
        /// The channel is cast to AssistentChannel to reach ChangeName. The default name is put
        /// back at the end, so the renamed channel does not keep its test name.
        /// </summary>
        [Fact]
        public void SaveProfile_WritesTheFileAndMakesItTheCurrentProfile()
        {
            // channel 1 renamed; Device > Profile > Save, name "Labor" -> <SysPath>/Labor.profile
            // with the module's serial number, visibility and channel names; it loads against the
            // profile schema; the load menu lists it and the status strip shows it.
            StartWithModule();
            var channel = (AssistentChannel)target.ChannelList[0];
            string defaultName = channel.Name;
            channel.ChangeName("Ofen");

            // The save dialog takes the profile name as the combo box's text and is then closed
            // with OK.
            Driving(() => Click(main, "SaveProfileTSMI_Click"), dialog =>
            {
                Field<ComboBox>(dialog, "cbStrings").Text = "Labor";
                return Ok(dialog);
            });

            using (var reader = new XmlFileReader())
            {
                // TryLoadProfile reads the file from dir, the redirected SysPath, and returns
                // false if the file is missing or does not match the schema.
                Assert.True(reader.TryLoadProfile(dir, "Labor", out Profile profile));
                Assert.True(profile.TryGetDeviceProfile("424242", out DeviceProfile device));
                Assert.True(device.Visible);
                // The profile stores the names of all channels in channel order, not just the
                // renamed one.
                Assert.Equal(target.ChannelList.Select(c => c.Name), device.Channel);
                Assert.Equal("Ofen", device.Channel[0]);
            }
            Assert.Contains("Labor", Field<ObservableCollectionToolStripMenuItem>(main, "loadProfileTSMI").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal("Profil: Labor", Field<PortDeviceStatusStrip>(main, "statusStrip").Items["tsslProfile"].Text);
            channel.ChangeName(defaultName);
        }

        [Fact]
        public void LoadProfile_RestoresNamesAndVisibility_NoProfileResets()
        {
            // a saved profile ("Ofen" on channel 1, module shown); channel renamed and the
            // module hidden; Profile > Load > Werk restores both; "(kein Profil)" gives the default
            // names back and the status strip says so, as it does for no profile setting at all.
            StartWithModule();
            var channel = (AssistentChannel)target.ChannelList[0];
            string defaultName = channel.Name;
            channel.ChangeName("Ofen");
            // Saves "Werk" while the first channel is named "Ofen" and the module is visible. That
            // is the state the load below must bring back.
            Driving(() => Click(main, "SaveProfileTSMI_Click"), dialog =>
            {
                Field<ComboBox>(dialog, "cbStrings").Text = "Werk";
                return Ok(dialog);
            });
            channel.ChangeName("Kessel");
            // The module's private ChangeModuleVisebility toggles it; the assertion checks that it
            // is now hidden.
            var module = FindModule();
            Click(module, "ChangeModuleVisebility");
            Assert.False(module.Visible);

            var load = Field<ObservableCollectionToolStripMenuItem>(main, "loadProfileTSMI");
            // Single requires exactly one menu entry with the given text.
            ToolStripItem Entry(string text) => load.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
            // The drop-down handler is called with synthetic event arguments, just as a click on
            // the entry would call it.
            Call(main, "LoadProfileTSMI_DropDownItemClicked", load, new ToolStripItemClickedEventArgs(Entry("Werk")));
            Assert.Equal("Ofen", channel.Name);
            Assert.True(module.Visible);

            Call(main, "LoadProfileTSMI_DropDownItemClicked", load, new ToolStripItemClickedEventArgs(Entry("(kein Profil)")));
            Assert.Equal(defaultName, channel.Name);
            Assert.Equal("Profil: (kein Profil)", Field<PortDeviceStatusStrip>(main, "statusStrip").Items["tsslProfile"].Text);
            // Sets the setting itself rather than going through the menu. Dispose restores the
            // snapshotted value afterwards.
            Settings["ActualProfile"] = null;
            Assert.Equal("Profil: (kein Profil)", Field<PortDeviceStatusStrip>(main, "statusStrip").Items["tsslProfile"].Text);
        }

        private UCModuleclass FindModule()
        {
            // A local recursive function that flattens the control tree depth-first, each control
            // followed by all of its descendants. Single then requires exactly one module control
            // in the panel.
            IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
            return All(Panel).OfType<UCModuleclass>().Single();
        }

        [Fact]
        public void NewDiagram_PreviewFillsWithTheChannelsValues()
        {
            // Diagrams > New diagram, channels 1 and 3, interval 1 s -> a preview in the main
            // window whose lines carry the channels' names and take the readings (tenths as
            // degrees) the module sends; a menu entry of the diagram's name.
            StartWithModule();
            // Each list is seeded with the channel's current reading converted from tenths (215
            // gives 21.5). The handler below appends every later reading under the channel's name.
            // Both sides use the same lock as the check at 343.
            var readings = target.ChannelList.ToDictionary(c => c.Name, c => new List<double> { c.Value.Value / 10d });
            foreach (var c in target.ChannelList)
                ((INotifyPropertyChanged)c).PropertyChanged += (s, e) => { if (c.Value != null) lock (readings) readings[c.Name].Add(c.Value.Value / 10d); };

            var preview = NewDiagram(0, 2);
            var chart = Field<Chart>(preview, "chart1");
            // Waits until each line has at least 4 points, so the comparison below has a few
            // readings to work with.
            WaitFor(() => chart.Series.All(s => s.Points.Count >= 4));

            Assert.Equal(new[] { target.ChannelList[0].Name, target.ChannelList[2].Name }, chart.Series.Select(s => s.Name));
            lock (readings)
                foreach (var series in chart.Series)
                    Assert.All(series.Points, p => Assert.Contains(p.YValues[0], readings[series.Name]));
            // At least two different values on the first line show that it is tracking live
            // readings.
            Assert.True(chart.Series[0].Points.Select(p => p.YValues[0]).Distinct().Count() > 1, "the line does not follow the module");
            Assert.Contains(Field<ToolStripMenuItem>(main, "diagramsTSMItem").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Diagramm 1");
        }

        [Fact]
        public void FullDiagram_CalculatedSeriesAddedAndRemoved_AxesScaled()
        {
            // the full diagram of a preview; New series "Channel 1 - channel 2 + 2.5" built in
            // NewSeries (the constant undone and redone) -> a line of that difference; Y axis fixed
            // to 0..50; the series removed again through its legend entry.
            StartWithModule();
            var preview = NewDiagram(0, 1);
            var diagram = Field<Diagram>(preview, "diagram");
            // The full diagram window is built on the preview's own Diagram object, so lines added
            // here are checked on that same object.
            using var form = new FormDiagram(diagram);
            form.Show();

            // NewSeries is handled in the first branch. Any other dialog is the constant prompt
            // that BtnAddConst_Click opens while the NewSeries step is still inside that call. It
            // gets 2.5 and OK, after which the step goes on with undo and redo.
            Driving(() => Click(form, "NeueSerieToolStripMenuItem_Click"), dialog =>
            {
                if (dialog is NewSeries series)
                {
                    var list = Field<ListBox>(series, "lBMessreihen");
                    list.SelectedIndex = 0;
                    Click(series, "Btnplus_Click");
                    list.SelectedIndex = 1;
                    Click(series, "Btnminus_Click");
                    Click(series, "BtnAddConst_Click");
                    Click(series, "BtnUndo_Click");
                    Assert.True(Field<Button>(series, "btnRedo").Enabled);
                    Click(series, "BtnRedo_Click");
                    // The parsed formula puts the constant first and then the channel terms in the
                    // order they were added.
                    Assert.Equal(" = 2.5 + " + diagram.Channels[0].Name + " - " + diagram.Channels[1].Name, series.Channel.ParseFormula());
                    Click(series, "BtnOk_Click");
                    return true;
                }
                Field<NumericUpDown>(dialog, "nudValue").Value = 2.5m;
                return Ok(dialog);
            });

            var line = diagram.ChartLines.OfType<AlgebraicChartLine>().Single();
            var chart = Field<Chart>(form, "chart1");
            Assert.Contains(line, chart.Series);
            WaitFor(() => line.Points.Count >= 3);
            // Points are keyed by their X time stamp. ToDictionary throws if two points share a
            // stamp.
            var first = diagram.ChartLines[0].Points.ToDictionary(p => p.XValue, p => p.YValues[0]);
            var second = diagram.ChartLines[1].Points.ToDictionary(p => p.XValue, p => p.YValues[0]);
            // Each derived point must equal first minus second plus 2.5 at the same stamp, to 6
            // decimals. For example, 21.5 and 10.0 give 14.0. The first derived point is left out
            // of the check.
            Assert.All(line.Points.Skip(1), p => Assert.Equal(first[p.XValue] - second[p.XValue] + 2.5, p.YValues[0], 6));

            // Checking the Y scale option opens a modal dialog, which is answered OK. The default
            // done lets Driving return once the setter, and with it the dialog, has returned.
            Driving(() => Field<RadioButton>(form, "rbYAxisScale").Checked = true, Ok);
            Field<NumericUpDown>(form, "nudYAxisMinimum").Value = 0;
            Field<NumericUpDown>(form, "nudYAxisMaximum").Value = 50;
            Assert.Equal(0, chart.ChartAreas[0].AxisY.Minimum);
            Assert.Equal(50, chart.ChartAreas[0].AxisY.Maximum);
            // the fixed X range chosen again after automatic scaling applies the pickers' range
            Field<RadioButton>(form, "rbXAxisScale").Checked = true;
            Field<RadioButton>(form, "rbXAxisAuto").Checked = true;
            Field<RadioButton>(form, "rbXAxisScale").Checked = true;
            Assert.Equal(Field<DateTimePicker>(form, "dtpStart").Value.ToOADate(), chart.ChartAreas[0].AxisX.Minimum);

            // The derived line has a single legend control of its own, and its context menu item
            // "remove" takes the line away.
            var legend = Field<FlowLayoutPanel>(form, "flowLayoutPanel1").Controls.OfType<AlgebraicLegendItem>().Single();
            legend.ContextMenuStrip.Items["remove"].PerformClick();
            Assert.DoesNotContain(line, diagram.ChartLines);
            Assert.DoesNotContain(line, chart.Series);
            // Removing the line also releases its name, "Serie 1", in NamesDictionary.
            Assert.False(NamesDictionary.NameExist("Serie 1"));
        }

        [Fact]
        public void DiagramExport_CsvExcelPngHoldTheValuesShown()
        {
            // the full diagram's CSV, Excel and PNG exports: one row per time stamp with each
            // line's value, the same in the workbook, and the chart with its legend as image.
            StartWithModule();
            var diagram = Field<Diagram>(NewDiagram(0, 1), "diagram");
            // Each line must have at least 3 points before the window opens, because the CSV check
            // reads three time stamps.
            WaitFor(() => diagram.ChartLines.All(l => l.Points.Count >= 3));
            using var form = new FormDiagram(diagram);
            form.Show();
            string csv = Path.Combine(dir, "export.csv"), xlsx = Path.Combine(dir, "export.xlsx"), png = Path.Combine(dir, "export.png");

            // Saving confirms a message box after the file is written. So done waits for both the
            // file and the closing of every modal dialog before the next export starts.
            Driving(() => Click(form, "CsvToolStripMenuItem_Click"), d => Saving(d, csv),
                () => File.Exists(csv) && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible));
            Driving(() => Click(form, "ExcelTSMItem_Click"), d => Saving(d, xlsx),
                () => File.Exists(xlsx) && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible));
            Driving(() => Click(form, "SaveDiaAsImg_Click"), d => Saving(d, png),
                () => File.Exists(png) && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible));

            var lines = Lines(csv);
            // The header row is "Datum" followed by the line names, separated by semicolons.
            Assert.Equal("Datum;" + string.Join(";", diagram.ChartLines.Select(l => l.Name)), lines[0]);
            var stamps = diagram.ChartLines[0].Points.Take(3).ToList();
            for (int i = 0; i < stamps.Count; i++)
            {
                string[] cells = lines[i + 1].Split(';');
                // Only the first line's value column is checked here. Its time stamp uses the
                // pattern with hundredths, and the value is formatted with one decimal and the
                // invariant culture.
                Assert.Equal(DateTime.FromOADate(stamps[i].XValue).ToString("dd.MM.yyyy HH:mm:ss.ff"), cells[0]);
                Assert.Equal(stamps[i].YValues[0].ToString("F1", System.Globalization.CultureInfo.InvariantCulture), cells[1]);
            }
            using (var package = new ExcelPackage(new FileInfo(xlsx)))
            {
                var sheet = package.Workbook.Worksheets[diagram.Name];
                // The first four rows and three columns of the sheet named after the diagram must
                // match the CSV cells. Numbers are compared after the same F1 formatting, and text
                // such as the header and dates by ToString.
                for (int row = 1; row <= 4; row++)
                    for (int col = 1; col <= 3; col++)
                    {
                        string cell = lines[row - 1].Split(';')[col - 1];
                        object value = sheet.Cells[row, col].Value;
                        Assert.Equal(cell, value is double d ? d.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) : value.ToString());
                    }
            }
            using (var image = (Bitmap)Image.FromFile(png))
            {
                var chart = Field<Chart>(form, "chart1");
                var legend = Field<FlowLayoutPanel>(form, "flowLayoutPanel1");
                // The image is the chart and the legend panel placed side by side, so its width is
                // the sum of their widths.
                Assert.Equal(chart.Width + legend.Width, image.Width);
                // the legend part shows the lines' names (coloured text on the panel's colour)
                Color back = legend.BackColor;
                // Searches the legend columns of the image for a pixel whose R, G and B values
                // together differ from the panel's background by more than 100, and which is not
                // white.
                Assert.Contains(Enumerable.Range(chart.Width, legend.Width).SelectMany(x => Enumerable.Range(0, image.Height).Select(y => image.GetPixel(x, y))),
                    c => Math.Abs(c.R - back.R) + Math.Abs(c.G - back.G) + Math.Abs(c.B - back.B) > 100 && c.ToArgb() != Color.White.ToArgb());
            }
        }

        [Fact]
        public void CloseDiagram_PreviewAndMenuEntryGone_ChannelsUnlocked_NameFree()
        {
            // the preview's delete button, confirmed -> no preview, no menu entry, the module's
            // read type can be switched again and "Diagramm 1" is free.
            StartWithModule();
            var preview = NewDiagram(0);
            var module = FindModule();
            // While a diagram uses the module's channels, the module's averaged-temperature menu
            // item is disabled; it must be enabled again after the delete.
            Assert.False(Field<ToolStripMenuItem>(module, "averagedTemp").Enabled);

            // The delete button asks for confirmation, which is answered OK.
            Driving(() => Click(preview, "BtnDelete_Click"), Ok);

            Assert.Empty(Field<Dictionary<string, UCPreviewDiagram>>(main, "AssistentDiagrams"));
            Assert.DoesNotContain(preview, Panel.Controls.Cast<Control>());
            Assert.DoesNotContain(Field<ToolStripMenuItem>(main, "diagramsTSMItem").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Diagramm 1");
            Assert.True(Field<ToolStripMenuItem>(module, "averagedTemp").Enabled);
            Assert.False(NamesDictionary.NameExist("Diagramm 1"));
        }

        [Fact]
        public void NewLogJob_WritesTimestampedValuesAtTheIntervalAndStopsAfterTheDuration()
        {
            // Log jobs > New log job, all channels, every 1 s for 3 s -> <data folder>/Lauf.csv,
            // header with the channel names, one row a second with the readings; the job ends by
            // itself ("Fertig!").
            StartWithModule();
            var job = NewLogJob("Lauf", TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3));
            // The job's end label turns to "Fertig!" once the duration has run out; the test
            // allows 10 seconds for that.
            WaitFor(() => Field<Label>(job, "lblEndDateTime").Text == "Fertig!", 10);

            string[] lines = Lines(Path.Combine(dir, "Lauf.csv"));
            Assert.Equal("Datum;" + string.Join(";", target.ChannelList.Select(c => c.Name)), lines[0]);
            // For 3 s at 1 s the file should hold about three data rows; 2 to 4 allows for a row
            // more or less at the edges.
            Assert.InRange(lines.Length - 1, 2, 4);
            var stamps = lines.Skip(1).Select(l => DateTime.ParseExact(l.Split(';')[0], "dd.MM.yyyy HH:mm:ss.ff", null)).ToList();
            for (int i = 1; i < stamps.Count; i++)
                Assert.InRange((stamps[i] - stamps[i - 1]).TotalSeconds, 0.8, 1.2);
            // Every reading is parsed with the invariant culture and must lie between -250 and
            // 350.
            Assert.All(lines.Skip(1), l => Assert.All(l.Split(';').Skip(1), v => Assert.InRange(double.Parse(v, System.Globalization.CultureInfo.InvariantCulture), -250, 350)));
        }

        [Fact]
        public void TimedLogJob_ProgressFollowsTheRunningTime()
        {
            // every 2 s for 20 s -> the bar counts the 10 rows; after 4.5 s it stands at 1-2
            // of them (a step every second would show 4).
            StartWithModule();
            var job = NewLogJob("Balken", TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(20));
            // Waits on the job's private Stopwatch, so the 4.5 s are measured from the job's own
            // start rather than from the test's.
            WaitFor(() => Field<Stopwatch>(job, "watch").Elapsed.TotalSeconds >= 4.5, 10);

            var bar = Field<ProgressBar>(job, "progressBar1");
            // 20 s divided by 2 s gives 10 rows, which is the bar's maximum.
            Assert.Equal(10, bar.Maximum);
            Assert.InRange(bar.Value, 1, 2);
        }

        [Fact]
        public void LogJob_PausedResumedFolderOpenedRemoved()
        {
            // an endless job paused (no rows while paused) and resumed (rows again); "open
            // folder" starts explorer.exe (the stand-in in stubs/explorer, on PATH as the start
            // command puts it) on the log's folder; removed after confirming -> panel gone, name
            // free, file kept.
            StartWithModule();
            var job = NewLogJob("Dauer", TimeSpan.FromSeconds(1), TimeSpan.Zero);
            string file = Path.Combine(dir, "Dauer.csv");
            // A header plus two data rows show that the job is writing before it is paused.
            WaitFor(() => Lines(file).Length >= 3);

            // PlayPause toggles the job; the second call at 528 resumes it.
            Click(job, "PlayPause");
            int paused = Lines(file).Length;
            Thread.Sleep(2500);
            // After 2.5 s paused at a 1 s interval, the file must not have grown.
            Assert.Equal(paused, Lines(file).Length);
            Click(job, "PlayPause");
            WaitFor(() => Lines(file).Length >= paused + 2, 10);

            string stubs = Stubs();
            // PATH, DISPLAY and TMPDIR are saved so that the finally block can restore them even
            // when an assertion fails.
            string path = Environment.GetEnvironmentVariable("PATH"), display = Environment.GetEnvironmentVariable("DISPLAY"), tmp = Environment.GetEnvironmentVariable("TMPDIR");
            try
            {
                // The stubs folder is put first on PATH with the Unix separator ':', so that
                // program is found before any other explorer.exe. With TMPDIR set to dir, its log
                // is expected in dir at 539.
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
                Environment.SetEnvironmentVariable("DISPLAY", null);
                Environment.SetEnvironmentVariable("TMPDIR", dir);
                // No dialog may open here; if one does, the step throws with the dialog's title,
                // and the test fails with that title as message.
                Driving(() => Click(job, "BtnOpenFolder_Click"), d => throw new InvalidOperationException(d.Text));
                string log = Path.Combine(dir, "explorer-stand-in.log");
                WaitFor(() => File.Exists(log), 10);
                // The last line of the log must end with the command and the folder, which is dir.
                Assert.EndsWith("explorer.exe " + dir, File.ReadAllText(log).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("DISPLAY", display);
                Environment.SetEnvironmentVariable("TMPDIR", tmp);
            }

            Driving(() => Click(job, "BtnDelete_Click"), Ok);
            Assert.Empty(Field<Dictionary<string, UCLogJobclass>>(main, "AssistentLogJob"));
            Assert.DoesNotContain(job, Panel.Controls.Cast<Control>());
            Assert.False(NamesDictionary.NameExist("Dauer"));
            // Removing the job takes away its control and its name but leaves its CSV file on
            // disk.
            Assert.True(File.Exists(file));
        }
        [Fact]
        public void DataView_ChartsALogJobFile_AndExportsIt()
        {
            // Diagrams > Load diagram > program's series: a file as a log job's Writer writes it
            // (two channels, one reading missing) -> one line per channel with the logged values;
            // exported again as CSV (the same rows, the missing reading empty), Excel and PNG.
            var writer = new Writer((IExportSettings)Settings, ReadType.Temperature);
            writer.CreateLogFile("Messung", new List<string> { "Ofen", "Kessel" });
            var start = new DateTime(2026, 12, 18, 10, 0, 0);
            for (int i = 0; i < 3; i++)
            {
                // Three rows, one second apart. The first channel gets 215, 216 and 217 tenths,
                // and the second gets -12, nothing, -12.
                var row = new LogJobRow(start.AddSeconds(i));
                row.Values.Add((short)(215 + i));
                row.Values.Add(i == 1 ? null : (short?)-12);
                writer.WriteLine(row);
            }
            using var form = new FormDataView();
            form.Show();
            var chart = Field<Chart>(form, "chart1");
            // Idle is true when no visible modal dialog is left, so the next step waits for the
            // open dialog to close.
            bool Idle() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible);

            Driving(() => Click(form, "TsmiLoadTempLogSW_Click"), d => ChooseFile(d, writer.FilePath), () => chart.Series.Count == 2 && Idle());
            Assert.Equal(new[] { "Ofen", "Kessel" }, chart.Series.Select(x => x.Name));
            // Readings are stored in tenths, so 215 to 217 become 21.5 to 21.7. The missing middle
            // reading gives the second line only two points.
            Assert.Equal(new[] { 21.5, 21.6, 21.7 }, chart.Series[0].Points.Select(p => p.YValues[0]));
            Assert.Equal(new[] { -1.2, -1.2 }, chart.Series[1].Points.Select(p => p.YValues[0]));
            Assert.Equal(start, DateTime.FromOADate(chart.Series[0].Points[0].XValue));

            string csv = Path.Combine(dir, "out.csv"), xlsx = Path.Combine(dir, "out.xlsx"), png = Path.Combine(dir, "out.png");
            // C# foreach variables are fresh in each iteration, so every lambda uses its own
            // handler and file.
            foreach (var (handler, file) in new[] { ("CsvToolStripMenuItem_Click", csv), ("ExcelTSMItem_Click", xlsx), ("SaveDiaAsImg_Click", png) })
                Driving(() => Click(form, handler), d => Saving(d, file), () => File.Exists(file) && Idle());

            // The exported CSV must equal the written log with every "---" taken out. So where the
            // log file marks the missing reading with "---", the export leaves the cell empty.
            Assert.Equal(Lines(writer.FilePath).Select(l => l.Replace("---", "")), Lines(csv));
            using (var package = new ExcelPackage(new FileInfo(xlsx)))
            {
                var sheet = package.Workbook.Worksheets["Messung"];
                Assert.Equal("Kessel", sheet.Cells[1, 3].Value);
                Assert.Equal(21.6, sheet.Cells[3, 2].Value);
                // In the workbook, though, the missing reading is kept as the text "---".
                Assert.Equal("---", sheet.Cells[3, 3].Value);
            }
            using (var image = Image.FromFile(png))
                Assert.Equal(chart.Width + Field<FlowLayoutPanel>(form, "flowLayoutPanel1").Width, image.Width);
        }

        /// <summary>
        /// The data view's other loaders: the module's own temperature log (raw tenths, 9999 for no
        /// reading, channels K1.. unless named) and an edge log (the program's CSV, edge range on the
        /// Y axis; the extension in any case).
        /// </summary>
        [Theory]
        [InlineData("TsmiLoadTempLogHW_Click", "hw.csv", "18.12.2026 10:00:00;235;9999\n18.12.2026 10:00:10;236;240\n", "K1:23.5,23.6|K2:24", 350)]
        [InlineData("TsmiLoadTempLogHW_Click", "hw.csv", "Datum;Ofen;Kessel\n18.12.2026 10:00:00;235;240\n18.12.2026 10:00:10;-12;241\n", "Ofen:23.5,-1.2|Kessel:24,24.1", 350)]
        [InlineData("TsmiLoadEdgeLog_Click", "edge.csv", "Datum;Kante\n18.12.2026 10:00:00.00;1234.0\n18.12.2026 10:00:01.00;1240.5\n", "Kante:1234,1240.5", 65535)]
        [InlineData("TsmiLoadEdgeLog_Click", "EDGE.CSV", "Datum;Kante\n18.12.2026 10:00:00.00;1234.0\n18.12.2026 10:00:01.00;1240.5\n", "Kante:1234,1240.5", 65535)]
        public void DataView_LoadsTheLogKindsItOffers(string handler, string name, string content, string expected, int yMaximum)
        {
            string file = Path.Combine(dir, name);
            // File.WriteAllText keeps the "\n" line endings of the content as given.
            File.WriteAllText(file, content);
            using var form = new FormDataView();
            form.Show();
            var chart = Field<Chart>(form, "chart1");

            // The load is complete once a series exists and the form's groupBox1 is enabled.
            Driving(() => Click(form, handler), d => ChooseFile(d, file), () => chart.Series.Count > 0 && Field<GroupBox>(form, "groupBox1").Enabled);

            // Builds "name:values|name:values" with invariant formatting. In the first case 235
            // gives 23.5 on K1, and the 9999 in K2's first row gives no point, so K2 has only 24.
            // The third and fourth cases differ only in the case of the file name's extension.
            Assert.Equal(expected, string.Join("|", chart.Series.Select(x => x.Name + ":" + string.Join(",", x.Points.Select(p => p.YValues[0].ToString(System.Globalization.CultureInfo.InvariantCulture))))));
            // The Y maximum picker's upper bound depends on the kind of log: 350 for temperatures,
            // 65535 for edges.
            Assert.Equal(yMaximum, Field<NumericUpDown>(form, "nudYAxisMaximum").Maximum);
        }

        /// <summary>
        /// A profile file as the save handler writes it (XmlSerializer over Profile) loads back
        /// whole; files the profile schema does not allow are refused.
        /// </summary>
        [Theory]
        [InlineData("", "", true)]
        [InlineData("<Visible>true</Visible>", "<Visible>ja</Visible>", false)]
        [InlineData("<Name>", "<Farbe>rot</Farbe><Name>", false)]
        [InlineData("<Channel>", "<Kanal>", false)]
        public void ProfileFile_LoadsOnlyWhatTheSchemaAllows(string from, string to, bool loads)
        {
            var profile = new Profile("Schema");
            var device = new DeviceProfile("424242", true);
            device.AddRange(new List<string> { "Ofen", "Kessel" });
            profile.Add(device);
            var text = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(Profile)).Serialize(text, profile);
            // An empty "from" writes the serialized text unchanged; otherwise every occurrence of
            // "from" is replaced with "to". The file name is "Schema" plus the extension given by
            // the ProfileFile file type's Description.
            File.WriteAllText(Path.Combine(dir, "Schema" + LoggingFileType.ProfileFile.Description()), from == "" ? text.ToString() : text.ToString().Replace(from, to));

            using var reader = new XmlFileReader();
            // The return value alone has to tell whether the edited file was accepted.
            Assert.Equal(loads, reader.TryLoadProfile(dir, "Schema", out Profile loaded));
            if (loads)
            {
                Assert.True(loaded.TryGetDeviceProfile("424242", out DeviceProfile back));
                Assert.Equal(new[] { "Ofen", "Kessel" }, back.Channel);
                Assert.True(back.Visible);
            }
        }

        /// <summary>
        /// A diagram, log job or series name already in use (here by a channel) is refused by its
        /// dialog, a free one is taken.
        /// </summary>
        [Theory]
        [InlineData("NewDiagram")]
        [InlineData("NewLogJob")]
        [InlineData("NewSeries")]
        public void NewNames_TakenOnesAreRefused(string dialog)
        {
            // "Belegt" is registered as a channel name so that each dialog sees it as taken. The
            // finally block frees it again, even when an assertion fails.
            NamesDictionary.AddName("Belegt", typeof(AssistentChannel));
            try
            {
                // The taken name is tried first and the free one second; each try gets a new form.
                foreach (var (name, taken) in new[] { ("Belegt", true), ("Frei", false) })
                {
                    using Form form = dialog == "NewDiagram" ? new NewDiagram(new List<IAssistentTarget>())
                        : dialog == "NewLogJob" ? new NewLogJob(new List<IAssistentTarget>())
                        : (Form)new NewSeries(new List<IChannel>());
                    form.Show();
                    var box = Field<TextBox>(form, dialog == "NewDiagram" ? "tbDiaName" : dialog == "NewLogJob" ? "tbJobName" : "textBox1");
                    box.Text = name;
                    if (dialog == "NewLogJob")
                    {
                        // OK is enabled by hand first, so that its state after the Leave handler
                        // shows that handler's own decision.
                        Field<Button>(form, "btnOk").Enabled = true;
                        Click(form, "TxtJobName_Leave");
                        Assert.Equal(!taken, Field<Button>(form, "btnOk").Enabled);
                        // choosing channels afterwards leaves a taken name refused
                        Call(form, "UcChannelSelector1_SelectedChannelChanged", null, 1);
                        Assert.Equal(!taken, Field<Button>(form, "btnOk").Enabled);
                    }
                    else
                    {
                        Click(form, "BtnOk_Click");
                        Assert.Equal(taken ? DialogResult.None : DialogResult.OK, form.DialogResult);
                        // GetError returns an empty string when the box has no error, so a
                        // non-empty text means the name was refused.
                        Assert.Equal(taken, Field<ErrorProvider>(form, "errorProvider1").GetError(box) != "");
                    }
                }
            }
            finally { NamesDictionary.RemoveName("Belegt"); }
        }

        /// <summary>
        /// The log job dialog's interval and duration: "continuous" is 250 ms, "endless" is no
        /// duration; both are kept in the settings and the next dialog opens with them.
        /// </summary>
        [Theory]
        [InlineData(true, 0, true, 0, 250, 0)]
        [InlineData(false, 2, false, 300, 2000, 300000)]
        public void LogJobDialog_IntervalAndDurationKeptForTheNextJob(bool constant, int seconds, bool endless, int durationSeconds, int intervalMs, int durationMs)
        {
            using (var form = new NewLogJob(new List<IAssistentTarget>()))
            {
                form.Show();
                Field<TextBox>(form, "tbJobName").Text = "Grenzen";
                Field<RadioButton>(form, constant ? "rbConstant" : "rbInterval").Checked = true;
                Field<Belsator.Controls.TimePicker>(form, "tpInterval").Value = TimeSpan.FromSeconds(seconds);
                Field<RadioButton>(form, endless ? "rbEndless" : "rbDuration").Checked = true;
                Field<Belsator.Controls.TimePicker>(form, "tpDuration").Value = TimeSpan.FromSeconds(durationSeconds);
                // In the first row the continuous option gives 250 ms, and endless gives a
                // duration of zero, whatever the pickers hold. In the second row 2 s gives 2000 ms
                // and 300 s gives 300000 ms.
                Click(form, "BtnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(TimeSpan.FromMilliseconds(intervalMs), form.Interval);
                Assert.Equal(TimeSpan.FromMilliseconds(durationMs), form.Duration);
            }
            // A fresh dialog opens with the choices that the first one stored in the settings;
            // Dispose restores those settings afterwards. Each picker is checked only when its
            // timed option was chosen.
            using (var again = new NewLogJob(new List<IAssistentTarget>()))
            {
                again.Show();
                Assert.Equal(constant, Field<RadioButton>(again, "rbConstant").Checked);
                Assert.Equal(endless, Field<RadioButton>(again, "rbEndless").Checked);
                if (!constant)
                    Assert.Equal(TimeSpan.FromMilliseconds(intervalMs), Field<Belsator.Controls.TimePicker>(again, "tpInterval").Value);
                if (!endless)
                    Assert.Equal(TimeSpan.FromMilliseconds(durationMs), Field<Belsator.Controls.TimePicker>(again, "tpDuration").Value);
            }
        }

        /// <summary>
        /// A calculated series' value from its terms (readings in tenths): summands, subtrahends,
        /// channel averages with their sign, constants, and the average of a whole formula.
        /// </summary>
        [Theory]
        [InlineData("+A -B", 115)]
        [InlineData("+A +c25 +c-5", 235)]
        [InlineData("+avgA -avgB", 115)]
        [InlineData("-avgB", -100)]
        [InlineData("+A -B avg-", -115)]
        public void CalculatedSeries_ValueFromItsTerms(string terms, int expected)
        {
            // Both channels share one item. The values are in tenths, so 215 and 100 stand for
            // 21.5 and 10.0.
            var item = new Belsator.Device.Models.BelsatorItem(ComType.Ascii);
            var a = new AssistentChannel(1, item, "Formel A") { Value = 215 };
            var b = new AssistentChannel(2, item, "Formel B") { Value = 100 };
            var channel = new AlgebraicChannel();
            // Each space-separated term updates the formula. For example, "+A -B" gives 215 - 100
            // = 115, and "+A +c25 +c-5" gives 215 + 25 - 5 = 235.
            foreach (string term in terms.Split(' '))
            {
                // "avg-" replaces the formula built so far with a new one that wraps an average
                // over 4 readings of it, with factor -1. In the last row 115 thus becomes -115.
                if (term == "avg-")
                    channel = new AlgebraicChannel(new AverageAlgebraicChannel(channel, 4, -1));
                else if (term.StartsWith("+c"))
                    channel.AddConstant(short.Parse(term.Substring(2)));
                else if (term.Contains("avg"))
                    (term[0] == '+' ? (Action<IChannel, int>)channel.AddAverageSummand : channel.AddAverageSubtrahend)(term.EndsWith("A") ? a : b, 4);
                else
                    (term[0] == '+' ? (Action<IChannel>)channel.AddSummand : channel.AddSubtrahend)(term.EndsWith("A") ? a : b);
            }
            Assert.Equal((short?)expected, channel.Temperatur);
            // Removes the two channel names from NamesDictionary, so they do not count as taken in
            // later tests.
            NamesDictionary.RemoveName("Formel A");
            NamesDictionary.RemoveName("Formel B");
        }
    }
}

