/*
 * Jobs of the main program (001): start (1), profiles (21/22, delete in 35), the options' search
 * choice (35) and the update search against stubs/update/server.py (37). The settings are the
 * program's own (Settings.Default, stored for the test host); each test sets what it relies on.
 */
using Belsator.Assistent2;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Properties;
using AssistentResources = Belsator.Assistent2.Properties.Resources;
using Belsator.Assistent2.Utilities;
using Belsator.Assistent2.Views;
using Belsator.Enums;
using Belsator.Tests.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace Belsator.Tests.Main
{
    [Collection("WinForms")]
    public class MainTests
    {
        /// <summary>
        /// Job 1 with job 22's automatic part: FormMain as Main creates it shows its five menus, the
        /// status strip with the last profile (loaded from SysPath) and the help box.
        /// </summary>
        [Fact]
        public void Start_ShowsMenusStatusStripHelpBoxAndLastProfile()
        {
            Device.TestComSettings.InitLogger();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            Settings settings = Settings.Default;
            settings.SysPath = LoggingTests.NewFolder();
            WriteProfile(settings.SysPath, "Start", "123401", true, "Ofen");
            settings.ActualProfile = "Start";
            settings.AutoLoad = true;
            settings.AutoSearchType = AutoSearchType.None;
            settings.ShowHelpInfo = true;
            // The help box is one per process; a FormMain of an earlier test disposed it.
            typeof(HelpBoxCarrier).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            try
            {
                using (var form = new FormMain())
                {
                    form.Show();
                    Application.DoEvents();

                    var menu = Field<MenuStrip>(form, "menuStrip");
                    Assert.Equal(5, menu.Items.Count);
                    Assert.All(menu.Items.Cast<ToolStripItem>(), item => Assert.False(string.IsNullOrEmpty(item.Text)));
                    Assert.Contains(Field<PortDeviceStatusStrip>(form, "statusStrip").Items.Cast<ToolStripItem>(),
                                    x => x.Text == AssistentResources.ProfileString + "Start");
                    Assert.NotNull(Field<PictureBox>(form, "pbLogo").BackgroundImage);
                    Assert.True(HelpBoxCarrier.GetInstance.Visible);
                    Assert.True(Field<Profile>(form, "actualProfile").TryGetDeviceProfile("123401", out _));
                    form.Close();
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        /// <summary>
        /// Jobs 21/22 and profile deletion (35): a profile written as FormMain writes it is listed,
        /// becomes current and reads back through XmlFileReader; a file against the schema is
        /// refused; deleting the current profile removes file and entry and unloads it.
        /// </summary>
        [Fact]
        public void Profile_SavedLoadedRefusedAndDeleted()
        {
            Settings settings = Settings.Default;
            settings.SysPath = LoggingTests.NewFolder();
            WriteProfile(settings.SysPath, "Lab", "123401", false, "Ofen", "Kanal 2");
            settings.AddAndSetProfile("Lab");
            File.WriteAllText(Path.Combine(settings.SysPath, "Bad" + LoggingFileType.Profile.Description()), "<Profile><Name>Bad</Name><Modules /></Profile>");

            Assert.Contains("Lab", settings.Profiles);
            Assert.Equal("Lab", settings.ActualProfile);
            using (var reader = new XmlFileReader())
            {
                Assert.True(reader.TryLoadProfile(settings.SysPath, "Lab", out Profile profile));
                Assert.True(profile.TryGetDeviceProfile("123401", out DeviceProfile device));
                Assert.False(device.Visible);
                Assert.Equal(new[] { "Ofen", "Kanal 2" }, device.Channel);

                Assert.False(reader.TryLoadProfile(settings.SysPath, "Bad", out profile));
                Assert.Null(profile);
            }

            string unloaded = null;
            EventHandler<string> handler = (s, name) => unloaded = name;
            settings.ProfileUnload += handler;
            settings.RemoveProfile("Lab");
            settings.ProfileUnload -= handler;

            Assert.Equal("Lab", unloaded);
            Assert.Equal(string.Empty, settings.ActualProfile);
            Assert.DoesNotContain("Lab", settings.Profiles);
            Assert.False(File.Exists(Path.Combine(settings.SysPath, "Lab" + LoggingFileType.Profile.Description())));
        }

        /// <summary>
        /// Job 35: the auto-search list shows [None, Ascii, Modbus]; each choice sets that type, and
        /// closing without OK brings the stored type back.
        /// </summary>
        [Theory]
        [InlineData(0, AutoSearchType.None)]
        [InlineData(1, AutoSearchType.Ascii)]
        [InlineData(2, AutoSearchType.Modbus)]
        public void Options_AutoSearchChoice_SetsItsType_CancelReloads(int index, AutoSearchType expected)
        {
            Settings settings = Settings.Default;
            settings.Reload();
            AutoSearchType stored = settings.AutoSearchType;

            using (var form = new FormConfig())
            {
                form.Show();
                var combo = Field<ComboBox>(form, "cbAutoSearch");
                combo.SelectedIndex = (index + 1) % 3;
                combo.SelectedIndex = index;

                Assert.Equal(expected, settings.AutoSearchType);
                form.Close();
            }

            Assert.Equal(stored, settings.AutoSearchType);
        }

        /// <summary>
        /// Job 35: another language chosen and the options closed without OK: the program's
        /// culture goes back to the stored language with the settings.
        /// </summary>
        [Fact]
        public void Options_LanguageChosenThenCancelled_CultureBack()
        {
            Settings settings = Settings.Default;
            settings.Reload();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var form = new FormConfig())
                {
                    form.Show();
                    Field<ComboBox>(form, "cbLanguage").SelectedIndex = settings.CultureInfo == "de" ? 0 : 1;
                    form.Close();
                }

                Assert.Equal(settings.CultureInfo, Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        /// <summary>
        /// Job 37: the update stand-in names the program's own version (up to date) or a newer one
        /// (update possible); with no server the search reports the error.
        /// </summary>
        [Theory]
        [InlineData(0, "UpToDate")]
        [InlineData(1, "UpdatePossible")]
        [InlineData(-1, "UpdateError")]
        public async Task SearchUpdate_AgainstStandIn(int minorAhead, string resource)
        {
            Device.TestComSettings.InitLogger();
            Version own = typeof(FormUpdate).Assembly.GetName().Version;
            int port = FreePort();
            Process server = minorAhead < 0 ? null : StartUpdateServer(port, new Version(own.Major, own.Minor + minorAhead, own.Build).ToString());
            try
            {
                string answer = await FormUpdate.SearchUpdateAsync($"http://localhost:{port}/");

                Assert.Equal(typeof(AssistentResources).GetProperty(resource, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), answer);
            }
            finally
            {
                if (server != null && !server.HasExited)
                    server.Kill();
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process StartUpdateServer(int port, string version, [CallerFilePath] string source = "")
        {
            string script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "update", "server.py"));
            Process process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --port {port} --version {version}") { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("localhost", port))
                        return process;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return process;
        }

        /// <summary>
        /// Writes a profile as FormMain.SaveProfileTSMI_Click does.
        /// </summary>
        private static void WriteProfile(string folder, string name, string serialNumber, bool visible, params string[] channels)
        {
            var profile = new Profile(name);
            var device = new DeviceProfile(serialNumber, visible);
            device.AddRange(new List<string>(channels));
            profile.Add(device);
            using (TextWriter writer = new StreamWriter(Path.Combine(folder, name + LoggingFileType.ProfileFile.Description())))
            {
                new XmlSerializer(typeof(Profile)).Serialize(writer, profile);
            }
        }
    }
}
