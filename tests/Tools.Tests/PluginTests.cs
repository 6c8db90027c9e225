using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tools.Tests
{
    public class PluginTests
    {
        [Theory]
        [InlineData("Plugin.OpenResourceAndTextbook", "{\"menuId\":\"resourceAndTextbook\",\"action\":\"open\",\"url\":\"\"}")]
        [InlineData("Plugin.CallPicker", "{\"type\":\"picker\",\"method\":\"open\",\"data\":\"\"}")]
        [InlineData("Plugin.OpenDraftPaper", "{\"uid\":\"openDraftPaper\",\"text\":\"\",\"autocomplete\":\"\"}")]
        [InlineData("Plugin.Pen", "{\"type\":\"pen\",\"data\":\"\"}")]
        [InlineData("Plugin.ChangeColor", "{\"type\":\"changeColor\",\"fromColor\":\"\",\"toColor\":\"\"}")]
        public void SocketPluginSendsOneCommandLineToTheLauncher(string plugin, string data)
        {
            // Listening before the plugin starts lets its connection wait in the backlog. It is
            // accepted only after Tool.Run has seen the plugin exit.
            var launcher = new TcpListener(IPAddress.Loopback, 56403);
            launcher.Start();
            try
            {
                Tool.Run(Tool.Plugin(plugin));

                using TcpClient client = launcher.AcceptTcpClient();
                using var reader = new StreamReader(client.GetStream());
                Assert.Equal("{\"command\":102,\"data\":" + data + "}", reader.ReadLine());
                // A null second read means the plugin closed the connection after exactly one
                // line.
                Assert.Null(reader.ReadLine());
            }
            finally
            {
                // Frees the port so the next case can bind it again.
                launcher.Stop();
            }
        }

        [Fact]
        public void SocketPluginWithNoLauncherSaysSoAndEndsNormally()
        {
            // With nothing listening, the plugin prints this line and still exits 0, which
            // Tool.Run asserts.
            Assert.Equal("Host 127.0.0.1:56403 could not be reached\n", Tool.Run(Tool.Plugin("Plugin.OpenDraftPaper")));
        }

        [Theory]
        [InlineData("Plugin.BackToDesktop", "key 0x5B down\nkey 0x44 down\nkey 0x44 up\nkey 0x5B up\n")]
        [InlineData("Plugin.Screenshot", "key 0x10 down\nkey 0x5B down\nkey 0x53 down\nkey 0x53 up\nkey 0x5B up\nkey 0x10 up\n")]
        public void ShortcutPluginPressesAndReleasesItsKeys(string plugin, string keys)
        {
            // Keys are released in the reverse of the order they were pressed.
            Assert.Equal(keys, Tool.Run(Tool.Plugin(plugin)));
        }

        private static string RunOnDevices(string state, string plugin) =>
            Tool.Run(Tool.Plugin(plugin), ("DEVICES_STATE_DIR", state));

        [Theory]
        [InlineData("Plugin.BrightnessDown", "brightness 50 -> 30", "Plugin.BrightnessUp", "brightness 30 -> 50", "brightness 90 -> 100")]
        [InlineData("Plugin.IncreaseVolume", "volume 50% -> 70%", "Plugin.DecreaseVolume", "volume 70% -> 50%", "volume 10% -> 0%")]
        public void StepPluginsMoveByTwentyAndStopAtTheEnd(string first, string firstStep, string second, string secondStep, string lastStep)
        {
            // A new folder holds no state file, so the first run starts at brightness 50, volume
            // 50% and not muted.
            string state = Tool.TempFolder();

            Assert.Equal(firstStep + "\n", RunOnDevices(state, first));
            Assert.Equal(secondStep + "\n", RunOnDevices(state, second));
            RunOnDevices(state, second);
            RunOnDevices(state, second);
            // Brightness goes 30 -> 50 -> 70 -> 90, and the fifth run stops at 100 instead of 110.
            // Volume goes 70 -> 50 -> 30 -> 10 and then stops at 0.
            Assert.Equal(lastStep + "\n", RunOnDevices(state, second));
        }

        [Fact]
        public void MuteThenUnmute()
        {
            string state = Tool.TempFolder();

            Assert.Equal("mute not muted -> muted\n", RunOnDevices(state, "Plugin.MuteVolume"));
            Assert.Equal("mute muted -> not muted\n", RunOnDevices(state, "Plugin.UnmuteVolume"));
        }

        [Fact]
        public void TurnOffSchedulesShutdownInTenSeconds()
        {
            string stubs = Path.Combine(Tool.Root, "stubs", "bin");
            // Never reach the machine's own shutdown.
            Assert.True(File.Exists(Path.Combine(stubs, "shutdown")));
            // Puts stubs/bin first, joined with ':', so the plugin's shutdown command resolves
            // there.
            string path = stubs + ":" + System.Environment.GetEnvironmentVariable("PATH");

            Assert.Equal("shutdown /s /t 10\n", Tool.Run(Tool.Plugin("Plugin.TurnOff"), ("PATH", path)));
        }

        [Fact]
        public void WakeManagerRestoresTheManagerWindowWhenItIsOpen()
        {
            string wakeManager = Tool.Plugin("Plugin.WakeManager");

            // USER32_WINDOWS gives the open window titles as a ';'-joined list. Emptying
            // LD_LIBRARY_PATH replaces the stubs/native path that Tool.Run sets, so waking fails,
            // yet the plugin still exits 0.
            Assert.Equal("window 2 shown (9)\nwindow 2 to the front\n", Tool.Run(wakeManager, ("USER32_WINDOWS", "课件;集控管理")));
            Assert.Equal("Window '集控管理' not found\n", Tool.Run(wakeManager, ("USER32_WINDOWS", "课件")));
            Assert.StartsWith("Could not wake window '集控管理': ", Tool.Run(wakeManager, ("LD_LIBRARY_PATH", "")));
        }

        [Fact]
        public void RestoreEndsBothMockBrightnessProcesses()
        {
            string folder = Tool.TempFolder();
            var mocks = new Process[2];
            string[] names = { "Plugin.MockBrightnessDown", "Plugin.MockBrightnessUp" };
            for (int i = 0; i < 2; i++)
            {
                // Copies of /bin/sleep carry the two plugin names and would run for 60 seconds.
                // Each one exiting within 2 seconds therefore means Restore ended it.
                File.Copy("/bin/sleep", Path.Combine(folder, names[i]));
                mocks[i] = Process.Start(Path.Combine(folder, names[i]), "60");
            }

            Tool.Run(Tool.Plugin("Plugin.MockBrightnessRestore"));

            foreach (Process mock in mocks)
                Assert.True(mock.WaitForExit(2000));
        }
    }
}
