/*
 * Runs once at startup, passing a fixed adjustment of -20 to BrightnessController; command-line
 * arguments are ignored.
 */
using Plugin.Core.Hardware;

namespace Plugin.BrightnessDown
{
    class Program
    {
        static void Main(string[] args)
        {
            // Decrease brightness
            BrightnessController.Adjust(-20);
        }
    }
}
