// Stand-in state of the monitor and speakers that Windows would have: kept in a small file so
// that successive plugin runs add up. Its folder is DEVICES_STATE_DIR, else the temp folder.
using System;
using System.Globalization;
using System.IO;

namespace Devices
{
    internal sealed class DeviceState
    {
        public int Brightness = 50;
        public float Volume = 0.5f;
        public bool Mute;

        private static string FilePath => Path.Combine(
            Environment.GetEnvironmentVariable("DEVICES_STATE_DIR") ?? Path.GetTempPath(), "devices.state");

        public static DeviceState Load()
        {
            var state = new DeviceState();
            if (File.Exists(FilePath))
            {
                string[] lines = File.ReadAllLines(FilePath);
                state.Brightness = int.Parse(lines[0], CultureInfo.InvariantCulture);
                state.Volume = float.Parse(lines[1], CultureInfo.InvariantCulture);
                state.Mute = bool.Parse(lines[2]);
            }
            return state;
        }

        public static void Change(Action<DeviceState> change, Func<DeviceState, string> show, string what)
        {
            DeviceState state = Load();
            string before = show(state);
            change(state);
            File.WriteAllLines(FilePath, new[]
            {
                state.Brightness.ToString(CultureInfo.InvariantCulture),
                state.Volume.ToString("R", CultureInfo.InvariantCulture),
                state.Mute.ToString()
            });
            Console.WriteLine($"{what} {before} -> {show(state)}");
        }
    }
}
