/*
 * Ends every running process carrying either of two plugin process names, giving each up to half a
 * second to exit.
 */
using System.Diagnostics;

namespace Plugin.MockBrightnessRestore
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            string[] processNames = new string[]
            {
                "Plugin.MockBrightnessDown",
                "Plugin.MockBrightnessUp"
            };
            foreach (string name in processNames)
            {
                // With no matching process the array is empty and nothing is killed.
                Process[] processesByName = Process.GetProcessesByName(name);
                foreach (Process process in processesByName)
                {
                    // Any failure, such as a process already gone, is swallowed so the remaining
                    // processes are still handled.
                    try
                    {
                        process.Kill();
                        process.WaitForExit(500);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
