/*
 * Controls speaker and microphone level and mute through the legacy winmm mixer API, using the
 * same 0–255 volume scale as IVolumeControl. Each public method casts its component type and calls
 * a private Get/Set helper. That helper calls GetLineContrl, which opens the mixer on first use,
 * finds the line by component type and fetches one control of the wanted type. The helper then
 * fills a MIXERCONTROLDETAILS with a co-task buffer, calls mixerGetControlDetails or
 * mixerSetControlDetails, and frees the buffer. The mixer handle in _hmixer is the state shared
 * across calls. The low-level helpers return false on failure, and the volume getter and both mute
 * wrappers turn that into ApplicationException.
 */
using System;
using System.Runtime.InteropServices;
using CoreAudioApi;

namespace SysVolumeControl.WinmmAudio
{
    /// <summary>
    /// 声音控制类（实现对原生 Windows 声卡的音量控制，比如音量、平衡、静音等）
    /// 返回 bool 型的值，成功返回 true，失败返回 false
    /// </summary>
    public class WinmmVolumeControl : IVolumeControl
    {
        /// <summary>
        /// Every winmm result here is compared with this value, and any other result counts as
        /// failure.
        /// </summary>
        const Int32 MMSYSERR_NOERROR = 0;

        const Int32 MAXPNAMELEN = 32;

        const Int32 MIXER_LONG_NAME_CHARS = 64;
        const Int32 MIXER_SHORT_NAME_CHARS = 16;

        const Int32 MIXER_GETLINEINFOF_COMPONENTTYPE = 3;
        const Int32 MIXER_GETCONTROLDETAILSF_VALUE = 0;
        const Int32 MIXER_GETLINECONTROLSF_ONEBYTYPE = 2;
        const Int32 MIXER_SETCONTROLDETAILSF_VALUE = 0;

        const Int32 MIXERLINE_COMPONENTTYPE_DST_FIRST = 0x00000000;
        /// <summary>
        /// Destination types count up from 0 and source types from 0x1000, so speakers are 4 and
        /// the microphone source is 0x1003.
        /// </summary>
        const Int32 MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = (MIXERLINE_COMPONENTTYPE_DST_FIRST + 4);

        const Int32 MIXERLINE_COMPONENTTYPE_SRC_FIRST = 0x00001000;
        const Int32 MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE = (MIXERLINE_COMPONENTTYPE_SRC_FIRST + 3);
        const Int32 MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT = (MIXERLINE_COMPONENTTYPE_SRC_FIRST + 8);

        const Int32 MIXERCONTROL_CT_UNITS_BOOLEAN = 0x00010000;
        const Int32 MIXERCONTROL_CT_UNITS_UNSIGNED = 0x00030000;

        const Int32 MIXERCONTROL_CT_CLASS_SWITCH = 0x20000000;
        const Int32 MIXERCONTROL_CT_CLASS_FADER = 0x50000000;

        const Int32 MIXERCONTROL_CT_SC_SWITCH_BOOLEAN = 0x00000000;

        const Int32 MIXER_OBJECTF_MIXER = 0x00000000;

        /// <summary>
        /// Control types combine class bits and unit bits. FADER is 0x50030000, so VOLUME is
        /// 0x50030001; BOOLEAN is 0x20010000, so MUTE is 0x20010002. These values are passed as
        /// dwControl in a one-by-type lookup.
        /// </summary>
        const Int32 MIXERCONTROL_CONTROLTYPE_FADER = MIXERCONTROL_CT_CLASS_FADER | MIXERCONTROL_CT_UNITS_UNSIGNED;
        const Int32 MIXERCONTROL_CONTROLTYPE_VOLUME = MIXERCONTROL_CONTROLTYPE_FADER + 1;
        const Int32 MIXERCONTROL_CONTROLTYPE_BOOLEAN = MIXERCONTROL_CT_CLASS_SWITCH | MIXERCONTROL_CT_UNITS_BOOLEAN;
        const Int32 MIXERCONTROL_CONTROLTYPE_MUTE = MIXERCONTROL_CONTROLTYPE_BOOLEAN + 2;

