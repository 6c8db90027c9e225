/*
 * Calls VolumeController.SetMute(true) once at startup and exits, ignoring any arguments.
 */
using Plugin.Core.Hardware;

namespace Plugin.MuteVolume
{
    class Program
    {
        static void Main(string[] args)
        {
            VolumeController.SetMute(true);
        }
    }
}
