using System.Diagnostics;

namespace Plugin.Core.Hardware
{
    public static class PowerController
    {
        /// <summary>
        /// Asks the system's shutdown command to power off after the given delay.
        /// </summary>
        public static void ScheduleShutdown(int seconds)
        {
            Process.Start("shutdown", $"/s /t {seconds}");
        }
    }
}
