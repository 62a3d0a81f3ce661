using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESPlus.FileTransceiver;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.AdditionalFunction;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.Strategy;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// A chat window: 040's TextChatControl with one person or with a discussion group, and beside
    /// it the side panels (history, the asking and answering of a call, audio, video, remote
    /// desktop) that the media strategies place in it.
    /// </summary>
    public class ChatForm : UTUFormBase, IChatForm
    {
        /// <summary>
        /// Page codes in _pages. One panel per code, so a second request or answer replaces the one
        /// waiting.
        /// </summary>
        private const string RequestCode = "Request";
        private const string RespondCode = "Respond";

        private readonly UTUClient _engine = UTUContext.Current.ClientEngine;
        /// <summary>
        /// Hidden until a panel is shown, and hidden again when its last page is removed.
        /// </summary>
        private readonly TabControl _additional = new TabControl { Dock = DockStyle.Right, Width = 260, Visible = false };
        private readonly Dictionary<string, TabPage> _pages = new Dictionary<string, TabPage>();
        /// <summary>
        /// Everything here is disposed when the window closes.
        /// </summary>
        private readonly List<IDisposable> _media = new List<IDisposable>();
        private readonly TextChatControl _textChat;
        private readonly string _destUserID;
        private IMediaRequest _audioRequest;
        private HistoryTabControl _history;
        private FileTransferPanel _files;

        private ChatForm(string chatID, string destUserID, FormType formType, IEnumerable<string> users)
        {
            _destUserID = destUserID;
            ClientSize = new Size(580, 500);
            StartPosition = FormStartPosition.CenterScreen;
            _textChat = new TextChatControl { Dock = DockStyle.Fill, ClientEngine = _engine, CurrentUserID = _engine.CurrentUserID, ChatID = chatID };
            foreach (string user in users)
            {
                _textChat.AddToUserID(user);
            }
            _textChat.Formtype = formType;
            // The filling chat is added before the right-docked panel, so the panel is docked
            // first and the chat takes what remains.
            Controls.Add(_textChat);
            Controls.Add(_additional);
            _textChat.BtnCloseClick += Close;
            _textChat.HistoryBorwser += (sender, e) => ShowHistory();
            _textChat.ChangeFormSize += (sender, e) => WindowState = e.WindowState;
            _textChat.PushOff += (sender, e) => PushOff();
            _textChat.CreatMoreChatClick += (sender, e) => ((MainForm)_engine.MainForm).CreateDiscussion(new CreateMoreChatArgs { User = new List<string> { destUserID } });
            _textChat.MoreChatClick += (sender, e) => AddPeople();
            // The server made the group with the first message: later ones are kept under its UID.
            _textChat.CreateVoucher += (sender, e) => _textChat.ChatID = _textChat.GroupID.UID;
            // Only the audio request is kept: MultimediaManager_Connected passes the answers to a
            // voice call to it.
            _textChat.StartAudioChat += (sender, e) => _audioRequest = Ask(new AudioRequest());
            _textChat.StartVideoChat += (sender, e) => Ask(new VideoRequest(new VideoFunction(this, "视频", "Video", true, destUserID)));
            _textChat.StartRemote += (sender, e) => Ask(new RemoteRequest(new RemoteFunction(this, "远程协助", "Remote", destUserID)));
            _textChat.FileBeginSending += (sender, e) => SendFile(e.FilePath);
            // A group has no single person, so its transfer button is left as it is.
            if (destUserID != null)
            {
                // Files go to a person who is signed in.
                _textChat.SetBtnTransferEnabled(_engine.UserManager.GetOnlineState(destUserID));
            }
            // These managers belong to the engine and outlive the window. Each handler is removed
            // on close, or they would keep calling BeginInvoke on a closed window.
            _engine.MultimediaManager.Connected += MultimediaManager_Connected;
            _engine.GroupManager.GroupMemberChanaged += GroupManager_GroupMemberChanaged;
            _engine.UserManager.FriendOnlineStateChanaged += UserManager_FriendOnlineStateChanaged;
            FormClosed += (sender, e) =>
            {
                _engine.MultimediaManager.Connected -= MultimediaManager_Connected;
                _engine.GroupManager.GroupMemberChanaged -= GroupManager_GroupMemberChanaged;
                _engine.UserManager.FriendOnlineStateChanaged -= UserManager_FriendOnlineStateChanaged;
                _media.ForEach(media => media.Dispose());
                _textChat.DisposeControls();
            };
        }

        /// <summary>The other person's user ID, or the group's UID.</summary>
        public string ChatID
        {
            // The group's UID wins once it is known; before that, the ID that the window was
            // opened with.
            get { return _textChat.GroupID != null && !string.IsNullOrEmpty(_textChat.GroupID.UID) ? _textChat.GroupID.UID : _textChat.ChatID; }
        }

        public bool IsGroup
        {
            // Both Discuss and DocDiscuss count as groups.
            get { return _textChat.Formtype != FormType.Normal; }
        }

        /// <summary>The chat with one person (a user ID as Utlis.ConvertUserID writes it).</summary>
        public static ChatForm WithPerson(string userID)
        {
            PersonInfo person = UTUContext.Current.ClientEngine.UserManager.GetUserinfo(userID);
            // With no user info for the ID, the ID itself is the title.
            return new ChatForm(userID, userID, FormType.Normal, new[] { userID }) { Text = person == null ? userID : person.UserName };
        }

        /// <summary>The chat of an existing discussion group.</summary>
        public static ChatForm WithGroup(VoucherInfoContract voucherInfo)
        {
            // Voucher groups open as a document's discussion. Without Users in the contract, the
            // members come from the local store.
            ChatForm chat = new ChatForm(voucherInfo.GouopID.UID, null, voucherInfo.GouopID.GroupType == GroupTypeEnum.Voucher ? FormType.DocDiscuss : FormType.Discuss,
                voucherInfo.Users ?? new ChatMsgOperation().GetUsers(voucherInfo.GouopID.UID));
            chat._textChat.GroupID = voucherInfo.GouopID;
            chat._textChat.VoucherInfo = voucherInfo;
            // The group's own name, else the voucher's name.
            chat.Text = string.IsNullOrEmpty(voucherInfo.GouopID.Name) ? voucherInfo.Name : voucherInfo.GouopID.Name;
            return chat;
        }

        /// <summary>A discussion of these people that the server creates with its first message.</summary>
        public static ChatForm WithNewGroup(string name, List<string> users)
        {
            // The new GUID names the chat only until CreateVoucher puts the server's group UID in
            // its place.
            ChatForm chat = new ChatForm(Guid.NewGuid().ToString(), null, FormType.Discuss, users);
            chat._textChat.CreateGroupRequired = true;
            chat._textChat.VoucherInfo = new VoucherInfoContract { Name = name };
            chat.Text = name;
            return chat;
        }

        public void ShowMessage(TextImageContact message)
        {
            _textChat.Show_Other_TextChat(message);
        }

        public void CaptureScreen()
        {
            _textChat.CaptureScreen();
        }

        /// <summary>Sends a file to the person: the one dropped on the chat, else one picked.</summary>
        public void SendFile(string filePath)
        {
            // Without a path the user picks one; if the dialog is cancelled, nothing is sent.
            if (string.IsNullOrEmpty(filePath))
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    filePath = dialog.FileName;
                }
            }
            Files.Send(filePath);
        }

        /// <summary>A file that the person offers, to save or decline.</summary>
        public void ReceiveFile(TransferingProject project)
        {
            Files.Add(project);
        }

        /// <summary>The transfers beside the chat; each one's end goes into the history.</summary>
        private FileTransferPanel Files
        {
            get
            {
                // Made once, on the first send or receive, and disposed with the window through
                // _media.
                if (_files == null)
                {
                    _files = new FileTransferPanel(_engine, _destUserID);
                    _files.Completed += _textChat.Add_OpenFile_and_Categoly_Btn;
                    _files.Stopped += _textChat.Add_System_Message;
                    _media.Add(_files);
                    AddAdditional("File", "文件传输", _files);
                }
                // Every use brings the transfers page to the front.
                ShowAdditional("File");
                return _files;
            }
        }

        private void UserManager_FriendOnlineStateChanaged(object sender, UserOnlineStateEventArgs e)
        {
            if (Utlis.UserIDIsEquals(e.UserID, _destUserID))
            {
                // BeginInvoke runs the change on the window's thread. The button is on for every
                // state but Offline.
                BeginInvoke(new Action(() => _textChat.SetBtnTransferEnabled(e.OnlineState != OnlineStateEnum.Offline)));
            }
        }

        /// <summary>
        /// The chat's history beside it, from the local store; a document's discussion shows the
        /// record window of the document's groups on the server.
        /// </summary>
        private void ShowHistory()
        {
            // A document's discussion reuses a record window already open for the same voucher.
            // Only when there is none does it ask the server, and it shows nothing when the server
            // returns no groups.
            if (_textChat.Formtype == FormType.DocDiscuss)
            {
                VoucherInfoContract voucher = _textChat.VoucherInfo;
                DocRecordForm record = Application.OpenForms.OfType<DocRecordForm>().FirstOrDefault(form => form.IsSameVoucher(voucher));
                GroupInfoListContract groups = record == null ? _engine.GroupManager.GetGroupInfosFromSever(voucher) : null;
                if (record == null && groups != null && groups.GroupInfos != null && groups.GroupInfos.Count > 0)
                {
                    record = new DocRecordForm(groups, voucher) { StartPosition = FormStartPosition.CenterScreen };
                }
                if (record != null)
                {
                    record.ShowOnTop();
                }
                return;
            }
            if (_history == null)
            {
                // Made once; ToUserName keeps the title as it was at that time.
                _history = new HistoryTabControl { Dock = DockStyle.Fill, CurrentID = _engine.CurrentUserID, ToUserName = Text };
                _history.ShowMsgManager += (sender, e) => ((MainForm)_engine.MainForm).ShowMessageCenter(e.ID);
                Panel panel = new Panel();
                panel.Controls.Add(_history);
                AddAdditional("History", ST.LookupMessages, panel);
            }
            // Set on every showing, since ChatID turns into the group's UID after the first
            // message.
            _history.ChatID = ChatID;
            _history.ToUserID = _textChat.ToUserIDs;
            _history.Initialization();
            ShowAdditional("History");
        }

        private void PushOff()
        {
            if (MessageBox.Show("是否要退出此讨论组？", "提醒", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // A new group that the server has not yet made has no GroupID, so only the window
            // closes.
            if (_textChat.GroupID != null)
            {
                _engine.GroupManager.PushOff(_textChat.GroupID);
            }
            Close();
        }

        /// <summary>More people into the group, picked in the choose window.</summary>
        private void AddPeople()
        {
            ChooseUser choose = new ChooseUser(_engine) { HideMsgRecordButton = true, StartPosition = FormStartPosition.CenterScreen };
            // People without user info are left out of the list.
            choose.PersonList = _textChat.ToUserIDs.Select(_engine.UserManager.GetUserinfo).Where(person => person != null).ToList();
            choose.ConfirmContacts += (sender, e) =>
            {
                // Only people not yet in the chat are added, both to the group and to the local
                // member list.
                List<string> added = e.Contacts.Select(person => person.UserId).Where(id => !_textChat.ToUserIDs.Contains(id)).ToList();
                _textChat.AddUserIDsIntoGroup(added);
                _textChat.AddToUserID(added);
            };
            choose.Show(ST.AddContacts);
        }

        private void GroupManager_GroupMemberChanaged(object sender, GroupMemberChanagedEventArgs e)
        {
            // Compared without case against ChatID, which is the group's UID once known.
            if (e.GroupID != null && Utlis.CompareStringIgnoreCase(e.GroupID.UID, ChatID) == 0)
            {
                BeginInvoke(new Action(() =>
                {
                    _textChat.AddToUserID(e.AddUsers);
                    _textChat.DelToUserID(e.RemoveUsers);
                }));
            }
        }

        /// <summary>Asks the other person for a call: a panel waits for the answer and can cancel.</summary>
        private IMediaRequest Ask(IMediaRequest request)
        {
            request.ChatView = this;
            request.Code = RequestCode;
            request.DestUserID = _destUserID;
            // Kept for disposal on close.
            _media.Add(request);
            // The audio strategy leaves telling the other person to the window.
            Action cancel = request is AudioRequest ? () =>
            {
                _engine.MultimediaManager.Cancel(_destUserID, UTUMultimediaDeviceType.Microphone);
                request.CancelRequest();
            } : (Action)request.CancelRequest;
            // The waiting panel goes under RequestCode, so a new request replaces it.
            AddAdditional(RequestCode, Text, Prompt("等待对方接受…", Button(ST.CancelBtn, cancel)));
            // The media buttons go off before the request starts, so a second click cannot start a
            // second call. They stay off until SetMediaEnable(true).
            SetMediaEnable(false);
            request.Request();
            return request;
        }

        /// <summary>The other person asks for a call: a panel to accept or decline it.</summary>
        public void AskMedia(UTUMultimediaDeviceType deviceType)
        {
            // Camera is video, Desktop is remote assistance, and every other device type is audio.
            IMediaRespond respond = deviceType == UTUMultimediaDeviceType.Camera ? new VideoRespond(new VideoFunction(this, "视频", "Video", false, _destUserID))
                : deviceType == UTUMultimediaDeviceType.Desktop ? new RemoteRespond() : (IMediaRespond)new AudioRespond();
            respond.ChatView = this;
            respond.Code = RespondCode;
            respond.DestUserID = _destUserID;
            _media.Add(respond);
            MultimediaManager media = _engine.MultimediaManager;
            // For audio the window tells the manager itself; the other strategies send their own
            // answer.
            Action accept = respond is AudioRespond ? () =>
            {
                media.Accept(_destUserID, deviceType);
                respond.RespondSuccessed();
            } : (Action)respond.Respond;
            Action refuse = respond is AudioRespond ? () =>
            {
                media.Refuse(_destUserID, deviceType);
                respond.Refuse();
            } : (Action)respond.Refuse;
            // The prompt shows the title and the device type's name.
            AddAdditional(RespondCode, Text, Prompt(Text + " " + deviceType, Button("接受", accept), Button(ST.DeclineBtn, refuse)));
        }

        /// <summary>The other person gave up asking; and the answers and the end of a voice call, which the audio strategy does not watch.</summary>
        private void MultimediaManager_Connected(object sender, MultimediaManager.UTUMultimediaConnectEventArgs e)
        {
            // Only events from this chat's person count.
            if (!Utlis.UserIDIsEquals(e.SourceUserID, _destUserID))
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                // A cancel hides the answer panel for every device type, before the microphone
                // check.
                if (e.ActionType == ResponseTypeEnum.Cancel)
                {
                    HideAdditional(RespondCode);
                }
                if (e.DeviceType != UTUMultimediaDeviceType.Microphone)
                {
                    return;
                }
                // With no request from this side, _audioRequest is null and an accept or refusal
                // is ignored.
                if (e.ActionType == ResponseTypeEnum.Accept && _audioRequest != null)
                {
                    _audioRequest.RequestSuccessed();
                }
                else if (e.ActionType == ResponseTypeEnum.Refuse && _audioRequest != null)
                {
                    _audioRequest.DealRequestRefused();
                }
                else if (e.ActionType == ResponseTypeEnum.Cancel || e.ActionType == ResponseTypeEnum.Disconnect)
                {
                    HideAdditional("Audio");
                    SetMediaEnable(true);
                }
            }));
        }

        /// <summary>
        /// The label is added before the bar, so the bar docks at the bottom first and the label
        /// fills the rest.
        /// </summary>
        private static Panel Prompt(string text, params Button[] buttons)
        {
            Panel panel = new Panel();
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            bar.Controls.AddRange(buttons);
            panel.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            panel.Controls.Add(bar);
            return panel;
        }

        private static Button Button(string text, Action click)
        {
            Button button = new Button { Text = text };
            button.Click += (sender, e) => click();
            return button;
        }

        public void AddAdditional(string code, string title, Panel panel)
        {
            TabPage page;
            // The old page under the same code is taken out of the tabs, and the new one takes its
            // key.
            if (_pages.TryGetValue(code, out page))
            {
                _additional.TabPages.Remove(page);
            }
            page = new TabPage(title);
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
            _pages[code] = page;
            ShowAdditional(code);
        }

        /// <summary>
        /// An unknown code does nothing. A known page that was hidden is added back.
        /// </summary>
        public void ShowAdditional(string code)
        {
            TabPage page;
            if (_pages.TryGetValue(code, out page))
            {
                if (!_additional.TabPages.Contains(page))
                {
                    _additional.TabPages.Add(page);
                }
                _additional.SelectedTab = page;
                _additional.Visible = true;
            }
        }

        public void HideAdditional(string code)
        {
            TabPage page;
            if (_pages.TryGetValue(code, out page))
            {
                _additional.TabPages.Remove(page);
                _additional.Visible = _additional.TabPages.Count > 0;
            }
        }

        public void SetMediaEnable(bool enable)
        {
            // Names of the call buttons inside TextChatControl.
            foreach (string name in new[] { "btnAudio", "btnVideo", "btnRemote" })
            {
                _textChat.SetFuctionBtnEnabled(name, enable);
            }
        }
    }
}
