/*
 * Runs one chat window: an editable browser pane composes messages and a read-only browser pane
 * shows the conversation. Most toolbar clicks only raise events for the host form, such as file
 * sending, history, closing, audio, video, remote control and group actions. Font, color,
 * send-hotkey and capture settings are written both to UTUContext.Current.UserConfig and, through
 * Save, to stored user config. Sending stamps the composed contract, echoes it into the history
 * pane and then dispatches it one-to-one or per group member through ClientEngine, with a server
 * copy, depending on Formtype. The recipient list _toUserIDs is shared by most members; its first
 * entry is used as the counterpart, so Formtype, ClientEngine, CurrentUserID and the recipients
 * need to be in place before Load and before any send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinTabControl;
using System.Drawing.Printing;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using System.IO.Compression;
using mshtml;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using ESPlus.FileTransceiver;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.CaptureImageTool;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;



namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class TextChatControl : UserControl
    {
        #region 成员变量及属性

        //主窗体传入的聊天ID
        private string _chatID;
        /// <summary>
        /// Stamped as the sender on outgoing messages, and compared with the first recipient to
        /// disable file transfer when chatting with oneself.
        /// </summary>
        public string CurrentUserID;
        public string ChatID
        {
            get { return _chatID; }
            set { _chatID = value; }
        }

        //是否聚合聊天过程中创建了新的聊天
        [Browsable(false)]
        public bool CreateGroupRequired { get; set; }
        //业务单据的信息合同
        [Browsable(false)]
        public VoucherInfoContract VoucherInfo { get; set; }

        //引擎类
        [Browsable(false)]
        public UTUClient ClientEngine { get; set; }

        //文件发送事件
        public event UTUFileBeginSending FileBeginSending;

        //推送
        public event UTUPushOff PushOff;

        //关闭聊天窗口
        public event UTUFormClose BtnCloseClick;

        //浏览聊天历史
        public event UTUHistoryBrowser HistoryBorwser;

        //发送截图
        public event UTUSendImageFile SendImageFile;


        //创建聚合聊天按钮事件
        public event EventHandler<EventArgs> MoreChatClick;

        /// <summary>
        /// Raised through OnCreateMoreChatClick when btn_MoreChat is clicked. MoreChatClick is a
        /// separate event, raised by btn_Addperson.
        /// </summary>
        public event EventHandler<EventArgs> CreatMoreChatClick;





        //开始视频聊天事件
        public event EventHandler<EventArgs> StartVideoChat;

        //开始音频聊天事件
        public event EventHandler<EventArgs> StartAudioChat;

        //开始远程控制事件
        public event EventHandler<EventArgs> StartRemote;

        //开始视频事件
        public void OnStartVideoChat(EventArgs e)
        {
            // A click with no subscriber does nothing. These three media events get no default
            // empty handler in the constructor, unlike the events there.
            if (StartVideoChat != null)
            {
                StartVideoChat(this, e);
            }
        }

        //开始音频事件
        public void OnStartAudioChat(EventArgs e)
        {
            if (StartAudioChat != null)
            {
                StartAudioChat(this, e);
            }
        }

        //开始远程控制事件
        public void OnStartRemote(EventArgs e)
        {
            if (StartRemote != null)
            {
                StartRemote(this, e);
            }
        }

        public void OnCreateMoreChatClick(object sender, EventArgs e)
        {
            // Attaches an empty handler on first use when nobody has subscribed, so the call below
            // never invokes a null delegate. That empty handler then stays attached.
            if (CreatMoreChatClick == null)
            {
                this.CreatMoreChatClick += new EventHandler<EventArgs>(delegate { });
            }
            CreatMoreChatClick(sender, e);
        }

        #region Properites

        /// <summary>
        /// 当前窗体被创建的远程业务组ID
        /// </summary>
        public GroupIDContract GroupID { get; set; }
        /// <summary>
        /// 窗体类型
        /// </summary>
        public FormType Formtype
        {
            get
            {
                return _formtype;
            }
            set
            {
                _formtype = value;
                // Setting the type immediately shows or hides toolbar buttons. CurrentUserID and
                // the recipients should already be set, or the self-chat check in
                // SetToolbarVisible finds nothing.
                SetToolbarVisible(value);
            }
        }


        /// <summary>
        /// Both stay empty until the ImagePath and EmotionPath setters run; those setters also push
        /// the value into both browser panes.
        /// </summary>
        private string _emotionPath = "";
        private string _imagePath = "";


        /// <summary>
        /// 发送人ID列表
        /// </summary>
        public List<string> ToUserIDs
        {
            get
            {
                // Returns the live list rather than a copy, so changes made through it skip the
                // duplicate check in AddToUserID.
                return _toUserIDs;
            }
        }

        #endregion

        /// <summary>
        /// These match the DataValue strings of the two items in ultraComboEditor1; the
        /// AfterCloseUp handler compares the selected value with SendHotKeyCtrl.
        /// </summary>
        private string SendHotKeyCtrl = "Ctrl";
        private string SendHotKeyEnter = "Enter";

        //创建聚合聊天创建会话后的事件
        public event EventHandler<EventArgs> CreateVoucher;

        /// <summary>
        /// Raised at the end of a send that went through the group-creation branch. It uses the
        /// same empty-handler guard as OnCreateMoreChatClick.
        /// </summary>
        protected virtual void OnCreateVoucher(object sender, EventArgs e)
        {
            if (CreateVoucher == null)
            {
                this.CreateVoucher += new EventHandler<EventArgs>(delegate { });
            }
            CreateVoucher(sender, e);
        }

        //截图时改变窗体大小的事件
        public event EventHandler<ChangeFormSizeEventArgs> ChangeFormSize;

        protected virtual void OnChangeChangeFormSize(object sender, ChangeFormSizeEventArgs e)
        {
            // While hide-on-capture is off, every size request is dropped, including the
            // restore-to-Normal calls in CaptureScreen.
            if (!IsHideFormWhenCapture)
            {
                return;
            }
            if (ChangeFormSize != null)
            {
                ChangeFormSize(sender, e);
            }
        }

        //截图窗体
        private CaptureImageTool.CaptureImageTool _captureform;

        //截图时是否隐藏窗体
        public bool IsHideFormWhenCapture;

        private void SetToolbarVisible(FormType formType)
        {
            // Normal shows more chat, transfer, video, audio and remote, and hides add-person and
            // push-off. DocDiscuss hides all of these. Any other type shows only add-person and
            // push-off.
            btn_Addperson.Visible = (formType != FormType.Normal && formType != FormType.DocDiscuss);
            btn_MoreChat.Visible = formType == FormType.Normal;
            btn_PushOff.Visible = (formType != FormType.Normal && formType != FormType.DocDiscuss);
            btn_Transfer.Visible = formType == FormType.Normal;
            btnVideo.Visible = formType == FormType.Normal;
            btnAudio.Visible = formType == FormType.Normal;

            btnRemote.Visible = formType == FormType.Normal;
            // When the first recipient is the current user, this is a chat with oneself, so file
            // transfer is disabled.
            if (_toUserIDs != null && _toUserIDs.Count > 0 && Utlis.UserIDIsEquals(_toUserIDs[0], CurrentUserID))
            {
                btn_Transfer.Enabled = false;
            }
            if (formType != FormType.Normal)
            {
                // Moves the capture-option combo 30 pixels left on every assignment of a
                // non-Normal type, so assigning such a type twice moves it twice.
                this.ultraComboEditor2.Left -= 30;
            }

        }

        //设置文件发送按钮是否可用
        public void SetBtnTransferEnabled(bool enabled)
        {
            // Needs at least one recipient and uses plain string comparison rather than
            // Utlis.UserIDIsEquals. The remote button then takes the transfer button's new state.
            if (_toUserIDs[0] != this.CurrentUserID)
            {
                btn_Transfer.Enabled = enabled;
                btnRemote.Enabled = btn_Transfer.Enabled;
            }
        }

        public void SetBtnMoreChatAndAppPersonEnble(bool enabled)
        {
            btn_MoreChat.Enabled = enabled;
            btn_Addperson.Enabled = enabled;
            btn_PushOff.Enabled = enabled;
        }

        //工具栏按钮是否可用
        public void SetFuctionBtnEnabled(string name, bool isEnabled)
        {
            // Looks the item up by its Name in toolStrip1 only; an unknown name is ignored.
            if (toolStrip1.Items.ContainsKey(name))
            {
                toolStrip1.Items[name].Enabled = isEnabled;
            }
        }

        #endregion

        #region 构造函数和 load事件函数
        public TextChatControl()
        {
            InitializeComponent();
            // The list is created here, so it is never null after construction, even before
            // AddToUserID runs.
            _toUserIDs = new List<string>();

            //默认设置
            FileBeginSending += new UTUFileBeginSending(delegate { });
            // Like FileBeginSending above, these events get empty default handlers. The click
            // handlers can then raise them without a null check.
            PushOff += new UTUPushOff(delegate { });
            HistoryBorwser += new UTUHistoryBrowser(delegate { });
            BtnCloseClick += new UTUFormClose(delegate { });
            SendImageFile += new UTUSendImageFile(delegate { });
            MoreChatClick += new EventHandler<EventArgs>(delegate { });
            this.BackColor = SystemColors.Control;
            ultraComboEditor1.DropDownListWidth = 120;
            // The English UI gets a wider drop-down for the capture-option list.
            if (UTUConfig.Instance.CurrentCulture == "en-US")
            {
                ultraComboEditor2.DropDownListWidth = 220;
            }
            else
            {
                ultraComboEditor2.DropDownListWidth = 140;
            }
            this.ultraComboEditor2.AfterCloseUp += new EventHandler(ultraComboEditor2_AfterCloseUp);
            this.ultraComboEditor1.AfterCloseUp += new EventHandler(ultraComboEditor1_AfterCloseUp);
            //设置截屏快捷键
            HotKey hotkey = UTUContext.Current.UserConfig.HotKey4Capture;
            // Appends the capture hotkey to the tooltip. For example, Modifiers Control|Alt with
            // Key A prints as "Control, Alt"; Control becomes Ctrl, each comma becomes a plus
            // sign, and " + A" is added.
            this.btn_CaptureScreen.ToolTipText += " " + hotkey.Modifiers.ToString().Replace("Control", "Ctrl").Replace(",", " + ") + " + " + hotkey.Key.ToString();
        }
        /// <summary>
        /// Stores one named setting by wrapping it in a one-entry dictionary. Every settings change
        /// in this control calls this after updating UserConfig in memory.
        /// </summary>
        void Save(string name, object value)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(name, value);
            UserConfigOperation opertaion = new UserConfigOperation();
            opertaion.Save(data);
        }
        /// <summary>
        /// 切换截图时是否隐藏窗口的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ultraComboEditor2_AfterCloseUp(object sender, EventArgs e)
        {
            if (this.ultraComboEditor2.SelectedItem != null)
            {
                // The list has a single item, so any selection flips the flag rather than reading
                // a value. The flag is updated in memory and in stored config.
                IsHideFormWhenCapture = !IsHideFormWhenCapture;
                UTUContext.Current.UserConfig.IsHideFormWhenCapture = IsHideFormWhenCapture;
                Save("IsHideFormWhenCapture", IsHideFormWhenCapture);
            }
            // The selection is cleared every time. btn_ParamSet_Click draws the item's mark from
            // the flag, not from the selection.
            this.ultraComboEditor2.SelectedItem = null;
        }
        void TextChatControl_Load(object sender, EventArgs e)
        {
            // Nothing below runs in design mode, because it reads UTUContext and wires runtime
            // browser events.
            if (!this.DesignMode)
            {
                // 载入字体列表
                SetupFontComboBox(FontFamilyComboBox);
                // 载入字体大小列表
                SetupFontSizeComboBox(FontSizeComboBox);
                // The editor pane can start a send itself; it shares this handler with btn_Send.
                send_webBrowser.Message_Sending += new MsgInfo(send_webBrowser_Message_Sending);

                send_webBrowser.SendFiles += new EventHandler<SendFileEventArgs>(webBrowser_SendFiles);
                history_webBrowser.SendFiles += new EventHandler<SendFileEventArgs>(webBrowser_SendFiles);
                history_webBrowser.SizeChanged += new EventHandler(history_webBrowser_SizeChanged);

                // The Disposed handler only removes the font combo handlers. Browser and combo
                // cleanup is left to DisposeControls.
                this.Disposed += new EventHandler(TextChatControl_Disposed);

                SetupTimer();
                SetThemes();

                // btnPersonInfo opens the profile of the first recipient, so it stays visible only
                // in Normal mode.
                if (_formtype != FormType.Normal)
                {
                    btnPersonInfo.Visible = false;
                }
                // Runs after both combos are filled, so the saved bold, italic, underline, font,
                // size and color reach the editor.
                InitFontStyle();
                if (UTUContext.Current.ClientEngine.CurrentUserOnlineState == OnlineStateEnum.Offline)
                {
                    SetBtnMoreChatAndAppPersonEnble(false);
                }

                // Set after SetupFontSizeComboBox has written the saved size into Text. From here
                // on, only the listed sizes 8 to 15 can be picked.
                FontSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                IsHideFormWhenCapture = UTUContext.Current.UserConfig.IsHideFormWhenCapture;


                // InitializeComponent gives the media buttons no Click handlers, so they are wired
                // here, once per Load.
                this.btnAudio.Click += new System.EventHandler(this.btnAudio_Click);
                this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
                this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            }
        }

        #endregion

        #region

        void history_webBrowser_SizeChanged(object sender, EventArgs e)
        {
            // Keeps pictures in the history pane fitted to the pane's new size.
            history_webBrowser.ReSetImageSize();
        }

        void webBrowser_SendFiles(object sender, SendFileEventArgs e)
        {
            // File requests from either pane are passed to the host with the pane's own event
            // args.
            this.FileBeginSending(this, e);
        }

        #endregion


        #region 皮肤设置

        /// <summary>
        /// 设置窗体上所有控件的风格显示
        /// </summary>
        public void SetThemes()
        {
            //工具栏Panel皮肤设置
            panel4.BackgroundImage = Theme.SetBackImage("BgDialog.png");
            panel5.BackgroundImage = Theme.SetBackImage("BgDialog.png");
            toolStrip1.BackgroundImage = Theme.SetBackImage("BgDialogMid.png");
            this.Tool_Panel.BackgroundImage = Theme.SetBackImage("BgDialogMid.png");

            //bottom panel
            Btn_Panel.BackgroundImage = Theme.SetBackImage("BgDialogBtm.png");

            //工具栏皮肤
            btn_FontStyle.Image = Theme.SetBackImage("BtnFontDefault.png");
            btn_Emotion.Image = Theme.SetBackImage("BtnFaceDefault.png");
            btn_Transfer.Image = Theme.SetBackImage("BtnScreenDefault.png");
            btn_CaptureScreen.Image = Theme.SetBackImage("BtnShearDefault.png");
            btn_Addperson.Image = Theme.SetBackImage("BtnGroupDefault.png");
            btn_MoreChat.Image = Theme.SetBackImage("img_AddPerson.png");
            btn_PushOff.Image = Theme.SetBackImage("img_pushOff.png");
            btn_History.Image = Theme.SetBackImage("img_Histroy.png");
            btnPersonInfo.Image = Theme.SetBackImage("BtnVcard.png");

            // The send-hotkey and capture-option drop-down buttons use the same arrow image.
            button1.Image = Theme.SetBackImage("dropdown.png");
            btn_ParamSet.Image = Theme.SetBackImage("dropdown.png");

            btnVideo.Image = Theme.SetBackImage("btnVideo.png");
            btnAudio.Image = Theme.SetBackImage("btnAudio.png");
            btnRemote.Image = Theme.SetBackImage("btnRemote.png");

            button1.ImageAlign = ContentAlignment.MiddleCenter;
        }


        #endregion

        #region 释放对象
        void TextChatControl_Disposed(object sender, EventArgs e)
        {
            // Writes a log entry at Error level each time the control is disposed.
            Utlis.WriteLog("TextChatControl_Disposed", LogLevelEnum.Error);
            //控件用完后移除事件
            FontFamilyComboBox.TextChanged -= new EventHandler(fontComboBox_TextChanged);
            FontSizeComboBox.TextChanged -= new EventHandler(fontSizeComboBox_TextChanged);
        }
        /// <summary>
        /// Detaches the script objects and handlers of both browser panes, disposes both
        /// Infragistics combos and sets every field to null. Dispose(bool) does not call it.
        /// Afterwards, members that touch the panes or combos, such as sending, InitFontStyle or
        /// SetToolbarVisible, would meet null fields.
        /// </summary>
        public void DisposeControls()
        {
            if (history_webBrowser != null)
            {
                history_webBrowser.ObjectForScripting = null;
                history_webBrowser.ClearBrowserEvent();
                history_webBrowser.SendFiles -= new EventHandler<SendFileEventArgs>(webBrowser_SendFiles);
                history_webBrowser = null;
            }
            if (send_webBrowser != null)
            {
                send_webBrowser.ObjectForScripting = null;
                send_webBrowser.ClearBrowserEvent();
                send_webBrowser.Message_Sending -= new MsgInfo(send_webBrowser_Message_Sending);
                send_webBrowser.SendFiles -= new EventHandler<SendFileEventArgs>(webBrowser_SendFiles);
                send_webBrowser = null;
            }
            if (ultraComboEditor1 != null)
            {
                // The item appearance is disposed and cleared before the combo itself is disposed.
                ultraComboEditor1.ItemAppearance.Dispose();
                ultraComboEditor1.ItemAppearance = null;
                ultraComboEditor1.AfterCloseUp -= new EventHandler(ultraComboEditor1_AfterCloseUp);
                ultraComboEditor1.Items.Clear();
                ultraComboEditor1.Dispose();
                ultraComboEditor1 = null;
            }
            if (ultraComboEditor2 != null)
            {
                ultraComboEditor2.ItemAppearance.Dispose();
                ultraComboEditor2.ItemAppearance = null;
                ultraComboEditor2.AfterCloseUp -= new EventHandler(ultraComboEditor2_AfterCloseUp);
                ultraComboEditor2.Items.Clear();
                ultraComboEditor2.Dispose();
                ultraComboEditor2 = null;
            }
        }

        #endregion

        #region 工具栏按钮事件和相关属性设置

        #region 定时事件
        private void SetupTimer()
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            btnBlod.Checked = send_webBrowser.GetIsBold();
            btnItalic.Checked = send_webBrowser.GetIsItalic();
            btnUnderline.Checked = send_webBrowser.GetIsUnderline();
            UpdateFontComboBox();
            UpdateFontSizeComboBox();
        }
        #endregion
        //浏览聊天历史
        private void btn_History_Click(object sender, EventArgs e)
        {
            HistoryBorwser(sender, e);
        }

        //字体参数设置切换显示
        private void btn_FontStyle_Click(object sender, EventArgs e)
        {
            // SetBtnCheck has already flipped the button, so the panel follows the new checked
            // state. The history scrolls to the bottom when the panel appears.
            ToolStripButton tool = SetBtnCheck(sender);

            fontStylePanel.Visible = tool.Checked;
            if (fontStylePanel.Visible)
                history_webBrowser.go_Bottom();
        }

        //切换表情界面的显示
        private void btn_Emotion_Click(object sender, EventArgs e)
        {
            // The form and the button's check mark are flipped separately. emotionform_Deactivate
            // and emotionform_EmotionClicked also clear the mark.
            EntionFormVisible = !EntionFormVisible;
            btn_Emotion.Checked = !btn_Emotion.Checked;
        }

        //表情界面失去鼠标焦点后自动关闭
        private void emotionform_Deactivate(object sender, EventArgs e)
        {
            EntionFormVisible = false;
            btn_Emotion.Checked = false;
        }

        #region
        /// <summary>
        /// Created on the first show and reused afterwards; hiding only sets Visible to false.
        /// </summary>
        private EmotionForm _emotionform;
        private bool EntionFormVisible
        {
            get
            {
                if (_emotionform == null)
                {
                    return false;
                }
                return _emotionform.Visible;
            }
            set
            {
                if (value)
                {
                    // The first show creates the form, passes it the emotion path and hooks clicks
                    // and deactivation before it appears.
                    if (_emotionform == null)
                    {
                        _emotionform = new EmotionForm();
                        _emotionform.EmotionPath = EmotionPath;
                        _emotionform.EmotionClicked += new UTUEmotionInfo(emotionform_EmotionClicked);
                        _emotionform.Deactivate += new EventHandler(emotionform_Deactivate);
                        _emotionform.Show();
                    }
                    _emotionform.Visible = value;
                    if (_emotionform.Visible)
                    {
                        // Places the form at toolStrip1's screen point, with y shifted by the
                        // history height minus the form height; each axis is clamped to at least
                        // 5, then y is lowered by 20. For example, with the strip at (300, 600),
                        // form height 250 and history height 200: y = 600 - 250 + 200 = 550, so
                        // the location is (300, 570).
                        Point point = this.PointToScreen(toolStrip1.Location);
                        int x = point.X;
                        if (x < 5) x = 5;
                        int y = point.Y - _emotionform.Height + history_webBrowser.Height;
                        if (y < 5) y = 5;
                        _emotionform.Location = new Point(x, y + 20);
                    }
                }
                else
                {
                    if (_emotionform != null)
                        _emotionform.Visible = false;
                }
            }
        }

        #endregion

        private void emotionform_EmotionClicked(string fileName)
        {
            // Inserts the picked emotion into the editor and clears the button's mark; the form
            // itself is not hidden here.
            send_webBrowser.InsertEmotion(fileName);
            btn_Emotion.Checked = false;
        }

        //文件传输按钮事件
        private void btn_Transfer_Click(object sender, EventArgs e)
        {
            // Raises the send request with empty args, while the browser panes pass args of their
            // own.
            FileBeginSending(this, new SendFileEventArgs());
        }

        //截屏按钮事件
        private void btn_CaptureScreen_Click(object sender, EventArgs e)
        {
            CaptureScreen();
        }

        /// <summary>
        /// Optionally asks the host to minimize, runs the capture tool modally, then asks the host
        /// to restore. A copy of the captured image goes into the editor and the original goes to
        /// the clipboard. A call made while _captureform is still set does nothing. On cancel, the
        /// tool is disposed and nothing is inserted.
        /// </summary>
        public void CaptureScreen()
        {
            if (IsHideFormWhenCapture)
            {
                this.OnChangeChangeFormSize(this, new ChangeFormSizeEventArgs { WindowState = FormWindowState.Minimized });
            }
            if (_captureform == null)
            {
                _captureform = new CaptureImageTool.CaptureImageTool();
                if (DialogResult.Cancel == _captureform.ShowDialog())
                {
                    this.OnChangeChangeFormSize(this, new ChangeFormSizeEventArgs { WindowState = FormWindowState.Normal });
                    _captureform.Dispose();
                    _captureform = null;
                    return;
                }
                this.OnChangeChangeFormSize(this, new ChangeFormSizeEventArgs { WindowState = FormWindowState.Normal });
                Image image = _captureform.Image;
                Bitmap capImage = null;
                if (image != null)
                {
                    // new Bitmap copies the pixels, so the editor keeps a picture that does not
                    // depend on the tool disposed below.
                    capImage = new Bitmap(image);
                }

                if (capImage != null)
                {
                    send_webBrowser.InsertImage(capImage);
                }

                //截图完成后将图片放入剪切板
                if (image != null)
                {
                    // The clipboard is filled from the tool's image before the tool is disposed.
                    Clipboard.SetImage(image);
                }
                image = null;
                _captureform.Dispose();
                _captureform = null;
            }
        }

        //聚合聊天按钮事件
        private void btn_MoreChat_Click(object sender, EventArgs e)
        {

            OnCreateMoreChatClick(sender, e);
        }

        //添加聊天人
        private void btn_Addperson_Click(object sender, EventArgs e)
        {
            // btn_Addperson raises MoreChatClick, while btn_MoreChat raises CreatMoreChatClick.
            this.MoreChatClick(sender, e);
        }

        #region 字体样式设置

        #region 字体按钮
        //粗体
        private void btnBlod_Click(object sender, EventArgs e)
        {
            // SetBtnCheck flips the button first, so its new state is applied to the editor, set
            // in UserConfig and saved. The italic and underline handlers follow the same order.
            SetBtnCheck(sender);
            send_webBrowser.IsBlod = btnBlod.Checked;
            UTUContext.Current.UserConfig.IsBlod = btnBlod.Checked;
            Save("IsBlod", btnBlod.Checked);
        }
        //斜体
        private void btnItalic_Click(object sender, EventArgs e)
        {
            SetBtnCheck(sender);
            send_webBrowser.IsItalic = btnItalic.Checked;
            UTUContext.Current.UserConfig.IsItalic = btnItalic.Checked;
            Save("IsItalic", btnItalic.Checked);
        }
        //下划线
        private void btnUnderline_Click(object sender, EventArgs e)
        {
            SetBtnCheck(sender);
            send_webBrowser.IsUnderline = btnUnderline.Checked;
            UTUContext.Current.UserConfig.IsUnderline = btnUnderline.Checked;
            Save("IsUnderline", btnUnderline.Checked);
        }
        //颜色设置
        private void btnColor_Click(object sender, EventArgs e)
        {
            SelectForeColor();
        }
        #endregion

        #region 发送按钮
        private void btn_Send_Click(object sender, EventArgs e)
        {
            // Uses the same handler as the editor's Message_Sending. It then returns focus to the
            // editor and reapplies the saved formatting, because a successful send replaces the
            // editor's HTML.
            send_webBrowser_Message_Sending(send_webBrowser.DefineContract());
            this.send_webBrowser.Document.Body.Focus();
            InitFontStyle();
        }
        #endregion

        #region 关闭按钮
        private void btn_Close_Click(object sender, EventArgs e)
        {
            if(this.BtnCloseClick!=null)
            {

            this.BtnCloseClick();
            }
        }
        #endregion

        #region 音频/视频聊天的按钮
        private void btnRemote_Click(object sender, EventArgs e)
        {
            OnStartRemote(e);
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            OnStartVideoChat(e);
        }

        private void btnAudio_Click(object sender, EventArgs e)
        {
            OnStartAudioChat(e);
        }
        #endregion

        #region 字体
        // 设置字体可选项
        private void SetupFontComboBox(ToolStripComboBox fontComboBox)
        {
            // Fills the list with every installed font family and uses the same names as
            // autocomplete suggestions. Leave is wired to the text-change handler, so a half-typed
            // name is checked when focus moves away.
            AutoCompleteStringCollection accsource = new AutoCompleteStringCollection();
            foreach (System.Drawing.FontFamily ff in FontFamily.Families)
            {
                fontComboBox.Items.Add(ff.Name);
                accsource.Add(ff.Name);
            }
            // Writing Text here raises TextChanged, which validates the stored font and saves it
            // again.
            fontComboBox.Text = UTUContext.Current.UserConfig.FontName.Name;
            fontComboBox.Leave += new EventHandler(fontComboBox_TextChanged);
            fontComboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            fontComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            fontComboBox.AutoCompleteCustomSource = accsource;
        }
        /// <summary>
        /// Runs on every text change and on Leave. If the text does not name an installed family,
        /// the FontFamily constructor throws; a name still being typed stays, otherwise the box
        /// reverts to the editor's current font. The reverting assignment re-enters this handler
        /// with a valid name.
        /// </summary>
        private void fontComboBox_TextChanged(object sender, EventArgs e)
        {
            // _isUpdateFontFamily is set only while UpdateFontComboBox writes the editor's font
            // back, so that write is not saved as a user choice.
            if (_isUpdateFontFamily)
                return;
            ToolStripComboBox fontCombobox = sender as ToolStripComboBox;
            System.Drawing.FontFamily fm = null;
            try
            {
                fm = new System.Drawing.FontFamily(fontCombobox.Text);
            }
            catch (Exception)
            {
                //输入不正确时，设置成原值
                if (!fontCombobox.Focused)
                    fontCombobox.Text = send_webBrowser.FontName.GetName(0);
                return;
            }
            send_webBrowser.FontName = fm;
            UTUContext.Current.UserConfig.FontName = fm;
            Save("FontName", fm.Name);
        }


        // 设置字体大小可选项
        private void SetupFontSizeComboBox(System.Windows.Forms.ToolStripComboBox fontSizeComboBox)
        {
            // Offers sizes 8 through 15, which are exactly the numeric cases in SetFontSize.
            for (int i = 8; i <= 15; i++)
                fontSizeComboBox.Items.Add(i.ToString());
            fontSizeComboBox.Text = UTUContext.Current.UserConfig.FontSize.ToString();
        }

        private void fontSizeComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ToolStripComboBox fontCombobox = sender as ToolStripComboBox;
            if (Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
                if (e.KeyChar <= '7' && e.KeyChar > '0')
                {
                    fontCombobox.Text = e.KeyChar.ToString();
                }

            }
            else if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Maps the text to an editor size and saves it when it parses as an integer. Unlisted text
        /// falls to SetFontSize's default, which sets Text to 9 and runs this handler again. For
        /// example, typing 20 ends with 9 applied and saved.
        /// </summary>
        private void fontSizeComboBox_TextChanged(object sender, EventArgs e)
        {
            if (isUpdateFontSize)
                return;
            ToolStripComboBox fontCombobox = sender as ToolStripComboBox;
            string fontsize = fontCombobox.Text.Trim();
            SetFontSize(fontsize);
            int fontsizeValue = 0;
            if (int.TryParse(fontCombobox.Text, out fontsizeValue))
            {
                UTUContext.Current.UserConfig.FontSize = int.Parse(fontCombobox.Text);
                Save("FontSize", fontCombobox.Text);
            }
        }

        /// <summary>
        /// Takes the same steps as the TextChanged handler. One pick from the list can raise both
        /// events, and both save the same value.
        /// </summary>
        private void FontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdateFontSize)
                return;
            ToolStripComboBox fontsizeToolBox = sender as ToolStripComboBox;
            string fontsize = fontsizeToolBox.Text.Trim();
            SetFontSize(fontsize);
            int fontsizeValue = 0;
            if (int.TryParse(fontsizeToolBox.Text, out fontsizeValue))
            {
                UTUContext.Current.UserConfig.FontSize = int.Parse(fontsizeToolBox.Text);
                Save("FontSize", fontsizeToolBox.Text);
            }
        }

        private void SetFontSize(string fontSize)
        {

            // Sizes 8 to 13 each map to their own step, while 14 and 15 both map to xlarger.
            // Anything else, including empty text, becomes smaller and resets the box to 9.
            switch (fontSize)
            {
                case "8":
                    send_webBrowser.FontSize = FontSizeEnum.xsmall;
                    break;
                case "9":
                    send_webBrowser.FontSize = FontSizeEnum.smaller;
                    break;
                case "10":
                    send_webBrowser.FontSize = FontSizeEnum.small;
                    break;
                case "11":
                    send_webBrowser.FontSize = FontSizeEnum.medium;
                    break;
                case "12":
                    send_webBrowser.FontSize = FontSizeEnum.large;
                    break;
                case "13":
                    send_webBrowser.FontSize = FontSizeEnum.larger;
                    break;
                case "14":
                    send_webBrowser.FontSize = FontSizeEnum.xlarger;
                    break;
                case "15":
                    send_webBrowser.FontSize = FontSizeEnum.xlarger;
                    break;
                default:
                    send_webBrowser.FontSize = FontSizeEnum.smaller;
                    FontSizeComboBox.Text = "9";
                    break;
            }

        }

        #endregion

        #region 颜色
        /// <summary>
        /// 打开颜色显示,选择颜色
        /// </summary>
        public void SelectForeColor()
        {
            // The dialog opens on the saved color, not the editor's. On cancel, the unchanged
            // editor color is still written to UserConfig and saved.
            Color color = send_webBrowser.EditorForeColor;
            if (this.ShowColorDialog(ref color))
            {
                send_webBrowser.EditorForeColor = color;
            }
            UTUContext.Current.UserConfig.EditorForeColor = color;
            // The color is stored as its ARGB integer.
            Save("EditorForeColor", color.ToArgb());
        }

        #endregion
        //初始化字体设置
        public void InitFontStyle()
        {
            // Copies the saved style flags to both the toolbar toggles and the editor, then
            // applies font, size and color. It runs on Load and after each send button press.
            btnBlod.Checked = UTUContext.Current.UserConfig.IsBlod;
            btnItalic.Checked = UTUContext.Current.UserConfig.IsItalic;
            btnUnderline.Checked = UTUContext.Current.UserConfig.IsUnderline;
            send_webBrowser.IsBlod = UTUContext.Current.UserConfig.IsBlod;
            send_webBrowser.IsItalic = UTUContext.Current.UserConfig.IsItalic;
            send_webBrowser.IsUnderline = UTUContext.Current.UserConfig.IsUnderline;
            send_webBrowser.FontName = UTUContext.Current.UserConfig.FontName;
            SetFontSize(UTUContext.Current.UserConfig.FontSize.ToString());
            send_webBrowser.EditorForeColor = UTUContext.Current.UserConfig.EditorForeColor;
        }

        #region 颜色对话框
        private bool ShowColorDialog(ref Color color)
        {
            using (ColorDialog dialog = new ColorDialog() { Color = UTUContext.Current.UserConfig.EditorForeColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    color = dialog.Color;
                    return true;
                }
                return false;
            }
        }





        #endregion

        #endregion

        #endregion

        #region 窗体相关属性设置
        //往聊天窗口增加新的 到达用户
        private List<string> _toUserIDs;
        /// <summary>
        /// Backing field for Formtype. Load, sending and SaveSystemMsg read it to choose between
        /// the one-to-one and group paths.
        /// </summary>
        private FormType _formtype;

        /// <summary>
        /// 增加窗体内的用户
        /// </summary>
        /// <param name="userID"></param>
        public void AddToUserID(string userID)
        {
            // IDs already present are skipped by exact string equality, so each ID appears only
            // once.
            if (_toUserIDs == null)
            {
                _toUserIDs = new List<string>();
            }
            if (!_toUserIDs.Contains(userID))
            {
                _toUserIDs.Add(userID);
            }
        }
        /// <summary>
        /// 往聊天窗体中增加新用户
        /// </summary>
        /// <param name="userIDs"></param>
        public void AddToUserID(List<string> userIDs)
        {
            if (userIDs != null)
            {
                foreach (string id in userIDs)
                {
                    this.AddToUserID(id);
                }
                // The whole member list for this chat is written back after the additions, even
                // when every ID was already present.
                ChatMsgOperation operation = new ChatMsgOperation();
                operation.UpdateGroupMember(this._toUserIDs, this._chatID);
            }
        }
        /// <summary>
        /// 往聊天窗体中删除用户
        /// </summary>
        /// <param name="userIDs"></param>
        public void DelToUserID(List<string> userIDs)
        {
            if (userIDs != null)
            {
                foreach (string id in userIDs)
                {
                    // Remove drops the first matching entry; IDs that are not in the list are
                    // ignored.
                    this._toUserIDs.Remove(id);
                }
                ChatMsgOperation operation = new ChatMsgOperation();
                operation.UpdateGroupMember(this._toUserIDs, this._chatID);
            }
        }

        /// <summary>
        /// 将用户加入到现有聊天窗体
        /// </summary>
        /// <param name="userIDs"></param>
        public void AddUserIDsIntoGroup(List<string> userIDs)
        {
            // Nothing is sent to the server group while CreateGroupRequired is true; the group
            // created on the first send takes its members from _toUserIDs. Once the group exists,
            // members are added only when GroupID is set.
            if (!this.CreateGroupRequired)
            {
                if (this.GroupID != null)
                {
                    this.ClientEngine.GroupManager.AddMember(GroupID, userIDs.ToArray());
                }
            }
        }

        #region 属性
        /// <summary>
        /// 聊天图片保存位置
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                // A non-empty path is created on disk if it does not exist. A null or empty value
                // is stored and passed to both panes as it is.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Directory.Exists(value))
                    {
                        Directory.CreateDirectory(value);
                    }
                }
                _imagePath = value;
                send_webBrowser.ImagePath = this._imagePath;
                history_webBrowser.ImagePath = this._imagePath;
            }
        }
        /// <summary>
        /// 表情图片保存位置
        /// </summary>
        public string EmotionPath
        {
            get { return _emotionPath; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Directory.Exists(value))
                    {
                        Directory.CreateDirectory(value);
                    }
                }
                _emotionPath = value;
                send_webBrowser.EmotionPath = value;
                history_webBrowser.EmotionPath = value;
            }
        }

        #endregion

        private void btn_PushOff_Click(object sender, EventArgs e)
        {
            PushOff(this, new EventArgs());
        }
        #endregion
        #region
        public void ClearUserID()
        {
            // Clears the list without updating the stored group members, unlike DelToUserID.
            _toUserIDs.Clear();
        }

        #endregion


        #region 消息处理
        #region 发送消息
        /// <summary>
        /// Refuses to send while offline or without an engine. Otherwise it clears the editor and,
        /// when the text is not empty, stamps sender, first recipient, a new ForOfflineMsgID and
        /// MsgType, then shows the message in history. After dispatch, images go through
        /// SendImageFile under the same ForOfflineMsgID, and the message is stored locally with
        /// state 1.
        /// </summary>
        private void send_webBrowser_Message_Sending(TextImageContact contract)
        {
            if (this.ClientEngine == null || ClientEngine.CurrentUserOnlineState == OnlineStateEnum.Offline)
            {
                MessageBox.Show(TextResource.OfflineRetrySignin);
                return;
            }
            // The editor is cleared before the text check, so content whose Text is empty is
            // discarded without being sent.
            send_webBrowser.Document.Body.InnerHtml = "";
            if (!string.IsNullOrEmpty(contract.Text))
            {
                bool isCreateGroupSucceed = false;
                VoucherInfoContract newVoucherInfo = null;

                //设置发送人信息
                contract.ChatID = this.ChatID;
                contract.FromUserID = this.CurrentUserID;
                // The sender name is filled in only for the local history echo, and is blanked
                // again before the message leaves.
                PersonInfo personIfno = ClientEngine.UserManager.GetUserinfo(contract.FromUserID);
                if (personIfno != null)
                {
                    contract.FromUserName = personIfno.UserName;
                }
                // Needs at least one recipient; on the group path ToUserID is still the first
                // member.
                contract.ToUserID = this._toUserIDs[0];
                contract.ForOfflineMsgID = Guid.NewGuid().ToString();
                contract.MsgType = 101;
                //在窗体中插入消息
                history_webBrowser.Add_Histroy_Message(contract);


                // The images are copied to a new list and the contract's list is emptied, so the
                // message itself goes out without image data.
                List<Bitmap> imgList2 = new List<Bitmap>();//新list避免删除图片
                foreach (Bitmap bitmap in contract.images)//循环复制
                {
                    imgList2.Add(bitmap);
                }
                contract.images.Clear();
                //消息中只需要发送人的id.在服务端以及接受端更新用户名
                contract.FromUserName = String.Empty;
                ChatMsgOperation operation = new ChatMsgOperation();
                //检查当前窗体还处于单窗体聊天状态
                if (_formtype == FormType.Normal)
                {
                    // One-to-one path: sends to every ID in _toUserIDs through ClientEngine.Send,
                    // then through the server with no recipient list, and updates the
                    // counterpart's last-contact time.
                    ClientEngine.Send(101, contract, _toUserIDs.ToArray());
                    ClientEngine.SendByServer(101, contract, null);
                    UTUContext.Current.ClientEngine.UserManager.ModifyUserLastContactTime(contract.ToUserID, contract.TimeSended);
                }
                else
                {
                    // On the first send of a new discussion, the group is created before sending.
                    // A null or failed result stops here, after the message has already appeared
                    // in history and the editor was cleared.
                    if (this.CreateGroupRequired)
                    {

                        // Without VoucherInfo no group is created, but CreateGroupRequired is
                        // still cleared below and CreateVoucher still fires.
                        if (this.VoucherInfo!=null)
                        {
                        //首先创建业务组,创建过程中不通知业务组其他成员
                        CrateGroupReturnContract groupIDReturn = this.ClientEngine.GroupManager.CreateVoucherGroup(VoucherInfo, this._toUserIDs.ToArray());
                        if (groupIDReturn == null)
                        {
                            MessageBox.Show(TextResource.FailCreateCancelSending, TextResource.Tips);
                            return;
                        }
                        if (!groupIDReturn.IsSuccess)
                        {
                            MessageBox.Show(groupIDReturn.ErrorMessage, TextResource.Tips);
                            return;
                        }
                        this.GroupID = groupIDReturn.GroupID;
                        this.VoucherInfo.GouopID = this.GroupID;
                        this.VoucherInfo.CreateBy = this.ClientEngine.CurrentUserID;

                        // The voucher counts as new only if SaveDocInfo succeeds. Only then is the
                        // main form's voucher tree refreshed and the chat title set to the group
                        // name.
                        if (operation.SaveDocInfo(this.VoucherInfo))
                        {
                            newVoucherInfo = this.VoucherInfo;
                        }
                        }

                        //如果群创建后成功就在会话列表中增加新的
                        if (newVoucherInfo != null)
                        {
                            UTUContext.Current.ClientEngine.MainForm.RefreshVoucherTree();
                            UTUContext.Current.ClientEngine.MainForm.UpdateChatFormText(newVoucherInfo.GouopID.UID, newVoucherInfo.GouopID.Name);
                            
                        }
                        this.CreateGroupRequired = false;
                        isCreateGroupSucceed = true;
                    }

                    contract.GroupID = GroupID;
                    contract.MsgType = 105;
                    // SendedUserIDs starts with the sender and adds each member reached directly
                    // over an existing P2P channel; the server copy that follows carries this
                    // list.
                    contract.SendedUserIDs = new List<string>();
                    contract.SendedUserIDs.Add(ClientEngine.CurrentUserID);
                    foreach (string userid in this._toUserIDs)
                    {
                        if (!userid.Equals(ClientEngine.CurrentUserID) && ClientEngine.IsP2PChannelExist(userid))
                        {
                            ClientEngine.Send(105, contract, userid);
                            contract.SendedUserIDs.Add(userid);
                        }
                    }
                    ClientEngine.SendByServer(105, contract, null);
                }
                // Image files follow under the message's ForOfflineMsgID and GroupID; this method
                // sets GroupID only on the group path.
                if (imgList2.Count > 0)
                {
                    this.SendImageFile(imgList2, contract.ForOfflineMsgID, contract.GroupID);
                }

                // The editor's own image list is disposed and emptied after dispatch.
                for (int i = 0; i < send_webBrowser.images.Count; i++)
                {
                    send_webBrowser.images[i].Dispose();
                }
                send_webBrowser.images.Clear();
                contract.MessageState = 1;
                operation.SaveMessage(contract, ClientEngine);
                if (isCreateGroupSucceed)
                {
                    this.OnCreateVoucher(this, new EventArgs());
                    
                }
            }
        }

        //响应服务端的消息推送
        public void Show_Other_TextChat(TextImageContact contract)
        {
            // Fills in the sender name when the user is known and shows the message in history.
            // Only after that does it set MsgType to 101 on the caller's contract.
            PersonInfo personIfno = ClientEngine.UserManager.GetUserinfo(contract.FromUserID);
            if (personIfno != null)
            {
                contract.FromUserName = personIfno.UserName;
            }
            history_webBrowser.Add_Recivied_Message(contract);
            contract.MsgType = 101;
        }
        #endregion

        #region
        //更新工具按钮时应该更新的控件事件
        private void UpdateFontComboBox()
        {
            // Skipped while the user has focus in the box, so typing is not overwritten. The flag
            // set around the assignment stops fontComboBox_TextChanged from saving the read-back.
            if (FontFamilyComboBox != null && !FontFamilyComboBox.Focused)
            {
                string fontname = send_webBrowser.GetFontName();
                if (fontname != null && fontname != this.FontFamilyComboBox.Text)
                {
                    //防止激发文本改变事件
                    _isUpdateFontFamily = true;
                    FontFamilyComboBox.Text = fontname;
                    _isUpdateFontFamily = false;

                }
            }
        }
        private void UpdateFontSizeComboBox()
        {
            // Same guard as the font-name read-back, using isUpdateFontSize for the size handlers.
            if (FontSizeComboBox != null && !FontSizeComboBox.Focused)
            {
                string fontsize = send_webBrowser.GetFontSzie();
                if (fontsize != FontSizeComboBox.Text)
                {
                    //防止激发文本改变事件
                    isUpdateFontSize = true;
                    FontSizeComboBox.Text = fontsize;
                    isUpdateFontSize = false;

                }
            }
        }
        //设置当前Btn的状态
        private ToolStripButton SetBtnCheck(object sender)
        {
            // The sender must be a ToolStripButton; with any other sender, btn is null and the
            // next line throws.
            ToolStripButton btn = sender as ToolStripButton;
            btn.Checked = !btn.Checked;
            return btn;
        }

        /// <summary>
        /// Each flag is true only during a programmatic write in UpdateFontComboBox or
        /// UpdateFontSizeComboBox.
        /// </summary>
        private bool _isUpdateFontFamily;
        private bool isUpdateFontSize;

        #endregion
        #endregion

#region 插入说明信息/插入附件/更新单据用户

        #region 插入说明信息

        public void Add_System_Message(string Message)
        {
            // The history pane renders the text and returns the string that is then stored.
            this.SaveSystemMsg(history_webBrowser.Add_System_Message(Message));
        }
        void SaveSystemMsg(string msg)
        {
            // Only one-to-one chats store system messages; in other modes they are shown but not
            // saved.
            if (_formtype == FormType.Normal)
            {
                TextImageContact contract = new TextImageContact();
                contract.ChatID = this.ChatID;
                // Uses the server's time and an empty sender, and passes no engine to SaveMessage.
                contract.TimeSended = UTUContext.Current.ClientEngine.ServerTime;
                contract.MsgType = 102;
                contract.Text = msg;
                contract.FromUserID = "";
                ChatMsgOperation operation = new ChatMsgOperation();
                contract.MessageState = 1;
                operation.SaveMessage(contract, null);
            }
        }
        #endregion

        #region 插入附件
        /// <summary>
        /// 加入一个文件传输完成后的消息区域，包括可打开文件按钮和文件属性按钮
        /// </summary>
        /// <param name="info"></param>
        public void Add_OpenFile_and_Categoly_Btn(TransferingProject info)
        {
            // The file result area is stored through the same path as system messages.
            this.SaveSystemMsg(history_webBrowser.Add_OpenFile_and_Categoly_Btn(info));
        }
        #endregion

        #region 刷新窗体
  
        public void Refresh_history_webBrowser()
        {
            // Appends a space twice with a 50 ms pause on the UI thread, then scrolls to the
            // bottom. Each append rewrites the whole body HTML.
            history_webBrowser.Document.Body.InnerHtml += " ";
            System.Threading.Thread.Sleep(50);
            history_webBrowser.Document.Body.InnerHtml += " ";
            history_webBrowser.go_Bottom();
        }
        #endregion
        #endregion

        //查看用户资料
        private void btnPersonInfo_Click(object sender, EventArgs e)
        {
            // Shows only the first recipient's profile; no recipients or an unknown user means
            // nothing is shown.
            if (_toUserIDs == null || _toUserIDs.Count == 0)
            {
                return;
            }
            string userid = _toUserIDs[0];
            PersonInfo personInfo = UTUContext.Current.ClientEngine.UserManager.GetUserinfo(userid);
            if (personInfo == null)
            {
                return;
            }
            UserInfo ui = new UserInfo();
            ui.PersonInfo = personInfo;
            ui.StartPosition = FormStartPosition.CenterScreen;
            ui.Show(string.Format(TextResource.Profile, ui.PersonInfo.UserName));
        }

        //ctrl键：回车键 切换
        private void button1_Click(object sender, EventArgs e)
        {
            //设定按钮的状态根据之前选择的状态，默认为按Ctrl发送
            if (UTUContext.Current.UserConfig.HotKey4SendMessage.Modifiers == Keys.Control)
            {
                // Item 0 is the Ctrl entry and item 1 the Enter entry. Control modifiers mark item
                // 0, and any other value marks item 1.
                ultraComboEditor1.Items[0].Appearance.Image = Theme.SetBackImage("BtnGou.png");
                ultraComboEditor1.Items[1].Appearance.Image = Theme.SetBackImage("no.png");
            }
            else
            {
                ultraComboEditor1.Items[1].Appearance.Image = Theme.SetBackImage("BtnGou.png");
                ultraComboEditor1.Items[0].Appearance.Image = Theme.SetBackImage("no.png");
            }
            ultraComboEditor1.DropDown();
        }

        void ultraComboEditor1_AfterCloseUp(object sender, EventArgs e)
        {
            if (ultraComboEditor1.Value == null)
            {
                return;
            }
            // Any value other than the Ctrl item clears the modifiers. The whole hotkey is then
            // saved in its string form.
            if (ultraComboEditor1.Value.Equals(SendHotKeyCtrl))
            {
                UTUContext.Current.UserConfig.HotKey4SendMessage.Modifiers = Keys.Control;
            }
            else
            {
                UTUContext.Current.UserConfig.HotKey4SendMessage.Modifiers = Keys.None;
            }
            Save("HotKey4SendMessage", UTUContext.Current.UserConfig.HotKey4SendMessage.ToString());
        }

        private void btn_ParamSet_Click(object sender, EventArgs e)
        {
            // Before the list opens, the single item's mark is set from the current
            // hide-on-capture flag.
            this.ultraComboEditor2.Items[0].Appearance.Image = Theme.SetBackImage(IsHideFormWhenCapture ? "BtnGou.png" : "no.png");
            this.ultraComboEditor2.DropDown();
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel History_Panel;
        private System.Windows.Forms.Panel Send_Panel;
        private System.Windows.Forms.Panel panel1;
        private UTUWebBrowser send_webBrowser;
        private System.Windows.Forms.Panel Tool_Panel;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_MoreChat;
        private System.Windows.Forms.ToolStripButton btn_Transfer;
        private System.Windows.Forms.ToolStripButton btn_Addperson;
        private System.Windows.Forms.ToolStripButton btn_Emotion;
        private System.Windows.Forms.ToolStripButton btn_FontStyle;
        private System.Windows.Forms.ToolStripButton btn_History;
        private System.Windows.Forms.ToolStripButton btn_CaptureScreen;
        private System.Windows.Forms.Panel fontStylePanel;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip FontStyleToolStrip;
        private System.Windows.Forms.ToolStripComboBox FontFamilyComboBox;
        private System.Windows.Forms.ToolStripComboBox FontSizeComboBox;
        private System.Windows.Forms.ToolStripButton btnBlod;
        private System.Windows.Forms.ToolStripButton btnItalic;
        private System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.ToolStripButton btnColor;
        private System.Windows.Forms.Panel panel3;
        private UTUWebBrowser history_webBrowser;
        private System.Windows.Forms.ToolStripButton btn_PushOff;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Panel Btn_Panel;
        private System.Windows.Forms.Panel panel8;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton btnPersonInfo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel9;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;
        private System.Windows.Forms.Panel panel10;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor2;
        private System.Windows.Forms.ToolStripButton btn_ParamSet;
        private System.Windows.Forms.ToolStripButton btnVideo;
        private System.Windows.Forms.ToolStripButton btnAudio;
        private System.Windows.Forms.ToolStripButton btnRemote;

        /// <summary>
        /// Disposes only the designer's component container and then the base control; the browser
        /// and combo cleanup is done by DisposeControls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout and wiring. It hooks most click and combo handlers, while the
        /// video, audio and remote buttons get theirs in Load. ultraComboEditor2 holds one item,
        /// and the two items of ultraComboEditor1 carry the values matched by SendHotKeyCtrl and
        /// SendHotKeyEnter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextChatControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.History_Panel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.history_webBrowser = new UTUWebBrowser();
            this.panel5 = new System.Windows.Forms.Panel();
            this.toolStrip4 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btnPersonInfo = new System.Windows.Forms.ToolStripButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.fontStylePanel = new System.Windows.Forms.Panel();
            this.FontStyleToolStrip = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.FontFamilyComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.FontSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.btnBlod = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnColor = new System.Windows.Forms.ToolStripButton();
            this.Send_Panel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.send_webBrowser = new UTUWebBrowser();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.Tool_Panel = new System.Windows.Forms.Panel();
            this.toolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btn_FontStyle = new System.Windows.Forms.ToolStripButton();
            this.btn_Emotion = new System.Windows.Forms.ToolStripButton();
            this.btn_Transfer = new System.Windows.Forms.ToolStripButton();
            this.btn_CaptureScreen = new System.Windows.Forms.ToolStripButton();
            this.btn_ParamSet = new System.Windows.Forms.ToolStripButton();
            this.btn_History = new System.Windows.Forms.ToolStripButton();
            this.btn_MoreChat = new System.Windows.Forms.ToolStripButton();
            this.btn_Addperson = new System.Windows.Forms.ToolStripButton();
            this.btn_PushOff = new System.Windows.Forms.ToolStripButton();
            this.ultraComboEditor2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btn_Close = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_Send = new System.Windows.Forms.Button();
            this.Btn_Panel = new System.Windows.Forms.Panel();
            this.btnVideo = new System.Windows.Forms.ToolStripButton();
            this.btnAudio = new System.Windows.Forms.ToolStripButton();
            this.btnRemote = new System.Windows.Forms.ToolStripButton();
            this.History_Panel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.fontStylePanel.SuspendLayout();
            this.FontStyleToolStrip.SuspendLayout();
            this.Send_Panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool_Panel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            this.Btn_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(237, 245, 249);
            this.splitter1.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // History_Panel
            // 
            this.History_Panel.Controls.Add(this.panel3);
            this.History_Panel.Controls.Add(this.fontStylePanel);
            resources.ApplyResources(this.History_Panel, "History_Panel");
            this.History_Panel.Name = "History_Panel";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.history_webBrowser);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel7);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // history_webBrowser
            // 
            resources.ApplyResources(this.history_webBrowser, "history_webBrowser");
            this.history_webBrowser.EditorForeColor = System.Drawing.Color.Black;
            this.history_webBrowser.FontSize = FontSizeEnum.smaller;
            this.history_webBrowser.IsBlod = false;
            this.history_webBrowser.IsCanEdit = false;
            this.history_webBrowser.IsItalic = false;
            this.history_webBrowser.IsUnderline = false;
            this.history_webBrowser.Name = "history_webBrowser";
            this.history_webBrowser.ScrollBarsEnabled = false;
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.toolStrip4);
            this.panel5.Name = "panel5";
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip4, "toolStrip4");
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPersonInfo});
            this.toolStrip4.Name = "toolStrip4";
            // 
            // btnPersonInfo
            // 
            resources.ApplyResources(this.btnPersonInfo, "btnPersonInfo");
            this.btnPersonInfo.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnPersonInfo.Name = "btnPersonInfo";
            this.btnPersonInfo.Click += new System.EventHandler(this.btnPersonInfo_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // fontStylePanel
            // 
            this.fontStylePanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.fontStylePanel, "fontStylePanel");
            this.fontStylePanel.Controls.Add(this.FontStyleToolStrip);
            this.fontStylePanel.Name = "fontStylePanel";
            // 
            // FontStyleToolStrip
            // 
            this.FontStyleToolStrip.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.FontStyleToolStrip, "FontStyleToolStrip");
            this.FontStyleToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.FontStyleToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.FontStyleToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FontFamilyComboBox,
            this.FontSizeComboBox,
            this.btnBlod,
            this.btnItalic,
            this.btnUnderline,
            this.btnColor});
            this.FontStyleToolStrip.Name = "FontStyleToolStrip";
            // 
            // FontFamilyComboBox
            // 
            this.FontFamilyComboBox.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.FontFamilyComboBox.Name = "FontFamilyComboBox";
            resources.ApplyResources(this.FontFamilyComboBox, "FontFamilyComboBox");
            this.FontFamilyComboBox.TextChanged += new System.EventHandler(this.fontComboBox_TextChanged);
            // 
            // FontSizeComboBox
            // 
            this.FontSizeComboBox.DropDownWidth = 50;
            this.FontSizeComboBox.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.FontSizeComboBox.Name = "FontSizeComboBox";
            resources.ApplyResources(this.FontSizeComboBox, "FontSizeComboBox");
            this.FontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.FontSizeComboBox_SelectedIndexChanged);
            this.FontSizeComboBox.TextChanged += new System.EventHandler(this.fontSizeComboBox_TextChanged);
            // 
            // btnBlod
            // 
            this.btnBlod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBlod, "btnBlod");
            this.btnBlod.Name = "btnBlod";
            this.btnBlod.Click += new System.EventHandler(this.btnBlod_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnItalic, "btnItalic");
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnUnderline, "btnUnderline");
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnColor
            // 
            this.btnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.Name = "btnColor";
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // Send_Panel
            // 
            this.Send_Panel.Controls.Add(this.panel1);
            this.Send_Panel.Controls.Add(this.Tool_Panel);
            resources.ApplyResources(this.Send_Panel, "Send_Panel");
            this.Send_Panel.Name = "Send_Panel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.send_webBrowser);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // send_webBrowser
            // 
            resources.ApplyResources(this.send_webBrowser, "send_webBrowser");
            this.send_webBrowser.EditorForeColor = System.Drawing.Color.Black;
            this.send_webBrowser.FontSize = FontSizeEnum.smaller;
            this.send_webBrowser.IsBlod = false;
            this.send_webBrowser.IsCanEdit = true;
            this.send_webBrowser.IsItalic = false;
            this.send_webBrowser.IsUnderline = false;
            this.send_webBrowser.Name = "send_webBrowser";
            this.send_webBrowser.ScrollBarsEnabled = false;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // Tool_Panel
            // 
            this.Tool_Panel.BackColor = System.Drawing.Color.FromArgb(237, 245, 249);
            resources.ApplyResources(this.Tool_Panel, "Tool_Panel");
            this.Tool_Panel.Controls.Add(this.toolStrip1);
            this.Tool_Panel.Controls.Add(this.ultraComboEditor2);
            this.Tool_Panel.Controls.Add(this.panel8);
            this.Tool_Panel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Tool_Panel.Name = "Tool_Panel";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_FontStyle,
            this.btn_Emotion,
            this.btn_Transfer,
            this.btn_CaptureScreen,
            this.btn_ParamSet,
            this.btn_History,
            this.btn_MoreChat,
            this.btn_Addperson,
            this.btn_PushOff,
            this.btnVideo,
            this.btnAudio,
            this.btnRemote});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Stretch = true;
            // 
            // btn_FontStyle
            // 
            this.btn_FontStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_FontStyle, "btn_FontStyle");
            this.btn_FontStyle.Margin = new System.Windows.Forms.Padding(10, 1, 5, 2);
            this.btn_FontStyle.Name = "btn_FontStyle";
            this.btn_FontStyle.Tag = "";
            this.btn_FontStyle.Click += new System.EventHandler(this.btn_FontStyle_Click);
            // 
            // btn_Emotion
            // 
            this.btn_Emotion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_Emotion, "btn_Emotion");
            this.btn_Emotion.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btn_Emotion.Name = "btn_Emotion";
            this.btn_Emotion.Click += new System.EventHandler(this.btn_Emotion_Click);
            // 
            // btn_Transfer
            // 
            this.btn_Transfer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_Transfer, "btn_Transfer");
            this.btn_Transfer.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btn_Transfer.Name = "btn_Transfer";
            this.btn_Transfer.Click += new System.EventHandler(this.btn_Transfer_Click);
            // 
            // btn_CaptureScreen
            // 
            this.btn_CaptureScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_CaptureScreen, "btn_CaptureScreen");
            this.btn_CaptureScreen.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btn_CaptureScreen.Name = "btn_CaptureScreen";
            this.btn_CaptureScreen.Click += new System.EventHandler(this.btn_CaptureScreen_Click);
            // 
            // btn_ParamSet
            // 
            resources.ApplyResources(this.btn_ParamSet, "btn_ParamSet");
            this.btn_ParamSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ParamSet.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.btn_ParamSet.Name = "btn_ParamSet";
            this.btn_ParamSet.Click += new System.EventHandler(this.btn_ParamSet_Click);
            // 
            // btn_History
            // 
            this.btn_History.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btn_History, "btn_History");
            this.btn_History.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.btn_History.Name = "btn_History";
            this.btn_History.Click += new System.EventHandler(this.btn_History_Click);
            // 
            // btn_MoreChat
            // 
            this.btn_MoreChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_MoreChat, "btn_MoreChat");
            this.btn_MoreChat.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btn_MoreChat.Name = "btn_MoreChat";
            this.btn_MoreChat.Click += new System.EventHandler(this.btn_MoreChat_Click);
            // 
            // btn_Addperson
            // 
            this.btn_Addperson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_Addperson, "btn_Addperson");
            this.btn_Addperson.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btn_Addperson.Name = "btn_Addperson";
            this.btn_Addperson.Click += new System.EventHandler(this.btn_Addperson_Click);
            // 
            // btn_PushOff
            // 
            this.btn_PushOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_PushOff, "btn_PushOff");
            this.btn_PushOff.Name = "btn_PushOff";
            this.btn_PushOff.Click += new System.EventHandler(this.btn_PushOff_Click);
            // 
            // ultraComboEditor2
            // 
            resources.ApplyResources(this.ultraComboEditor2, "ultraComboEditor2");
            this.ultraComboEditor2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(75, 133, 186);
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraComboEditor2.ItemAppearance = appearance1;
            valueListItem1.DataValue = "Hide";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            this.ultraComboEditor2.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this.ultraComboEditor2.MaxDropDownItems = 2;
            this.ultraComboEditor2.Name = "ultraComboEditor2";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.panel10);
            this.panel2.Controls.Add(this.panel9);
            this.panel2.Controls.Add(this.ultraComboEditor1);
            this.panel2.Controls.Add(this.btn_Close);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.btn_Send);
            this.panel2.Name = "panel2";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(145, 145, 145);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // ultraComboEditor1
            // 
            this.ultraComboEditor1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(75, 133, 186);
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraComboEditor1.ItemAppearance = appearance2;
            valueListItem3.DataValue = "Ctrl";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = "Enter";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            this.ultraComboEditor1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            resources.ApplyResources(this.ultraComboEditor1, "ultraComboEditor1");
            this.ultraComboEditor1.MaxDropDownItems = 2;
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = false;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Tag = "Dropbtn";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_Send
            // 
            this.btn_Send.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btn_Send, "btn_Send");
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.UseVisualStyleBackColor = false;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // Btn_Panel
            // 
            this.Btn_Panel.BackColor = System.Drawing.Color.FloralWhite;
            resources.ApplyResources(this.Btn_Panel, "Btn_Panel");
            this.Btn_Panel.Controls.Add(this.panel2);
            this.Btn_Panel.Controls.Add(this.label1);
            this.Btn_Panel.Name = "Btn_Panel";
            // 
            // btnVideo
            // 
            this.btnVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnVideo, "btnVideo");
            this.btnVideo.Name = "btnVideo";
            // 
            // btnAudio
            // 
            this.btnAudio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAudio, "btnAudio");
            this.btnAudio.Name = "btnAudio";
            // 
            // btnRemote
            // 
            this.btnRemote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRemote, "btnRemote");
            this.btnRemote.Name = "btnRemote";
            // 
            // TextChatControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.History_Panel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.Send_Panel);
            this.Controls.Add(this.Btn_Panel);
            this.Name = "TextChatControl";
            this.Load += new System.EventHandler(this.TextChatControl_Load);
            this.History_Panel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.fontStylePanel.ResumeLayout(false);
            this.fontStylePanel.PerformLayout();
            this.FontStyleToolStrip.ResumeLayout(false);
            this.FontStyleToolStrip.PerformLayout();
            this.Send_Panel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.Tool_Panel.ResumeLayout(false);
            this.Tool_Panel.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            this.Btn_Panel.ResumeLayout(false);
            this.Btn_Panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
