/*
 * Calls KeyboardShortcuts.PressWinD once at startup, then exits; command-line arguments are
 * ignored.
 */
using Plugin.Core.Hardware;

namespace Plugin.BackToDesktop
{
    class Program
    {
        static void Main(string[] args)
        {
            KeyboardShortcuts.PressWinD();
        }
    }
}