        const Int32 CALLBACK_WINDOW = 0x10000;
        const Int32 MM_MIXM_LINE_CHANGE = 0x3D0;
        const Int32 MM_MIXM_CONTROL_CHANGE = 0x3D1;

        /// <summary>
        /// Holds the mixer handle from mixerOpen. Values below 1 are treated as not open, so
        /// GetLineContrl tries to open the mixer again on every call until it succeeds.
        /// </summary>
        private Int32 _hmixer;
        private SysVolumeControl volumeControl;

        #region dll import
        /// <summary>
        /// Where winmm has ANSI and wide variants, the A entry points are bound explicitly,
        /// matching CharSet.Ansi and the single-byte string sizes in the structs below.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerOpen(out Int32 phmx, Int32 uMxId, Int32 dwCallback, Int32 dwInstance, Int32 fdwOpen);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerClose(Int32 hmx);

        [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetailsA", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetControlDetails(Int32 hmxobj, ref MIXERCONTROLDETAILS pmxcd, Int32 fdwDetails);

        [DllImport("winmm.dll", EntryPoint = "mixerGetDevCapsA", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetDevCaps(Int32 uMxId, ref MIXERCAPS pmxcaps, Int32 cbmxcaps);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetID(Int32 hmxobj, Int32 pumxID, Int32 fdwId);

        [DllImport("winmm.dll", EntryPoint = "mixerGetLineControlsA", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetLineControls(Int32 hmxobj, ref MIXERLINECONTROLS pmxlc, Int32 fdwControls);

        [DllImport("winmm.dll", EntryPoint = "mixerGetLineInfoA", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetLineInfo(Int32 hmxobj, ref MIXERLINE pmxl, Int32 fdwInfo);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerGetNumDevs();

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerMessage(Int32 hmx, Int32 uMsg, Int32 dwParam1, Int32 dwParam2);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        static extern Int32 mixerSetControlDetails(Int32 hmxobj, ref MIXERCONTROLDETAILS pmxcd, Int32 fdwDetails);
        #endregion

        /// <summary>
        /// Passed to mixerOpen as the callback window, together with the CALLBACK_WINDOW flag.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;

        #region strut
        /// <summary>
        /// These layouts follow the native winmm structures field by field. Sequential layout and
        /// the fixed-size strings determine the byte offsets, so fields must keep their order and
        /// sizes.
        /// </summary>
        private struct MIXERCAPS
        {
            public Int32 wMid;
            public Int32 wPid;
            public Int32 vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
            public string szPname;
            public Int32 fdwSupport;
            public Int32 cDestinations;
        }

        private struct MIXERCONTROL
        {
            public Int32 cbStruct;
            public Int32 dwControlID;
            public Int32 dwControlType;
            public Int32 fdwControl;
            public Int32 cMultipleItems;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_SHORT_NAME_CHARS)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_LONG_NAME_CHARS)]
            public string szName;
            public Int32 lMinimum;
            public Int32 lMaximum;
            [MarshalAs(UnmanagedType.U4)]
            public Int32 reserved;
        }

        /// <summary>
        /// paDetails points to an unmanaged array of cChannels values that the mixer reads or
        /// fills. Every caller in this class sets item to 0.
        /// </summary>
        private struct MIXERCONTROLDETAILS
        {
            public Int32 cbStruct;
            public Int32 dwControlID;
            public Int32 cChannels;
            public Int32 item;
            public Int32 cbDetails;
            public System.IntPtr paDetails;
        }

        private struct MIXERCONTROLDETAILS_BOOLEAN
        {
            public Int32 fValue;
        }

        private struct MIXERCONTROLDETAILS_UNSIGNED
        {
            public Int32 dwValue;
        }

        /// <summary>
        /// Two-channel value layout, left then right, used whenever cChannels is 2.
        /// </summary>
        private struct MIXERCONTROLDETAILS_UNSIGNED1
        {
            public Int32 dwValueL;
            public Int32 dwValueR;
        }

        private struct MIXERLINE
        {
            public Int32 cbStruct;
            public Int32 dwDestination;
            public Int32 dwSource;
            public Int32 dwLineID;
            public Int32 fdwLine;
            public Int32 dwUser;
            public Int32 dwComponentType;
            public Int32 cChannels;
            public Int32 cConnections;
            public Int32 cControls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szName;
            public Int32 dwType;
            public Int32 dwDeviceID;
            public Int32 wMid;
            public Int32 wPid;
            public Int32 vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
        }

        /// <summary>
        /// With cControls set to 1 and a one-by-type lookup, pamxctrl receives exactly one control
        /// description.
        /// </summary>
        private struct MIXERLINECONTROLS
        {
            public Int32 cbStruct;
            public Int32 dwLineID;
            public Int32 dwControl;
            public Int32 cControls;
            public Int32 cbmxctrl;
            public System.IntPtr pamxctrl;
        }
        #endregion

        /// <summary>
        /// Only stores the owner; the mixer handle is opened lazily by the first operation that
        /// needs a control.
        /// </summary>
        public WinmmVolumeControl (SysVolumeControl volumeControl)
        {
            this.volumeControl = volumeControl;
        }

        private void speakerVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Scales the 0.0–1.0 master level to 0–100, so 0.5 becomes 50.
            volumeControl.OnSystemSpeakersVolumeChange((int)(data.MasterVolume * 0x64));
        }

        private void micVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            volumeControl.OnSystemMicroPhoneVolumeChange((int)(data.MasterVolume * 0x64));
        }

        #region IVolumeControl 成员

        public int GetMicroPhoneVolume()
        {
            return GetSystemVolume(MixerLineComponeType.MICROPHONE);
        }

        public void SetMicroPhoneVolume(int value)
        {
            SetSystemVolume(MixerLineComponeType.MICROPHONE, value);
        }

        public bool GetMicroPhoneMute()
        {
            return GetSystemMute(MixerLineComponeType.MICROPHONE);
        }

        public void SetMicroPhoneMute(bool mute)
        {
            SetSystemMute(MixerLineComponeType.MICROPHONE,mute);
        }

        public int GetSpeakerVolume()
        {
            return GetSystemVolume(MixerLineComponeType.SPEAKERS);
        }

        public void SetSpeakerVolume(int value)
        {
            SetSystemVolume(MixerLineComponeType.SPEAKERS, value);
        }

        public bool GetSpeakerMute()
        {
            return GetSystemMute(MixerLineComponeType.SPEAKERS);
        }

        public void SetSpeakerMute(bool mute)
        {
            SetSystemMute(MixerLineComponeType.SPEAKERS,mute);
        }

        #endregion

        #region private

        /// <summary>
        /// Only a read value of exactly 1 counts as muted, and any other value that was read
        /// successfully gives false. A failed lookup or read throws instead of returning false.
        /// </summary>
        private bool GetSystemMute(MixerLineComponeType mixerLCT)
        {
            Int32 componentType = (Int32)mixerLCT;
            Int32 ctrlType = MIXERCONTROL_CONTROLTYPE_MUTE;
            Int32 MuteValue;
            bool result = false;
            if (GetMute(componentType, ctrlType, out MuteValue))
            {
                if (MuteValue == 1)
                    result = true;
            }
            else
            {
                throw (new ApplicationException("获取 Wave 是否静音失败！"));
            }

            return result;
        }

        /// <summary>
        /// Failure throws, and the message depends on whether muting or unmuting was requested.
        /// </summary>
        private void SetSystemMute(MixerLineComponeType mixerLCT, bool bMute)
        {
            Int32 componentType = (Int32)mixerLCT;
            Int32 ctrlType = MIXERCONTROL_CONTROLTYPE_MUTE;

            if (!SetMute(componentType, ctrlType, bMute))
            {
                if (bMute)
                    throw (new ApplicationException("设置 Wave 静音失败！"));
                else
                    throw (new ApplicationException("取消 Wave 静音失败！"));
            }

        }

        /// <summary>
        /// Expands the 0–255 interface scale to 16 bits by multiplying by 0x0101, so 255 becomes
        /// 65535 and 128 becomes 32896. The right value of 0 has no effect because mono mode is
        /// requested.
        /// </summary>
        private void SetSystemVolume(MixerLineComponeType mixerLCT, Int32 Volume)
        {
            SetSystemVolume(Volume * 0x0101, 0x0000, mixerLCT, true);
        }

        /// <summary>
        /// For the microphone, the value is written to a single channel without clamping or reading
        /// the current levels. For other lines, the current two-channel levels and the control's
        /// range are read first. If that read fails, nothing is written and no error is raised.
        /// </summary>
        private void SetSystemVolume(Int32 vVolumeL, Int32 vVolumeR, MixerLineComponeType mixerLCT, bool bMono)
        {
            Int32 componentType = (Int32)mixerLCT;
            Int32 ctrlType = MIXERCONTROL_CONTROLTYPE_VOLUME;

            Int32 currentVolL, currentVolR, MaxVol, MinVol;

            if (mixerLCT == MixerLineComponeType.MICROPHONE)
            {
                SetVolumeControl(componentType, ctrlType, vVolumeL, vVolumeR, true);
                return;
            }

            if (GetVolumeControl(componentType, ctrlType, out currentVolL, out currentVolR, out MaxVol, out MinVol, false))
            {
                // In mono mode the new level is clamped to the control range. The louder channel
                // then takes that level and the quieter channel keeps its proportion, so the
                // balance is preserved. For example, with L=40000, R=20000 and a new level of
                // 32896, L becomes 32896 and R becomes 32896*20000/40000 = 16448.
                if (bMono)
                {
                    if (vVolumeL > MaxVol) vVolumeL = MaxVol;
                    if (vVolumeL < MinVol) vVolumeL = MinVol;

                    if (currentVolL > currentVolR)
                    {
                        // The long cast keeps the product from overflowing Int32, since
                        // 65535*65535 is about 4.29e9.
                        currentVolR = (Int32)((long)vVolumeL * currentVolR / currentVolL);
                        currentVolL = vVolumeL;
                    }
                    else if (currentVolL < currentVolR)
                    {
                        currentVolL = (Int32)((long)vVolumeL * currentVolL / currentVolR);
                        currentVolR = vVolumeL;
                    }
                    else
                    {
                        // Equal channels, including both at zero, take the new level directly,
                        // which also avoids dividing by zero.
                        currentVolL = vVolumeL;
                        currentVolR = vVolumeL;
                    }

                    SetVolumeControl(componentType, ctrlType, currentVolL, currentVolR, false);
                }
                else
                {
                    // In stereo mode the current louder channel sets the overall level, and the
                    // requested vVolumeL:vVolumeR sets the ratio. For example, a current maximum
                    // of 60000 and a request of 100:50 give L=60000 and R=30000.
                    if (currentVolL < currentVolR)
                        currentVolL = currentVolR;

                    if (vVolumeL > vVolumeR)
                    {
                        vVolumeR = currentVolL * vVolumeR / vVolumeL;
                        vVolumeL = currentVolL;
                    }
                    else if (vVolumeL < vVolumeR)
                    {
                        vVolumeL = currentVolL * vVolumeL / vVolumeR;
                        vVolumeR = currentVolL;
                    }
                    else
                    {
                        vVolumeL = currentVolL;
                        vVolumeR = currentVolL;
                    }

                    SetVolumeControl(componentType, ctrlType, vVolumeL, vVolumeR, false);
                }
            }
        }

        /// <summary>
        /// Looks up the control, writes one or two unsigned channel values with
        /// mixerSetControlDetails, and returns true only on MMSYSERR_NOERROR. If the control lookup
        /// fails, no buffer is allocated and the result is false.
        /// </summary>
        private bool SetVolumeControl(Int32 componentType, Int32 ctrlType, Int32 volumeL, Int32 volumeR, bool bMono)
        {
            MIXERCONTROL mxc = new MIXERCONTROL();
            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            MIXERCONTROLDETAILS_UNSIGNED vol = new MIXERCONTROLDETAILS_UNSIGNED();
            MIXERCONTROLDETAILS_UNSIGNED1 vol1 = new MIXERCONTROLDETAILS_UNSIGNED1();
            bool bResult = false;

            int mmr = -1;

            if (GetLineContrl(componentType, ctrlType, out mxc))
            {
                mxcd.item = 0;
                mxcd.dwControlID = mxc.dwControlID;
                mxcd.cbStruct = Marshal.SizeOf(mxcd);

                // cbDetails starts as the single-value size and is overwritten in the two-channel
                // branch below.
                mxcd.cbDetails = Marshal.SizeOf(vol);
                if (bMono)
                {
                    mxcd.cChannels = 1;
                    vol.dwValue = volumeL;
                    mxcd.paDetails = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED)));
                    Marshal.StructureToPtr(vol, mxcd.paDetails, false);
                }
                else
                {
                    mxcd.cChannels = 2;
                    mxcd.cbDetails = Marshal.SizeOf(vol1);

                    vol1.dwValueL = volumeL;
                    vol1.dwValueR = volumeR;
                    mxcd.paDetails = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED1)));
                    Marshal.StructureToPtr(vol1, mxcd.paDetails, false);
                }

                mmr = mixerSetControlDetails(_hmixer, ref mxcd, MIXER_SETCONTROLDETAILSF_VALUE);
                // The buffer is freed before the result is checked, so it is released on success
                // and on failure alike.
                Marshal.FreeCoTaskMem(mxcd.paDetails);
                if (mmr == MMSYSERR_NOERROR) 
                    bResult = true;
            }
            return bResult;
        }

        private Int32 GetSystemVolume(MixerLineComponeType mixerLCT)
        {
            Int32 vCurrentVolL, vCurrentVolR;
            GetSystemVolume(out vCurrentVolL, out vCurrentVolR, mixerLCT, true);

            // Divides the 16-bit level back to the 0–255 scale: 32896/257 = 128 and 65535/257 =
            // 255. Because the division truncates, a level of 33000 also reports 128.
            Int32 result = vCurrentVolL / 0x101;
            return result;
        }

        /// <summary>
        /// Throws ApplicationException when the control cannot be read; otherwise the out values
        /// come straight from GetVolumeControl.
        /// </summary>
        private void GetSystemVolume(out Int32 currentVolL, out Int32 currentVolR, MixerLineComponeType mixerLCT, bool bMono)
        {
            Int32 MaxVol, MinVol;
            Int32 componentType = (Int32)mixerLCT;
            Int32 ctrlType = MIXERCONTROL_CONTROLTYPE_VOLUME;

            if (!GetVolumeControl(componentType, ctrlType, out currentVolL, out currentVolR, out MaxVol, out MinVol, bMono))
            {
                throw (new ApplicationException("获取音量错误！"));
            }
        }

        /// <summary>
        /// All outputs start at -1, so failed paths return recognisable values. Min and max are
        /// taken from the control as soon as the lookup succeeds, even if the value read that
        /// follows fails. In mono mode only vCurrentVolL is filled and vCurrentVolR stays -1.
        /// </summary>
        private bool GetVolumeControl(Int32 componentType, Int32 ctrlType, out Int32 vCurrentVolL, out Int32 vCurrentVolR, out Int32 MaxVol, out Int32 MinVol, bool bMono)
        {
            MIXERCONTROL mxc = new MIXERCONTROL();
            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            MIXERCONTROLDETAILS_UNSIGNED vol = new MIXERCONTROLDETAILS_UNSIGNED();
            MIXERCONTROLDETAILS_UNSIGNED1 vol1 = new MIXERCONTROLDETAILS_UNSIGNED1();
            Int32 mmr = -1;
            bool bResult = false;
            vCurrentVolL = -1;
            vCurrentVolR = -1;
            MaxVol = -1;
            MinVol = -1;

            if (GetLineContrl(componentType, ctrlType, out mxc))
            {
                Int32 cbmcd = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS));
                Int32 cbmiud = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED));
                Int32 cbmiud1 = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED1));
                MaxVol = mxc.lMaximum;
                MinVol = mxc.lMinimum;

                mxcd.cbStruct = cbmcd;
                mxcd.dwControlID = mxc.dwControlID;
                mxcd.item = 0;

                if (bMono)
                {
                    mxcd.paDetails = Marshal.AllocCoTaskMem(cbmiud);
                    mxcd.cChannels = 1;
                    mxcd.cbDetails = cbmiud;
                    mmr = mixerGetControlDetails(_hmixer, ref mxcd, MIXER_GETCONTROLDETAILSF_VALUE);
                    if (mmr == MMSYSERR_NOERROR)
                    {
                        vol = (MIXERCONTROLDETAILS_UNSIGNED)Marshal.PtrToStructure(mxcd.paDetails, typeof(MIXERCONTROLDETAILS_UNSIGNED));
                        vCurrentVolL = vol.dwValue;
                        bResult = true;
                    }
                }
                else
                {
                    mxcd.paDetails = Marshal.AllocCoTaskMem(cbmiud1);
                    mxcd.cChannels = 2;
                    mxcd.cbDetails = cbmiud1;
                    mmr = mixerGetControlDetails(_hmixer, ref mxcd, MIXER_GETCONTROLDETAILSF_VALUE);
                    if (mmr == MMSYSERR_NOERROR)
                    {
                        vol1 = (MIXERCONTROLDETAILS_UNSIGNED1)Marshal.PtrToStructure(mxcd.paDetails, typeof(MIXERCONTROLDETAILS_UNSIGNED1));
                        vCurrentVolL = vol1.dwValueL;
                        vCurrentVolR = vol1.dwValueR;
                        bResult = true;
                    }
                }
                // The buffer is freed on both the mono and stereo paths, whether or not the read
                // succeeded.
                Marshal.FreeCoTaskMem(mxcd.paDetails);
            }
            return bResult;
        }

        /// <summary>
        /// Finds the line whose component type matches, with mixerGetLineInfo filling dwLineID.
        /// mixerGetLineControls then copies the single control of ctrlType into an unmanaged
        /// buffer, which is converted to a MIXERCONTROL and freed. Returns false, leaving mxc at
        /// its defaults, if the mixer cannot be opened or either call fails.
        /// </summary>
        private bool GetLineContrl(Int32 componentType, Int32 ctrlType, out MIXERCONTROL mxc)
        {
            MIXERLINECONTROLS mxlc = new MIXERLINECONTROLS();
            MIXERLINE mxl = new MIXERLINE();
            mxc = new MIXERCONTROL();
            Int32 mmr = -1;
            bool bResult = false;

            // Opens the mixer lazily. The return code of mixerOpen is not kept, so the check on
            // _hmixer below decides whether to go on.
            if (_hmixer < 1)
                MixerOpen();

            if (_hmixer > 0)
            {
                // winmm checks cbStruct against the structure size it expects, so it must hold the
                // marshalled size of MIXERLINE.
                mxl.cbStruct = Marshal.SizeOf(mxl);
                mxl.dwComponentType = componentType;

                mmr = mixerGetLineInfo(_hmixer, ref mxl, MIXER_GETLINEINFOF_COMPONENTTYPE);
                if (mmr == MMSYSERR_NOERROR)
                {
                    int cbmc = 152;//不能改，有准确的值。

                    // The same fixed size is used as the buffer length and as cbmxctrl.
                    // PtrToStructure later reads only the marshalled size of the managed
                    // MIXERCONTROL from this buffer.
                    mxlc.pamxctrl = Marshal.AllocCoTaskMem(cbmc);

                    mxlc.cbStruct = Marshal.SizeOf(mxlc);
                    mxlc.dwLineID = mxl.dwLineID;
                    mxlc.dwControl = ctrlType;
                    mxlc.cControls = 1;
                    mxlc.cbmxctrl = cbmc;
                    mxc.cbStruct = cbmc;

                    mmr = mixerGetLineControls(_hmixer, ref mxlc, MIXER_GETLINECONTROLSF_ONEBYTYPE);

                    if (mmr == MMSYSERR_NOERROR)
                    {
                        bResult = true;
                        mxc = (MIXERCONTROL)Marshal.PtrToStructure(mxlc.pamxctrl, typeof(MIXERCONTROL));
                    }
                    Marshal.FreeCoTaskMem(mxlc.pamxctrl);
                }
            }
            return bResult;
        }

        /// <summary>
        /// Reads one boolean channel of the control into MuteValue. MuteValue stays -1 when the
        /// lookup or the read fails.
        /// </summary>
        private bool GetMute(Int32 componentType, Int32 ctrlType, out Int32 MuteValue)
        {
            MIXERCONTROL mxc = new MIXERCONTROL();
            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            MIXERCONTROLDETAILS_BOOLEAN val = new MIXERCONTROLDETAILS_BOOLEAN();
            bool bResult = false;
            Int32 mmr = -1;
            MuteValue = -1;

            if (GetLineContrl(componentType, ctrlType, out mxc))
            {
                mxcd.cbStruct = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS));
                mxcd.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                mxcd.dwControlID = mxc.dwControlID;
                mxcd.cChannels = 1;
                mxcd.item = 0;

                mxcd.paDetails = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN)));
                mmr = mixerGetControlDetails(_hmixer, ref mxcd, MIXER_GETCONTROLDETAILSF_VALUE);

                if (mmr == MMSYSERR_NOERROR)
                {
                    val = (MIXERCONTROLDETAILS_BOOLEAN)Marshal.PtrToStructure(mxcd.paDetails, typeof(MIXERCONTROLDETAILS_BOOLEAN));
                    MuteValue = (Int32)val.fValue;
                    bResult = true;
                }
                Marshal.FreeCoTaskMem(mxcd.paDetails);
            }
            return bResult;
        }

        private bool SetMute(Int32 componentType, Int32 ctrlType, bool bValue)
        {
            MIXERCONTROL mxc = new MIXERCONTROL();
            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            MIXERCONTROLDETAILS_BOOLEAN val = new MIXERCONTROLDETAILS_BOOLEAN();
            bool bResult = false;
            Int32 mmr = -1;

            if (GetLineContrl(componentType, ctrlType, out mxc))
            {
                mxcd.cbStruct = Marshal.SizeOf(mxcd);
                mxcd.cbDetails = Marshal.SizeOf(val);
                mxcd.dwControlID = mxc.dwControlID;
                mxcd.cChannels = 1;
                mxcd.item = 0;
                // Boolean mixer controls take 1 for on and 0 for off.
                if (bValue)
                {
                    val.fValue = 1;
                }
                else
                {
                    val.fValue = 0;
                }

                mxcd.paDetails = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN)));
                Marshal.StructureToPtr(val, mxcd.paDetails, false);
                mmr = mixerSetControlDetails(_hmixer, ref mxcd, MIXER_SETCONTROLDETAILSF_VALUE);
                Marshal.FreeCoTaskMem(mxcd.paDetails);
                if (mmr == MMSYSERR_NOERROR) 
                    bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// The value passed as the device identifier is 0, so the first mixer device is opened. On
        /// success the handle is written to _hmixer, and change messages are addressed to the
        /// window given by _handle.
        /// </summary>
        private void MixerOpen()
        {
            mixerOpen(out _hmixer, MIXER_OBJECTF_MIXER, (Int32)_handle, 0, CALLBACK_WINDOW);
        }
        #endregion
    }

}
