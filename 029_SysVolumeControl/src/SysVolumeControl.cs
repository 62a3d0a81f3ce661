/*
 * Exposes the system speaker and microphone volume and mute settings as a designer-friendly
 * component. A backend is picked once in the constructor from the OS major version, and each
 * property getter and setter then hands the call straight to it. The component passes itself to
 * that backend's constructor, and the public On... methods raise its six events with a single new
 * value. A nested NativeWindow attaches to the window handle given through Handle and routes each
 * message to SystemVolumeChange. That method claims the mixer control-change message and leaves
 * every other message to default processing, while Close and Dispose detach the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SysVolumeControl.WinmmAudio;
using SysVolumeControl.CoreAudio;

namespace SysVolumeControl
{    
    /// <summary>
    /// System voice volume control.
    /// </summary>
    [ToolboxBitmap(typeof(SysVolumeControl),"Player.ico"), DefaultEvent("SystemSpeakersVolumeChange"), Description("SystemVolumeControl 控制系统声音组件。"), ToolboxItem(true), DefaultProperty("SystemVolumeStep")]
    public class SysVolumeControl : Component
    {
        /// <summary>
        /// Microsoft Windows 回调语音混合控制改变通知常数。
        /// </summary>
        private const int MM_MIXM_CONTROL_CHANGE = 0x3D1;
        /// <summary>
        /// Set once in the constructor and never reassigned; the volume and mute properties call
        /// through it, except SystemWaveMute, which does not use it.
        /// </summary>
        private IVolumeControl volumeControl;
        /// <summary>
        /// Only read by the Handle setter, where a value above zero makes it call Close before
        /// re-attaching the callback window.
        /// </summary>
        private int _hmixer;

        /// <summary>
        /// SysVolumeControl 构造函数。
        /// </summary>
        public SysVolumeControl()
        {
            // A major version of 6 or higher selects the core audio backend; every lower value
            // selects the winmm mixer backend.
            if (System.Environment.OSVersion.Version.Major >= 6)
            {
                volumeControl = new global::SysVolumeControl.CoreAudio.CoreVolumeControl(this);
            }
            else
            {
                volumeControl = new global::SysVolumeControl.WinmmAudio.WinmmVolumeControl(this);
            }
            // Built after the backend; it attaches to the current Handle, which is still
            // IntPtr.Zero for a new component because of the field initializer below.
            _callbackWindow = new VolumeCallbackWindows(this);
        }

        #region Events
        /// <summary>
        /// Each event passes only the new value, and handlers run only when one of the matching
        /// On... methods is called.
        /// </summary>
        [Description("Speakers 音量改变。"), Category("系统声音")]
        public event SystemVolumeChangeEventHandler SystemSpeakersVolumeChange;

        [Description("Speakers 音静音改变。"), Category("系统声音")]
        public event SystemVolumeMuteEventHandler SystemSpeakersMuteChange;

        [Description("WAVE 音量改变。"), Category("系统声音")]
        public event SystemVolumeChangeEventHandler SystemWaveVolumeChange;

        [Description("WAVE 静音改变。"), Category("系统声音")]
        public event SystemVolumeMuteEventHandler SystemWaveMuteChange;

        [Description("MicroPhone 音量改变。"), Category("系统声音")]
        public event SystemVolumeChangeEventHandler SystemMicroPhoneVolumeChange;

        [Description("MicroPhone 静音改变。"), Category("系统声音")]
        public event SystemVolumeMuteEventHandler SystemMicroPhoneMuteChange;
        #endregion

        #region Public Properti
        /// <summary>
        /// 获取系统主声音音量值（最大音量为255）。
        /// </summary>
        [Category("系统音量设置"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("获取系统主声音音量值（最大音量为255）。")]
        public int SystemSpeakersVolume
        {
            get
            {
                // Returns the backend's value unchanged; the 255 maximum in the description is not
                // enforced by this class.
                return volumeControl.GetSpeakerVolume();
            }

            set
            {
                // The value goes to the backend as given, so any range check or scaling happens
                // there, not here.
                volumeControl.SetSpeakerVolume(value);
            }
        }

        /// <summary>
        /// 获取系统麦克风声音音量值（最大音量为255）。
        /// </summary>
        [Category("系统音量设置"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("获取系统麦克风声音音量值（最大音量为255）。")]
        public int SystemMicroPhoneVolume
        {
            get
            {
                return volumeControl.GetMicroPhoneVolume();
            }

            set
            {
                volumeControl.SetMicroPhoneVolume(value);
            }
        }

        /// <summary>
        /// 获取或设置系统 WAVE 静音。true：静音；false：取消静音。
        /// </summary>
        [Category("系统音量设置"), Description("获取或设置系统 WAVE 静音。true：静音；false：取消静音。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SystemWaveMute
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// 获取或设置系统主声音静音。true：静音；false：取消静音。
        /// </summary>
        [Category("系统音量设置"), Description("获取或设置系统主声音静音。true：静音；false：取消静音。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SystemSpeakersMute
        {
            get
            {
                return volumeControl.GetSpeakerMute();
            }

            set
            {
                volumeControl.SetSpeakerMute(value);
            }
        }

        /// <summary>
        /// 获取或设置系统麦克风声音静音。true：静音；false：取消静音。
        /// </summary>
        [Category("系统音量设置"), Browsable(false), Description("获取或设置系统麦克风声音静音。true：静音；false：取消静音。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SystemMicroPhoneMute
        {
            get
            {
                return volumeControl.GetMicroPhoneMute();
            }

            set
            {
                volumeControl.SetMicroPhoneMute(value);
            }
        }

        /// <summary>
        /// Stored without validation; the default of 15 matches the DefaultValue attribute, so the
        /// designer does not serialize it while unchanged.
        /// </summary>
        private int _systemVolumeStep = 15;
        /// <summary>
        /// 获取或设置每次增加或减少的音量值（默认15）。注意：这个是直接调节系统的音量。
        /// </summary>
        [Category("系统音量设置"), Description("获取或设置每次增加或减少的音量值（默认15）。注意：这个是直接调节系统的音量。"), DefaultValue(15)]
        public int SystemVolumeStep
        {
            get { return _systemVolumeStep; }
            set { _systemVolumeStep = value; }
        }

        /// <summary>
        /// Window whose messages are watched for mixer notifications; zero until a caller assigns
        /// one.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// 获取或设置用于监听系统声音变化（如通过音量控制可以调节系统声音）的窗体句柄。
        /// </summary>
        public IntPtr Handle
        {
            get { return _handle; }
            set 
            {
                // Must be stored before the new callback window is built, because that window's
                // constructor reads owner.Handle.
                _handle = value;
                //关闭当前捕获到的系统声音
                if (_hmixer > 0)
                    Close();
                // Releasing the old window stops routing the previous handle's messages here
                // before a new window is attached.
                if (_callbackWindow != null)
                    _callbackWindow.ReleaseHandle();
                _callbackWindow = new VolumeCallbackWindows(this);
            }
        }

        #endregion
        #region Public Method

        /// <summary>
        /// 关闭 mixer 设备并释放资源。
        /// </summary>
        public void Close()
        {
            // After Close, _callbackWindow is null, so the null checks in Close and the Handle
            // setter skip it until Handle is assigned again.
            _handle = IntPtr.Zero;
            if (_callbackWindow != null)
            {
                //释放资源。
                _callbackWindow.ReleaseHandle();
                _callbackWindow = null;
            }
        }
        #endregion
        #region Override Method
        /// <summary>
        /// 使用托管、非托管资源释放 SysVolumeControl 类占用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Close runs only when disposing is true; a call with false detaches nothing here.
            base.Dispose(disposing);
            if (disposing)
            {
                Close();
            }
        }
        #endregion
        #region Event Member
        /// <summary>
        /// 触发 SystemSpeakersVolumeChange 事件。
        /// </summary>
        /// <param name="volume"></param>
        public void OnSystemSpeakersVolumeChange(int volume)
        {
            // The null check prevents a NullReferenceException when no handler is attached; the
            // other five On... methods follow the same pattern.
            if(this.SystemSpeakersVolumeChange != null)
            {
                this.SystemSpeakersVolumeChange(volume);
            }
        }

        /// <summary>
        /// 触发 SystemSpeakersMuteChange 事件。
        /// </summary>
        /// <param name="mute"></param>
        public void OnSystemSpeakersMuteChange(bool mute)
        {
            if(this.SystemSpeakersMuteChange != null)
            {
                this.SystemSpeakersMuteChange(mute);
            }
        }

        /// <summary>
        /// 触发 SystemWaveVolumeChange 事件。
        /// </summary>
        /// <param name="volume"></param>
        public void OnSystemWaveVolumeChange(int volume)
        {
            if(this.SystemWaveVolumeChange != null)
            {
                this.SystemWaveVolumeChange(volume);
            }
        }

        /// <summary>
        /// 触发 SystemWaveMuteChange 事件。
        /// </summary>
        /// <param name="mute"></param>
        public void OnSystemWaveMuteChange(bool mute)
        {
            if(this.SystemWaveMuteChange != null)
            {
                this.SystemWaveMuteChange(mute);
            }
        }

        /// <summary>
        /// 触发 SystemMicroPhoneVolumeChange 事件。
        /// </summary>
        /// <param name="volume"></param>
        public void OnSystemMicroPhoneVolumeChange(int volume)
        {
            if(this.SystemMicroPhoneVolumeChange != null)
            {
                this.SystemMicroPhoneVolumeChange(volume);
            }
        }

        /// <summary>
        /// 触发 SystemMicroPhoneMuteChange 事件。
        /// </summary>
        /// <param name="mute"></param>
        public void OnSystemMicroPhoneMuteChange(bool mute)
        {
            if(this.SystemMicroPhoneMuteChange != null)
            {
                this.SystemMicroPhoneMuteChange(mute);
            }
        }
        #endregion
        #region WndProc
		
		/// <summary>
		/// Attached to the window given by Handle; it is null after Close until Handle is set
		/// again.
		/// </summary>
		private SysVolumeControl.VolumeCallbackWindows _callbackWindow;
        
        /// <summary>
        /// Subclasses an existing window through AssignHandle instead of creating one, so it sees
        /// messages only for the handle it was given.
        /// </summary>
        private class VolumeCallbackWindows : NativeWindow
        {
            private SysVolumeControl _owner;
            public VolumeCallbackWindows(SysVolumeControl owner)
            {
                _owner = owner;
                this.AssignHandle(owner.Handle);
            }

            protected override void WndProc(ref Message m)
            {
                // The owner returns true when it has handled the message; only then is the default
                // window procedure skipped.
                if (!_owner.SystemVolumeChange(ref m))
                {
                    base.WndProc(ref m);
                }
            }
        }

        private bool SystemVolumeChange( ref Message m)
        {
            // Only the mixer control-change message is claimed; its Result is set to 1, and
            // returning true keeps it from reaching base processing.
            if (m.Msg == MM_MIXM_CONTROL_CHANGE)
            {
                m.Result = new IntPtr(1);
                return true;
            }
			// Every other message returns false so the NativeWindow passes it on to base.WndProc
			// unchanged.
			return false;
        }
        #endregion
    }
    /// <summary>
    /// The contract both backends satisfy: integer volumes and boolean mute states for the
    /// microphone and the speakers, with no separate wave line.
    /// </summary>
    internal interface IVolumeControl
    {
        int GetMicroPhoneVolume();
        void SetMicroPhoneVolume(int volume);
        bool GetMicroPhoneMute();
        void SetMicroPhoneMute(bool mute);
        int GetSpeakerVolume();
        void SetSpeakerVolume(int volume);
        bool GetSpeakerMute();
        void SetSpeakerMute(bool mute);
    }

    /// <summary>
    /// 用于处理系统音量改变时触发的委托类型。
    /// </summary>
    /// <param name="volume">改变后的音量值</param>
    public delegate void SystemVolumeChangeEventHandler(int volume);
    /// <summary>
    /// 用于处理系统静音改变时触发的委托类型。
    /// </summary>
    /// <param name="mute">改变后的静音情况</param>
    public delegate void SystemVolumeMuteEventHandler(bool mute);
    /// <summary>
    /// 录音控制源类型。
    /// </summary>
    public enum MixerLineComponeType
    {
        //
        // 摘要:
        //     扬声器音频目标。
        SPEAKERS =4,
        //
        // 摘要:
        //     麦克风音频源目标。
        MICROPHONE=0x1003,
        //
        // 摘要:
        //     wave 输出目标。
        WAVEOUT=4104,
    }
}
