/*
 * Connects SysVolumeControl to the Core Audio endpoint volume API for the default multimedia
 * speaker and microphone. The constructor picks both endpoints once and subscribes to their volume
 * notifications. Those handlers pass level and mute changes on to the owning SysVolumeControl, and
 * the interface methods read and write the same two endpoints directly. Volume crosses this
 * boundary on a 0–255 integer scale instead of the endpoint's 0.0–1.0 scalar.
 */
using CoreAudioApi;

namespace SysVolumeControl.CoreAudio
{
    class CoreVolumeControl : IVolumeControl
    {
        private MMDevice micDevice;
        private MMDevice speakerDevice;
        private SysVolumeControl volumeControl;

        public CoreVolumeControl(SysVolumeControl volumeControl)
        {
            this.volumeControl = volumeControl;
            MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
            // The devices are set only here, so this instance keeps using the endpoints that were
            // default when it was constructed.
            speakerDevice = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
            micDevice = devEnum.GetDefaultAudioEndpoint(EDataFlow.eCapture, ERole.eMultimedia);
            speakerDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(speakerVolume_OnVolumeNotification);

            micDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(micVolume_OnVolumeNotification);
        }

        private void speakerVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // The cast truncates, so a master scalar of 0.5 becomes (int)127.5 = 127.
            volumeControl.OnSystemSpeakersVolumeChange((int)(data.MasterVolume * 0xFF));
            volumeControl.OnSystemSpeakersMuteChange(data.Muted);
        }

        private void micVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            volumeControl.OnSystemMicroPhoneVolumeChange((int)(data.MasterVolume * 0xFF));
            volumeControl.OnSystemMicroPhoneMuteChange(data.Muted);
        }

        #region IVolumeControl 成员

        public int GetMicroPhoneVolume()
        {
            // This uses the same truncating 0–255 mapping as the notification handlers, so a
            // scalar of 0.8 gives 204.
            return (int)(micDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 0xFF);
        }

        public void SetMicroPhoneVolume(int value)
        {
            // This is the inverse of the getter: 128 becomes 128/255 ≈ 0.502. The float cast is
            // needed because integer division would give 0 for every value below 255.
            micDevice.AudioEndpointVolume.MasterVolumeLevelScalar = value/(float)0xFF;
        }

        public bool GetMicroPhoneMute()
        {
            return micDevice.AudioEndpointVolume.Mute;
        }

        public void SetMicroPhoneMute(bool mute)
        {
            micDevice.AudioEndpointVolume.Mute = mute;
        }

        public int GetSpeakerVolume()
        {
            return (int)(speakerDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 0xFF);
        }

        public void SetSpeakerVolume(int value)
        {
            speakerDevice.AudioEndpointVolume.MasterVolumeLevelScalar = value / (float)0xFF;
        }

        public bool GetSpeakerMute()
        {
            return speakerDevice.AudioEndpointVolume.Mute;
        }

        public void SetSpeakerMute(bool mute)
        {
            speakerDevice.AudioEndpointVolume.Mute = mute;
        }

        #endregion



    }
}
