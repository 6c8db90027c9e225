/*
 * Lowers the master volume with a single fixed adjustment when run.
 */
using Plugin.Core.Hardware;

namespace Plugin.DecreaseVolume
{
    class Program
    {
        static void Main(string[] args)
        {
            // The negative value makes this a decrease.
            VolumeController.AdjustMasterVolumePercent(-20);
        }
    }
}
