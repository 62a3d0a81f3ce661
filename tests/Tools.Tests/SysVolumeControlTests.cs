using System;
using System.Collections.Generic;
using Xunit;

namespace Tools.Tests
{
    public class SysVolumeControlTests
    {
        [Fact]
        public void SpeakerVolumeIsSetOnTheEndpointAndReportedOnTheByteScale()
        {
            // The core audio path is the one chosen where the OS major version is 6.
            if (Environment.OSVersion.Version.Major != 6)
                return;
            var control = new SysVolumeControl.SysVolumeControl();
            var seen = new List<int>();
            control.SystemSpeakersVolumeChange += v => seen.Add(v);
            // 0xFF is the top of the byte scale that both the getter and the change event report.
            control.SystemSpeakersVolume = 0xFF;
            control.SystemSpeakersVolume = 51;
            Assert.Equal(51, control.SystemSpeakersVolume);
            // The event fires once per set, in order, with the byte-scale value.
            Assert.Equal(new[] { 255, 51 }, seen);
            control.SystemMicroPhoneMute = true;
            Assert.True(control.SystemMicroPhoneMute);
            Assert.False(control.SystemSpeakersMute);
        }

        [Fact]
        public void AnotherProgramMutingTheDefaultSpeakerRaisesTheMuteEvent()
        {
            if (Environment.OSVersion.Version.Major != 6)
                return;
            var control = new SysVolumeControl.SysVolumeControl();
            var seen = new List<bool>();
            control.SystemSpeakersMuteChange += mute => seen.Add(mute);
            // Muting goes through the endpoint itself rather than the control, so the event can
            // only come from the endpoint's change notification.
            var speaker = new CoreAudioApi.MMDeviceEnumerator().GetDefaultAudioEndpoint(CoreAudioApi.EDataFlow.eRender, CoreAudioApi.ERole.eMultimedia).AudioEndpointVolume;
            speaker.Mute = true;
            speaker.Mute = false;
            Assert.Equal(new[] { true, false }, seen);
        }
    }
}
