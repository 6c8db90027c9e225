/*
 * Calls BrightnessController.Adjust once with 20, ignoring command-line arguments, then exits.
 */
using Plugin.Core.Hardware;

namespace Plugin.BrightnessUp
{
    internal class Program
    {
        static void Main(string[] args)
        {
            BrightnessController.Adjust(20);
        }
    }
}
