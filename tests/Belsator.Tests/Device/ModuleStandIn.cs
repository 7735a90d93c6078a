/*
 * Test fixture around the module stand-in (stubs/module/module_standin.py): starts it with its own
 * pseudo-terminal ports for the device tests and stops it. Mono opens those ports only when the test
 * process runs with LD_PRELOAD=<libptyioctl.so> (eval "$(stubs/module/start.sh --lib)" before dotnet
 * test); the fixture refuses to start otherwise. Creating the /dev links needs root.
 * Use: [Collection(ModuleStandIn.Collection)] on the test class, the fixture in its constructor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

namespace Belsator.Tests.Device
{
    [CollectionDefinition(ModuleStandIn.Collection)]
    public class ModuleStandInCollection : ICollectionFixture<ModuleStandIn> { }

    public sealed class ModuleStandIn : IDisposable
    {
        public const string Collection = "Module stand-in";

        /// <summary>
        /// Ports of this test run: /dev/ttyUSB{base}..{base+4}, the base taken from the process id, so
        /// test runs side by side on one machine do not take each other's ports ({base+5}.. for a
        /// test's own stand-in).
        /// </summary>
        internal static readonly int PortBase = 100 + Process.GetCurrentProcess().Id % 900 * 16;

        /// <summary>ASCII V2 module FTM2, bus address 1 (also answers unprefixed requests), 4 channels, relays per channel
        /// (HW word 42304: RS485 Modbus, analog current, relay type Normal, logging, CCD HighRes).</summary>
        public static readonly string AsciiPort = "/dev/ttyUSB" + (PortBase + 0);
        /// <summary>Modbus V2 module FTM2, slave 1, 4 channels.</summary>
        public static readonly string ModbusPort = "/dev/ttyUSB" + (PortBase + 1);
        /// <summary>ASCII V1 module (library 1.500), bus address 1, relay targets K3/K4 (HW word 43328).</summary>
        public static readonly string AsciiV1Port = "/dev/ttyUSB" + (PortBase + 2);
        /// <summary>Modbus V1 module (library 1.500), slave 1.</summary>
        public static readonly string ModbusV1Port = "/dev/ttyUSB" + (PortBase + 3);
        /// <summary>ASCII V2 module, bus address 1, logical relays 1-4 (HW word 45376): 1 Single, 2 Multi, 3 Manual, 4 Currents.</summary>
        public static readonly string AsciiLogicPort = "/dev/ttyUSB" + (PortBase + 4);

        private static readonly string[] DefaultModules =
        {
            AsciiPort + ":ascii:1", ModbusPort + ":modbus:1", AsciiV1Port + ":ascii:1:lib=1.500,hw=43328", ModbusV1Port + ":modbus:1:lib=1.500",
            AsciiLogicPort + ":ascii:1:hw=45376",
        };

        private readonly string[] modules;
        private static int instances;
        private readonly string dir = Path.Combine(Path.GetTempPath(), $"belsator-standin-{Process.GetCurrentProcess().Id}-{Interlocked.Increment(ref instances)}");
        private Process process;

        public ModuleStandIn() : this(DefaultModules) { }

        /// <param name="modules">PORT:PROTO:ADDR[:key=value,...] as module_standin.py takes them (for a test of its own, with using).</param>
        internal ModuleStandIn(params string[] modules)
        {
            this.modules = modules;
            Directory.CreateDirectory(dir);
            Start();
        }

        public string StateFile => Path.Combine(dir, "state.txt");

        public string LogFile => Path.Combine(dir, "standin.log");

        /// <summary>A value of the stand-in's state after the last write, e.g. State(ModbusPort, 1, "intercom").</summary>
        public string State(string port, int addr, string key)
        {
            string prefix = $"{Path.GetFileName(port)} {addr} {key} ";
            string line = File.ReadAllLines(StateFile).FirstOrDefault(l => l.StartsWith(prefix));
            return line?.Substring(prefix.Length);
        }

        /// <summary>Restarts the stand-in, so every module is back in its first state.</summary>
        public void Reset()
        {
            Stop();
            Start();
        }

        public void Dispose()
        {
            Stop();
        }

        private void Start()
        {
            if (!File.ReadAllText("/proc/self/maps").Contains("libptyioctl"))
            {
                throw new InvalidOperationException("Mono cannot open the stand-in's pseudo-terminals: run the tests with LD_PRELOAD set by eval \"$(stubs/module/start.sh --lib)\".");
            }

            string args = string.Join(" ", modules.Select(m => "--module " + m));
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Script()}\" {args} --state \"{StateFile}\" --log \"{LogFile}\"")
            {
                UseShellExecute = false,
            });

            string[] links = modules.Select(m => m.Split(':')[0]).Select(p => p.StartsWith("/") ? p : "/dev/" + p).ToArray();
            for (int i = 0; i < 100 && !(links.All(File.Exists) && File.Exists(StateFile)); i++)
            {
                if (process.HasExited)
                {
                    break;
                }
                Thread.Sleep(100);
            }

            if (process.HasExited || !links.All(File.Exists))
            {
                throw new InvalidOperationException("Module stand-in did not start, see " + LogFile);
            }
        }

        private void Stop()
        {
            if (process != null && !process.HasExited)
            {
                // SIGTERM lets the stand-in remove its /dev links; Kill only if it does not end.
                Process.Start("kill", process.Id.ToString())?.WaitForExit(5000);
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                }
            }
            process = null;
            File.Delete(StateFile);
        }

        private static string Script([CallerFilePath] string source = "")
        {
            // The script is found from this source file's place: tests/Belsator.Tests/Device -> stubs/module.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "module", "module_standin.py"));
        }
    }
}
