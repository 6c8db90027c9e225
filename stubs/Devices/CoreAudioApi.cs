// Stand-in for the members of NAudio.CoreAudioApi that Plugin.Core calls: one default speaker
// whose volume and mute state are kept in DeviceState.
using Devices;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow { Render }

    public enum Role { Multimedia }

    public class MMDeviceEnumerator
    {
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role) => new MMDevice();
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
    }

    public class AudioEndpointVolume
    {
        public float MasterVolumeLevelScalar
        {
            get => DeviceState.Load().Volume;
            set => DeviceState.Change(s => s.Volume = value, s => $"{s.Volume * 100:0}%", "volume");
        }

        public bool Mute
        {
            get => DeviceState.Load().Mute;
            set => DeviceState.Change(s => s.Mute = value, s => s.Mute ? "muted" : "not muted", "mute");
        }
    }
}
