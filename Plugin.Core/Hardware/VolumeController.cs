using System;
using NAudio.CoreAudioApi;

namespace Plugin.Core.Hardware
{
    /// <summary>
    /// Changes the default speakers' master volume and mute state.
    /// </summary>
    public static class VolumeController
    {
        public static void AdjustMasterVolumePercent(float percent)
        {
            AudioEndpointVolume volume = DefaultSpeakers();
            volume.MasterVolumeLevelScalar = Math.Clamp(volume.MasterVolumeLevelScalar + percent / 100f, 0f, 1f);
        }

        public static void SetMute(bool mute)
        {
            DefaultSpeakers().Mute = mute;
        }

        private static AudioEndpointVolume DefaultSpeakers() =>
            new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia).AudioEndpointVolume;
    }
}
