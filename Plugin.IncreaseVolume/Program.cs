/*
 * Runs one master-volume adjustment with the value 20, ignoring any command-line arguments.
 */
using Plugin.Core.Hardware;

namespace Plugin.IncreaseVolume
{           
    class Program
    {
        static void Main(string[] args)
        {
            VolumeController.AdjustMasterVolumePercent(20f);
        }
    }
}
