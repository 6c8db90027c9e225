using System;
using System.Management;

namespace Plugin.Core.Hardware
{
    /// <summary>
    /// Moves the monitor's brightness through WMI, kept within 0..100.
    /// </summary>
    public static class BrightnessController
    {
        public static void Adjust(int delta)
        {
            try
            {
                ManagementScope scope = new ManagementScope(@"root\WMI");
                int current = -1;
                using (var searcher = new ManagementObjectSearcher(scope, new SelectQuery("SELECT * FROM WmiMonitorBrightness")))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        current = Convert.ToInt32(obj["CurrentBrightness"]);
                        break;
                    }
                }
                if (current < 0)
                {
                    Console.WriteLine("No monitor reports its brightness");
                    return;
                }

                int level = Math.Clamp(current + delta, 0, 100);
                using (var searcher = new ManagementObjectSearcher(scope, new SelectQuery("SELECT * FROM WmiMonitorBrightnessMethods")))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        // Timeout first, then the level; only the first monitor is set.
                        obj.InvokeMethod("WmiSetBrightness", new object[] { 1, level });
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not change brightness: " + ex.Message);
            }
        }
    }
}
