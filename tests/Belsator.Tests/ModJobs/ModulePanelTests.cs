/*
 * Module jobs on the program's own panels (7, 11-13, 24): a port panel (UCPort) with the module
 * panels (UCModuleclass) of two Modbus modules on one stand-in port, found by the program's finder;
 * and the broadcast dialog (FormSingleModbusBroadcast) against a stand-in module.
 * Error boxes that a refused action shows are closed as a user would.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Devices;
using Belsator.Assistent2.Ports;
using Belsator.Device.Models;
using Belsator.Device.Models.Assistant;
using Belsator.Device.Utilities;
using Belsator.Device.Views.Kalibration;
using Belsator.Interfaces;
using Belsator.Tests.Device;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Belsator.Tests.ModJobs
{
    [Collection("WinForms")]
    public sealed class ModulePanelTests : IDisposable
    {
        private static readonly string Port = "/dev/ttyUSB" + (ModuleStandIn.PortBase + 8);
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly ModuleStandIn standIn = new ModuleStandIn(Port + ":modbus:1:serial=510001", Port + ":modbus:2:serial=510002");
        private readonly Form form = new Form();
        private readonly List<AssistentTarget> targets = new List<AssistentTarget>();

        public ModulePanelTests()
        {
            TestComSettings.InitLogger();
        }

        public void Dispose()
        {
            form.Dispose();
            foreach (var target in targets)
                target.CloseComPort();
            standIn.Dispose();
        }

        #region Helpers

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        private static void Call(object o, string method, object sender = null) => o.GetType().GetMethod(method, Any).Invoke(o, new[] { sender, EventArgs.Empty });

        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Runs the action while a timer closes each modal box it opens; returns how many opened.</summary>
        private static int ClosingBoxes(Action action)
        {
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                        box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                action();
            }
            return seen.Count;
        }

        /// <summary>
        /// The port panel as a Modbus search leaves it: the finder's modules, each in a module panel,
        /// then Activate once the scan is done.
        /// </summary>
        private UCPort PortWithModules()
        {
            var settings = new TestComSettings { MaxModbusAdr = 2 };
            var found = new List<BelsatorItem>();
            using (var finder = new ModbusBackgroundFinder(new PortDeviceBase(Port), settings))
            {
                bool ready = false;
                finder.DeviceFound += (s, item) => found.Add(item);
                finder.PortScanReady += (s, port) => ready = true;
                // PortScanReady comes through the starting thread's context; Mono's form context posts to
                // the thread of the first test that made one, which no longer pumps, so the pool is used
                var context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                finder.StartPortScan();
                SynchronizationContext.SetSynchronizationContext(context);
                WaitFor(() => ready);
            }
            var panel = new UCPort(Port);
            foreach (var item in found)
            {
                targets.Add(new AssistentTarget(item, settings));
                panel.Add(new UCModuleclass(targets.Last()));
            }
            form.Controls.Add(panel);
            form.Show();
            panel.Activate();
            return panel;
        }

        private static UCModuleclass[] Modules(UCPort panel) => Field<FlowLayoutPanel>(panel, "flowLayoutPanel1").Controls.OfType<UCModuleclass>().ToArray();

        #endregion Helpers

        [Fact]
        public void PortPanel_PollsItsModulesOnceActive_AndSortsThemByAddress()
        {
            // after Activate both modules read their channels; sort descending puts A02 first
            // and checks the item in both panels, ascending puts A01 first again.
            var panel = PortWithModules();
            WaitFor(() => targets.All(t => t.ChannelList.All(c => c.Value != null)));

            var first = Modules(panel)[0];
            Call(first, "ChangeModulOrder", Field<ToolStripMenuItem>(first, "sortModDesc"));
            Assert.Equal(new byte[] { 2, 1 }, Modules(panel).Select(m => m.ModuleAddress));
            Assert.All(Modules(panel), m => Assert.True(Field<ToolStripMenuItem>(m, "sortModDesc").Checked));

            Call(first, "ChangeModulOrder", Field<ToolStripMenuItem>(first, "sortModAsc"));
            Assert.Equal(new byte[] { 1, 2 }, Modules(panel).Select(m => m.ModuleAddress));
        }

        [Fact]
        public void HiddenModule_ComesBackFromTheVisibleModulesMenu()
        {
            // module menu > hide hides the panel and lists it under Device > Visible modules;
            // its entry there shows the panel again and leaves the menu empty.
            var panel = PortWithModules();
            var menu = new HidingToolStripMenuItem();
            var module = Modules(panel)[1];

            Call(module, "ChangeModuleVisebility");
            Assert.False(module.Visible);
            var entry = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == module.ToString());

            entry.PerformClick();
            Assert.True(module.Visible);
            Assert.False(menu.Enabled);
        }

        [Fact]
        public void CloseModule_RefusedWhileAJobUsesIt_TheLastClosesThePortAndItsPanel()
        {
            // with a diagram's measuring time listed, close shows an error and keeps the panel;
            // without it the first module goes and the port stays open for the second; closing the
            // second closes the port and raises the panel's Close (FormMain then drops the port);
            // closed modules stay idle.
            var panel = PortWithModules();
            bool panelClosed = false;
            panel.Close += (s, e) => panelClosed = true;
            ISerialPortState state = null;
            targets[1].PortUpdated += (s, e) => state = e;
            var channel = (AssistentChannel)targets[0].ChannelList[0];
            var modules = Modules(panel);

            channel.OnMeasureTimeAdded(new KeyValuePair<string, TimeSpan>("Diagramm 1", TimeSpan.FromSeconds(1)));
            Assert.Equal(1, ClosingBoxes(() => Call(modules[0], "TsmiClose_Click")));
            Assert.Equal(2, Modules(panel).Length);
            channel.OnMeasureTimeRemoved("Diagramm 1");

            Assert.Equal(0, ClosingBoxes(() => Call(modules[0], "TsmiClose_Click")));
            Assert.Equal(new[] { modules[1] }, Modules(panel));
            Assert.False(panelClosed);
            Assert.True(targets[1].BelsatorCom.GetPortState().IsOpen);

            Call(modules[1], "TsmiClose_Click");
            Assert.Empty(Modules(panel));
            Assert.True(panelClosed);
            Assert.False(state.IsOpen);

            // A diagram created afterwards does not set the closed modules polling again.
            channel.OnMeasureTimeAdded(new KeyValuePair<string, TimeSpan>("Diagramm 2", TimeSpan.FromSeconds(1)));
            Assert.All(modules, m => Assert.False(Field<System.Timers.Timer>(m, "temp_caller").Enabled));
            channel.OnMeasureTimeRemoved("Diagramm 2");
        }

        [Fact]
        public void ModbusIdDialog_EnablesTheIdsOfTheChosenMode_AndTheModuleTakesThem()
        {
            // Device > Extended > Set Modbus ID on a free port: "master and slave" enables both
            // inputs (master only: the slave input is off); Set sends them, the modules take both.
            using (var dialog = new FormSingleModbusBroadcast(new List<PortDeviceBase> { new PortDeviceBase(Port) }))
            {
                dialog.Show();
                Field<ComboBox>(dialog, "cbPort").SelectedIndex = 0;
                Field<RadioButton>(dialog, "rbMaster").Checked = true;
                Assert.True(Field<NumericUpDown>(dialog, "nudMasterID").Enabled);
                Assert.False(Field<NumericUpDown>(dialog, "nudSlaveID").Enabled);

                Field<RadioButton>(dialog, "rbBoth").Checked = true;
                Assert.True(Field<NumericUpDown>(dialog, "nudMasterID").Enabled);
                Assert.True(Field<NumericUpDown>(dialog, "nudSlaveID").Enabled);
                Field<NumericUpDown>(dialog, "nudMasterID").Value = 7;
                Field<NumericUpDown>(dialog, "nudSlaveID").Value = 9;
                Call(dialog, "BtnSetMasterSlave_Click");

                Assert.Equal("OK", Field<TextBox>(dialog, "tbResult").Text);
                WaitFor(() => standIn.State(Port, 1, "mbid") == "9");
                Assert.Equal("7", standIn.State(Port, 1, "master"));
            }
        }
    }
}
