/*
 * Entry point passes 10 to PowerController.ScheduleShutdown, ignoring its arguments.
 */
using Plugin.Core.Hardware;

namespace Plugin.TurnOff
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            PowerController.ScheduleShutdown(10);
        }
    }
}
