/*
 * Implements the caller and answerer strategies for three media sessions in a chat window: audio
 * (microphone), remote assistance (desktop) and video (camera). Every class carries a ChatView, a
 * Code naming its own pending request or respond panel, and a DestUserID for the peer. Outcome
 * methods hide that panel through HideAdditional(Code), and most success paths then add or show a
 * separate function panel, while the audio and video classes also lock or release the media
 * buttons through SetMediaEnable. Request classes start a session with
 * MultimediaManager.RequestConnect, and respond classes answer with Accept or Refuse. The remote
 * and video classes listen to MultimediaManager.Connected themselves, keeping only events from
 * DestUserID for their own device type, and only their Dispose methods remove those subscriptions,
 * so a finished strategy keeps reacting until it is disposed.
 */
using System;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.AdditionalFunction;
using UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.Strategy
{
    #region 音频策略

    /// <summary>
    /// Caller side of an audio session; it subscribes to no engine events, so RequestSuccessed and
    /// the Deal methods must be called by whoever receives the engine's answer.
    /// </summary>
    public class AudioRequest : IMediaRequest
    {
        private bool _isSucess = false;
        /// <summary>
        /// Created on the first success and kept, so a later success re-shows the same panel
        /// instead of adding a second one under the same code.
        /// </summary>
        private AudioFunction _audioFunction = null;

        public bool IsSucess { get { return _isSucess; } }

        #region IMediaRequest Members

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RequestDescription { get; set; }
        public int TimeOut { get; set; }

        /// <summary>
        /// Only sends the microphone request; nothing here waits for or reports the answer.
        /// </summary>
        public void Request()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.RequestConnect(DestUserID, UTUMultimediaDeviceType.Microphone);
        }
        /// <summary>
        /// The request panel is hidden and the media buttons are locked (false) before the audio
        /// panel appears, so no second media request can start during the call.
        /// </summary>
        public void RequestSuccessed()
        {
            HideAudioRequestAndSetBtnEnable(false);
            AddAudioFunction();
        }
        /// <summary>
        /// Failure, timeout, refusal, interruption and cancel all end the same way: the pending
        /// panel goes away and the media buttons are released.
        /// </summary>
        public void DealRequestFailure()
        {
            HideAudioRequestAndSetBtnEnable(true);
        }
        public void HardwareTesting()
        {
        }
        public void DealRequestTimeOut()
        {
            HideAudioRequestAndSetBtnEnable(true);
        }
        public void DealRequestRefused()
        {
            HideAudioRequestAndSetBtnEnable(true);
        }
        public void DealExceptionInterrupt()
        {
            HideAudioRequestAndSetBtnEnable(true);
        }
        /// <summary>
        /// Unlike the remote and video requests, this sends no Cancel to the engine; it only
        /// restores the chat view.
        /// </summary>
        public void CancelRequest()
        {
            HideAudioRequestAndSetBtnEnable(true);
        }
        /// <summary>
        /// isEnable false keeps the media buttons locked while a session runs; true releases them
        /// after any ending.
        /// </summary>
        private void HideAudioRequestAndSetBtnEnable(bool isEnable)
        {
            ChatView.HideAdditional(Code);
            ChatView.SetMediaEnable(isEnable);
        }

        //显示音频功能
        private void AddAudioFunction()
        {
            if (this._audioFunction == null)
            {
                // The fourth argument is true here and false in AudioRespond, the only difference
                // between the panels built by the two sides.
                this._audioFunction = new AudioFunction(ChatView, "音频", "Audio", true, DestUserID);
                this.ChatView.AddAdditional(this._audioFunction.Code, this._audioFunction.Title, _audioFunction.GetAdditionalControl());
            }
            else
            {
                this.ChatView.ShowAdditional(this._audioFunction.Code);
            }
        }

        #endregion
        #region IDisposable 成员

        /// <summary>
        /// Nothing is released; the audio panel stays registered in the chat view.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Answering side of an audio session; Respond sends nothing to the engine, and the remaining
    /// methods only adjust the chat view.
    /// </summary>
    public class AudioRespond : IMediaRespond
    {
        private bool _isSucess = false;
        private AudioFunction _audioFunction = null;

        public bool IsSucess { get { return _isSucess; } }

        #region IMediaRespond Members

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RespondDescription { get; set; }

        public void Respond()
        {
        }
        /// <summary>
        /// Same order as the request side: hide the respond panel and lock the buttons, then add or
        /// re-show the audio panel.
        /// </summary>
        public void RespondSuccessed()
        {
            HideAudioRespondAndSetBtnEnable(false);
            AddAudioFunction();
        }
        public void RespondFailure()
        {
            HideAudioRespondAndSetBtnEnable(true);
        }
        /// <summary>
        /// No Refuse is sent to the engine here, unlike RemoteRespond and VideoRespond; only the
        /// panel and buttons are reset.
        /// </summary>
        public void Refuse()
        {
            HideAudioRespondAndSetBtnEnable(true);
        }
        private void HideAudioRespondAndSetBtnEnable(bool isEnable)
        {
            ChatView.HideAdditional(Code);
            ChatView.SetMediaEnable(isEnable);
        }

        //显示音频功能
        private void AddAudioFunction()
        {
            if (_audioFunction == null)
            {
                // Passes false as the fourth argument where AudioRequest passes true.
                this._audioFunction = new AudioFunction(ChatView, "音频", "Audio", false, DestUserID);
                this.ChatView.AddAdditional(this._audioFunction.Code, this._audioFunction.Title, _audioFunction.GetAdditionalControl());
            }
            else
            {
                this.ChatView.ShowAdditional(this._audioFunction.Code);
            }
        }

        #endregion
        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion
    }

    #endregion
    #region 远程协助策略

    /// <summary>
    /// Caller side of remote assistance; it reacts to the engine's Connected events itself once
    /// Request has run, and never touches the media buttons.
    /// </summary>
    public class RemoteRequest : IMediaRequest
    {
        #region Members

        private bool _isSucess = false;
        private RemoteFunction _remoteFunction = null;
        #endregion

        #region Properties

        public bool IsSucess { get { return _isSucess; } }

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RequestDescription { get; set; }
        public int TimeOut { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// ctl is dereferenced at once, so it must not be null; the closed event lets closing the
        /// remote view hide its panel and stop this request listening.
        /// </summary>
        public RemoteRequest(RemoteFunction ctl)
        {
            this._remoteFunction = ctl;
            _remoteFunction.RemoteCaptureControlClosed += new EventHandler<EventArgs>(_remoteFunction_RemoteCaptureControlClosed);
        }

        /// <summary>
        /// Hides the remote panel and drops the Connected subscription, so later engine events no
        /// longer touch this chat view; the closed subscription itself stays until Dispose.
        /// </summary>
        private void _remoteFunction_RemoteCaptureControlClosed(object sender, EventArgs e)
        {
            if (_remoteFunction != null)
            {
                ChatView.HideAdditional(_remoteFunction.Code);
                // Removing a freshly built delegate works because delegate equality compares
                // target and method, not instance.
                UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 发出请求
        /// </summary>
        public void Request()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.RequestConnect(DestUserID, UTUMultimediaDeviceType.Desktop);
            // Removing before adding keeps exactly one subscription: calling Request twice still
            // yields one RequestSuccessed per Accept event.
            UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            UTUContext.Current.ClientEngine.MultimediaManager.Connected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
        }

        /// <summary>
        /// Events from other users or for other devices (a camera event from the same peer, for
        /// example) are ignored.
        /// </summary>
        private void MultimediaManager_Connected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs e)
        {
            if (e.SourceUserID != this.DestUserID)
                return;
            if (e.DeviceType != UTUMultimediaDeviceType.Desktop)
                return;
            switch (e.ActionType)
            {
                // Accept shows the remote panel; Refuse only hides the request panel; Cancel and
                // any other action fall to default and change nothing.
                case ResponseTypeEnum.Accept:
                    this.RequestSuccessed();
                    break;
                // The end of the session closes the remote panel, not the request panel.
                case ResponseTypeEnum.Disconnect:
                    // The end of a session closes the remote panel, not the request panel.
                    this.ChatView.HideAdditional(this._remoteFunction.Code);
                    break;
                case ResponseTypeEnum.Refuse:
                    this.ChatView.HideAdditional(this.Code);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 请求成功后调用
        /// </summary>
        public void RequestSuccessed()
        {
            // The request panel is hidden even when no remote panel exists; the method then
            // returns without adding anything.
            this.ChatView.HideAdditional(this.Code);
            if (this._remoteFunction == null)
                return;
            // Unlike the audio and video strategies, the panel is added on every success without
            // checking for an earlier add, and then shown explicitly.
            this.ChatView.AddAdditional(this._remoteFunction.Code, this._remoteFunction.Title, this._remoteFunction.GetAdditionalControl());
            this.ChatView.ShowAdditional(this._remoteFunction.Code);
        }

        /// <summary>
        /// 请求失败后调用
        /// </summary>
        public void DealRequestFailure()
        {
            this.ChatView.HideAdditional(this.Code);
        }

        /// <summary>
        /// 测试硬件设备
        /// </summary>
        public void HardwareTesting()
        {
        }

        /// <summary>
        /// 请求超时后调用
        /// </summary>
        public void DealRequestTimeOut()
        {
            this.ChatView.HideAdditional(this.Code);
        }

        /// <summary>
        /// 请求被拒绝后调用
        /// </summary>
        public void DealRequestRefused()
        {
            this.ChatView.HideAdditional(this.Code);
        }

        /// <summary>
        /// 请求服务所请求类型的服务过程被迫异常中断后调用
        /// </summary>
        public void DealExceptionInterrupt()
        {
            this.ChatView.HideAdditional(this.Code);
        }

        /// <summary>
        /// 本机取消了自身对当前请求所请求类型的服务
        /// </summary>
        public void CancelRequest()
        {
            // The engine is told first, then the pending panel is hidden.
            UTUContext.Current.ClientEngine.MultimediaManager.Cancel(this.DestUserID, UTUMultimediaDeviceType.Desktop);
            this.ChatView.HideAdditional(this.Code);
        }
        /// <summary>
        /// After this, the closed handler no longer runs and RequestSuccessed stops after hiding
        /// the request panel, since the remote panel reference is null.
        /// </summary>
        public void Dispose()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            if (_remoteFunction != null)
            {
                _remoteFunction.RemoteCaptureControlClosed -= new EventHandler<EventArgs>(_remoteFunction_RemoteCaptureControlClosed);
                _remoteFunction = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Answering side of remote assistance; it starts listening in its constructor, and accepting
    /// opens a separate RemoteAssistance window rather than a chat panel.
    /// </summary>
    public class RemoteRespond : IMediaRespond
    {
        #region Member
        private bool _isSucess = false;
        /// <summary>
        /// The single assistance window; cleared when it closes, so the next Respond builds a fresh
        /// one.
        /// </summary>
        private RemoteAssistance remoteForm;
        #endregion

        #region Properties

        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool IsSucess { get { return _isSucess; } }

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RespondDescription { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Listening starts at construction, so every instance receives Connected events until
        /// Dispose.
        /// </summary>
        public RemoteRespond()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Connected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
        }
        #endregion
        #region Methods

        /// <summary>
        /// 用户同意请求时调用
        /// </summary>
        public void Respond()
        {
            // Success is recorded and the respond panel hidden before Accept is sent; an existing
            // window is reused, and Closed is hooked only when a window is created, so it is
            // subscribed once per window.
            this.RespondSuccessed();
            UTUContext.Current.ClientEngine.MultimediaManager.Accept(DestUserID, UTUMultimediaDeviceType.Desktop);
            if (remoteForm == null)
            {
                remoteForm = new RemoteAssistance(DestUserID);
                remoteForm.StartPosition = FormStartPosition.CenterScreen;
                remoteForm.Closed += new EventHandler(remoteForm_Closed);
            }
            remoteForm.ShowOnTop();
        }


        /// <summary>
        /// 响应成功后调用
        /// </summary>
        public void RespondSuccessed()
        {
            this._isSucess = true;
            this.ChatView.HideAdditional(this.Code);
        }
        /// <summary>
        /// Only Disconnect and Cancel from the peer matter here; Accept and Refuse are decided
        /// locally by Respond and Refuse.
        /// </summary>
        private void MultimediaManager_Connected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs e)
        {
            if (e.SourceUserID != this.DestUserID)
                return;
            if (e.DeviceType != UTUMultimediaDeviceType.Desktop)
                return;
            switch (e.ActionType)
            {
                case ResponseTypeEnum.Disconnect:
                    if (remoteForm != null)
                        remoteForm.Invoke(new MethodInvoker(() => { remoteForm.Close(); }));
                    break;
                case ResponseTypeEnum.Cancel:
                    // The caller withdrew, so only the pending respond panel is hidden.
                    this.ChatView.HideAdditional(this.Code);
                    break;
                default:
                    break;
            }
        }

        private void remoteForm_Closed(object sender, EventArgs e)
        {
            remoteForm = null;
        }

        /// <summary>
        /// 响应失败后调用
        /// </summary>
        public void RespondFailure()
        {
            this.ChatView.HideAdditional(this.Code);
        }
        /// <summary>
        /// 用户拒绝请求时调用
        /// </summary>
        public void Refuse()
        {
            // The engine is told first, then the panel is hidden; the success flag is left
            // unchanged.
            UTUContext.Current.ClientEngine.MultimediaManager.Refuse(DestUserID, UTUMultimediaDeviceType.Desktop);
            this.ChatView.HideAdditional(this.Code);
        }

        /// <summary>
        /// Only the Connected subscription is removed; an open assistance window stays open and
        /// still reports its closing to this instance.
        /// </summary>
        public void Dispose()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
        }
        #endregion
    }
    #endregion

    #region 视频策略

    /// <summary>
    /// Caller side of a video session; from construction it listens for the peer's answers, for the
    /// peer or the local user going offline, and for the client engine losing its connection, and
    /// each of these can tear the video down.
    /// </summary>
    public class VideoRequest : IMediaRequest
    {
        #region Members

        private bool _isSucess = false;
        private VideoFunction _videoFunction = null;
        #endregion

        #region Properties

        public bool IsSucess { get { return _isSucess; } }

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RequestDescription { get; set; }
        public int TimeOut { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// AddVideoFunction and DisconnectVideo skip their work when videoFunction is null.
        /// </summary>
        public VideoRequest(VideoFunction videoFunction)
        {
            this._videoFunction = videoFunction;
            UTUContext.Current.ClientEngine.MultimediaManager.Connected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            UTUContext.Current.ClientEngine.UserManager.FriendOnlineStateChanaged += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs>(UserManager_FriendOnlineStateChanaged);
            UTUContext.Current.ClientEngine.Disconnected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs>(ClientEngineDisconnected);
        }

        void ClientEngineDisconnected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs e)
        {
            DisconnectVideo();
        }

        void UserManager_FriendOnlineStateChanaged(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs e)
        {
            if (e.OnlineState != UFIDA.U8.ECE.UTU.Common.MessageProcess.OnlineStateEnum.Offline)
                return;
            // Either side going offline ends the call, the local user included.
            if (e.UserID == UTUContext.Current.ClientEngine.CurrentUserID || e.UserID == this.DestUserID)
                DisconnectVideo();

        }

        /// <summary>
        /// Accept shows the video, Refuse resets the UI, and both Disconnect and Cancel from the
        /// peer tear the video down.
        /// </summary>
        private void MultimediaManager_Connected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs e)
        {
            if (e.SourceUserID != this.DestUserID)
                return;
            if (e.DeviceType != UTUMultimediaDeviceType.Camera)
                return;
            switch (e.ActionType)
            {
                case ResponseTypeEnum.Accept:
                    this.RequestSuccessed();
                    break;
                case ResponseTypeEnum.Disconnect:
                    DisconnectVideo();
                    break;
                case ResponseTypeEnum.Refuse:
                    DealRequestRefused();
                    break;
                case ResponseTypeEnum.Cancel:
                    DisconnectVideo();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 发出请求
        /// </summary>
        public void Request()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.RequestConnect(DestUserID, UTUMultimediaDeviceType.Camera);
        }

        /// <summary>
        /// 请求成功后调用
        /// </summary>
        public void RequestSuccessed()
        {
            // The buttons are locked here and again inside AddVideoFunction, so they stay locked
            // on both of its paths.
            this.HideVideoRequestAndSetBtnEnable(false);
            AddVideoFunction();
        }

        /// <summary>
        /// 请求失败后调用
        /// </summary>
        public void DealRequestFailure()
        {
            this.HideVideoRequestAndSetBtnEnable(true);
        }

        /// <summary>
        /// 测试硬件设备
        /// </summary>
        public void HardwareTesting()
        {
        }

        /// <summary>
        /// 请求超时后调用
        /// </summary>
        public void DealRequestTimeOut()
        {
            this.HideVideoRequestAndSetBtnEnable(true);
        }

        /// <summary>
        /// 请求被拒绝后调用
        /// </summary>
        public void DealRequestRefused()
        {
            this.HideVideoRequestAndSetBtnEnable(true);
        }

        /// <summary>
        /// 请求服务所请求类型的服务过程被迫异常中断后调用
        /// </summary>
        public void DealExceptionInterrupt()
        {
            this.HideVideoRequestAndSetBtnEnable(true);
        }

        /// <summary>
        /// 本机取消了自身对当前请求所请求类型的服务
        /// </summary>
        public void CancelRequest()
        {
            // The engine is told first so the peer hears of the cancel, then the panel and buttons
            // are reset.
            UTUContext.Current.ClientEngine.MultimediaManager.Cancel(DestUserID, UTUMultimediaDeviceType.Camera);
            this.HideVideoRequestAndSetBtnEnable(true);
        }
        /// <summary>
        /// 隐藏视频请求窗口并控制Tab
        /// </summary>
        /// <param name="isEnable"></param>
        private void HideVideoRequestAndSetBtnEnable(bool isEnable)
        {
            this.ChatView.HideAdditional(this.Code);
            this.ChatView.SetMediaEnable(isEnable);
        }

        /// <summary>
        /// 显示视频功能
        /// </summary>
        private void AddVideoFunction()
        {
            if (this._videoFunction == null)
                return;
            // A null VideoControl marks a panel not yet added; the next lines rely on
            // GetAdditionalControl leaving VideoControl set, since they use it right away.
            if (_videoFunction.VideoControl == null)
            {
                this.ChatView.AddAdditional(this._videoFunction.Code, this._videoFunction.Title, _videoFunction.GetAdditionalControl());
                //开始视频通讯
                this._videoFunction.VideoControl.BeginConnect();
                // Hooked only when the control is first created, so re-showing the panel never
                // adds a second handler.
                _videoFunction.VideoControl.Disconnected += new EventHandler<EventArgs>(VideoControl_Disconnected);
                this.ChatView.SetMediaEnable(false); //关闭Tab按钮
            }
            else
            {
                 // Later successes reuse the existing panel and restart the connection on the same
                 // control.
                 ChatView.ShowAdditional(this._videoFunction.Code);
                _videoFunction.VideoControl.BeginConnect();
                this.ChatView.SetMediaEnable(false); //关闭Tab按钮
            }
        }

        /// <summary>
        /// A disconnect raised by the local video control is passed to the engine for the peer
        /// first, then the local view is torn down.
        /// </summary>
        private void VideoControl_Disconnected(object sender, EventArgs e)
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Disconnect(this.DestUserID, UTUMultimediaDeviceType.Camera);
            DisconnectVideo();
        }

        /// <summary>
        /// 取消视频通讯
        /// </summary>
        public void DisconnectVideo()
        {
            // VideoControl is not cleared here, so AddVideoFunction can later re-show the panel
            // and reconnect the same control; a repeated call disconnects and hides again.
            if (_videoFunction == null || _videoFunction.VideoControl == null)
                return;
            this._videoFunction.VideoControl.Disconnect();
            this.ChatView.HideAdditional(this._videoFunction.Code);
            this.ChatView.SetMediaEnable(true); //开启Tab按钮
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// Disconnect is sent to the engine even when no session started; disposing the control and
        /// nulling it makes a later AddVideoFunction build the panel anew.
        /// </summary>
        public void Dispose()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Disconnect(this.DestUserID, UTUMultimediaDeviceType.Camera);
            UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            UTUContext.Current.ClientEngine.UserManager.FriendOnlineStateChanaged -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs>(UserManager_FriendOnlineStateChanaged);
            UTUContext.Current.ClientEngine.Disconnected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs>(ClientEngineDisconnected);
            if (_videoFunction.VideoControl != null)
            {
                _videoFunction.VideoControl.Dispose();
                _videoFunction.VideoControl = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Answering side of a video session; it listens to the same engine events as VideoRequest, but
    /// reacts only to the peer going offline, and to Cancel or Disconnect from the peer.
    /// </summary>
    public class VideoRespond : IMediaRespond
    {
        #region Members

        private bool _isSucess = false;
        private VideoFunction _videoFunction = null;
        #endregion

        #region Properties

        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool IsSucess { get { return _isSucess; } }

        public IChatForm ChatView { get; set; }
        public string Code { get; set; }
        public string DestUserID { get; set; }
        public string RespondDescription { get; set; }

        #endregion
        #region Constructor

        public VideoRespond(VideoFunction videoFunction)
        {
            this._videoFunction = videoFunction;
            UTUContext.Current.ClientEngine.MultimediaManager.Connected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            UTUContext.Current.ClientEngine.UserManager.FriendOnlineStateChanaged += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs>(UserManager_FriendOnlineStateChanaged);
            UTUContext.Current.ClientEngine.Disconnected += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs>(ClientEngineDisconnected);
        }

        void ClientEngineDisconnected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs e)
        {
            DisconnectVideo();
        }

        void UserManager_FriendOnlineStateChanaged(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs e)
        {
            if (e.OnlineState != UFIDA.U8.ECE.UTU.Common.MessageProcess.OnlineStateEnum.Offline)
                return;
            // Only the peer's offline state is checked here; the local user's state is not.
            if (e.UserID == this.DestUserID)
                DisconnectVideo();
        }

        private void MultimediaManager_Connected(object sender, UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs e)
        {
            if (e.SourceUserID != this.DestUserID)
                return;
            if (e.DeviceType != UTUMultimediaDeviceType.Camera)
                return;
            // Accept and Refuse are not handled because on this side they come from the local user
            // through Respond and Refuse.
            switch (e.ActionType)
            {
                case ResponseTypeEnum.Cancel:
                    DisconnectVideo();
                    break;
                case ResponseTypeEnum.Disconnect:
                    DisconnectVideo();
                    break;

                default:
                    break;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// 用户同意请求时调用
        /// </summary>
        public void Respond()
        {
            // Accept goes to the engine before the chat view changes, the reverse of the order in
            // RemoteRespond.
            UTUContext.Current.ClientEngine.MultimediaManager.Accept(DestUserID, UTUMultimediaDeviceType.Camera);
            RespondSuccessed();
        }

        /// <summary>
        /// 响应成功后调用
        /// </summary>
        public void RespondSuccessed()
        {
            this.HideVideoRespondAndSetBtnEnable(false);
            // Only the respond classes set this flag; it becomes true once the respond panel is
            // hidden.
            this._isSucess = true;
            AddVideoFunction();
        }

        /// <summary>
        /// 响应失败后调用
        /// </summary>
        public void RespondFailure()
        {
            this.HideVideoRespondAndSetBtnEnable(true);
        }

        /// <summary>
        /// 用户拒绝请求时调用
        /// </summary>
        public void Refuse()
        {
            // The engine learns of the refusal first, then the panel is hidden and the media
            // buttons are released.
            UTUContext.Current.ClientEngine.MultimediaManager.Refuse(DestUserID, UTUMultimediaDeviceType.Camera);
            this.HideVideoRespondAndSetBtnEnable(true);
        }

        /// <summary>
        /// 隐藏视视频响应窗口并控制Tab
        /// </summary>
        /// <param name="isEnable"></param>
        private void HideVideoRespondAndSetBtnEnable(bool isEnable)
        {
            this.ChatView.HideAdditional(this.Code);
            this.ChatView.SetMediaEnable(isEnable);
        }

        /// <summary>
        /// 显示视频功能
        /// </summary>
        private void AddVideoFunction()
        {
            if (this._videoFunction == null)
                return;
            if (_videoFunction.VideoControl == null)
            {
                this.ChatView.AddAdditional(this._videoFunction.Code, this._videoFunction.Title, _videoFunction.GetAdditionalControl());
                //开始视频通讯
                this._videoFunction.VideoControl.BeginConnect();
                _videoFunction.VideoControl.Disconnected += new EventHandler<EventArgs>(VideoControl_Disconnected);
                // Unlike VideoRequest, the answering side also hooks the full-screen event of the
                // control.
                _videoFunction.VideoControl.FullScreen += new EventHandler<EventArgs>(VideoControl_FullScreen);
                this.ChatView.SetMediaEnable(false); //关闭Tab按钮
            }
            else
            {
                ChatView.ShowAdditional(this._videoFunction.Code);
                _videoFunction.VideoControl.BeginConnect();
                this.ChatView.SetMediaEnable(false); //关闭Tab按钮
            }
        }

        /// <summary>
        /// Empty handler: full-screen requests from the control have no effect here.
        /// </summary>
        void VideoControl_FullScreen(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// As on the request side, the engine is told before the local teardown.
        /// </summary>
        private void VideoControl_Disconnected(object sender, EventArgs e)
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Disconnect(this.DestUserID, UTUMultimediaDeviceType.Camera);
            DisconnectVideo();
        }

        public void DisconnectVideo()
        {
            if (_videoFunction == null || _videoFunction.VideoControl == null)
                return;
            this._videoFunction.VideoControl.Disconnect();
            this.ChatView.HideAdditional(this._videoFunction.Code);
            this.ChatView.SetMediaEnable(true); //开启Tab按钮
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// Same order as VideoRequest: tell the engine, drop the three engine subscriptions, then
        /// dispose and clear the control.
        /// </summary>
        public void Dispose()
        {
            UTUContext.Current.ClientEngine.MultimediaManager.Disconnect(this.DestUserID, UTUMultimediaDeviceType.Camera);
            UTUContext.Current.ClientEngine.MultimediaManager.Connected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.MultimediaManager.UTUMultimediaConnectEventArgs>(MultimediaManager_Connected);
            UTUContext.Current.ClientEngine.UserManager.FriendOnlineStateChanaged -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UserOnlineStateEventArgs>(UserManager_FriendOnlineStateChanaged);
            UTUContext.Current.ClientEngine.Disconnected -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.DisconnectedEventArgs>(ClientEngineDisconnected);
            if (_videoFunction.VideoControl != null)
            {
                _videoFunction.VideoControl.Dispose();
                _videoFunction.VideoControl = null;
            }
        }
        #endregion
    }

    #endregion
}
