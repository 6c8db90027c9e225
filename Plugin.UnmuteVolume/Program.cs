using Plugin.Core.Hardware;

namespace Plugin.UnmuteVolume
{
    class Program
    {
        static void Main(string[] args)
        {
            // Only the mute flag is cleared here; no volume level is set.
            VolumeController.SetMute(false);
        }
    }
}
