// Stand-in for the Core Audio API wrapper (namespace CoreAudioApi) that 029 SysVolumeControl imports.
// A plain device stand-in: there is no sound device here, so each default endpoint (render, capture)
// is one in-memory device whose volume and mute are kept in process and reported to listeners.
using System.Collections.Generic;

namespace CoreAudioApi
{
    public enum EDataFlow { eRender, eCapture, eAll }

    public enum ERole { eConsole, eMultimedia, eCommunications }

    public class AudioVolumeNotificationData
    {
        public AudioVolumeNotificationData(float masterVolume, bool muted)
        {
            MasterVolume = masterVolume;
            Muted = muted;
        }

        public float MasterVolume { get; }
        public bool Muted { get; }
    }

    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

    public class AudioEndpointVolume
    {
        private float level = 1f;
        private bool mute;

        public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

        public float MasterVolumeLevelScalar
        {
            get { return level; }
            set { level = value; Notify(); }
        }

        public bool Mute
        {
            get { return mute; }
            set { mute = value; Notify(); }
        }

        private void Notify()
        {
            OnVolumeNotification?.Invoke(new AudioVolumeNotificationData(level, mute));
        }
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
    }

    public class MMDeviceEnumerator
    {
        private static readonly Dictionary<EDataFlow, MMDevice> devices = new Dictionary<EDataFlow, MMDevice>();

        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            lock (devices)
            {
                if (!devices.TryGetValue(dataFlow, out MMDevice device))
                    devices[dataFlow] = device = new MMDevice();
                return device;
            }
        }
    }
}
