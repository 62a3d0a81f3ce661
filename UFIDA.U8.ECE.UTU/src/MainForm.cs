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
using UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// The chat program's main window: the log-in panel, then the main panel. It opens the chat
    /// windows, and keeps the messages of a chat whose window is closed (its person or group
    /// flashes in the trees) until the window opens.
    /// </summary>
    public class MainForm : UTUFormBase, IMainForm
    {
        private const int HotKeyGetMessage = 100;
        private const int HotKeyCaptureScreen = 101;

        private readonly UTUClient _engine;
        private readonly Login _login = new Login { Name = "login", Dock = DockStyle.Fill };
        private readonly MainFormContainer _container = new MainFormContainer { Name = "container", Dock = DockStyle.Fill, Visible = false };
        private readonly List<TextImageContact> _unread = new List<TextImageContact>();
        private readonly Timer _flash = new Timer { Interval = 500 };

        public MainForm(UTUClient engine)
        {
            _engine = engine;
            engine.MainForm = this;
            Text = "UTU";
            ClientSize = new Size(300, 620);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_container);
            Controls.Add(_login);
            _login.Engine = engine;
            _login.LoginComplated += Login_LoginComplated;
            _container.ContactClick += (sender, e) => OpenChat(e);
            _container.GroupChatClick += (sender, e) => ShowVoucherChatRoom(e.contact);
            _container.CreatMoreChatClick += (sender, e) => CreateDiscussion(e);
            _container.ShowMsgManager += (sender, e) => ShowMessageCenter(null);
            _container.UTUTaskMessageCenterClick += (sender, e) => GetSingleInstanceForms<UTUTaskMessageCenterForm>().ShowMessages();
            _flash.Tick += (sender, e) => _container.FlashNodeIcon();
            // Each log-on, and a log-on again with a fresh engine, has its own file outter: a file
            // offered opens the chat with its sender.
            engine.Connected += (sender, e) =>
            {
                engine.FileOutter.FileRequestReceived -= FileOutter_FileRequestReceived;
                engine.FileOutter.FileRequestReceived += FileOutter_FileRequestReceived;
            };
            engine.GroupManager.PushoffClick += (sender, e) =>
            {
                if (e.GroupID != null)
                {
                    _container.RemoveVoucherNode(e.GroupID.UID);
                }
            };
            engine.GroupManager.ModifyGroupName += (sender, e) => UpdateChatFormText(e.UID, e.NewName);
            // The engine's events come on its worker threads.
            engine.ChatMessageReceived += (sender, e) => BeginInvoke(new Action(() => ReceiveMessage(e.Message)));
            engine.UserManager.ChatFormRequested += (sender, e) => BeginInvoke(new Action(() => OpenChat(e)));
            engine.MultimediaManager.Connected += (sender, e) =>
            {
                if (e.ActionType == ResponseTypeEnum.None)
                {
                    BeginInvoke(new Action(() => OpenChat(e.SourceUserID).AskMedia(e.DeviceType)));
                }
            };
        }

        public object OrgNodes
        {
            get { return _container.GetOrgNodes(); }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UTUConfig.UserConfig config = UTUConfig.Instance.GetUserConfig(UTUConfig.Instance.DefaultUserID, UTUConfig.Instance.DefaultServerID);
            if (config != null && config.AutoLogin)
            {
                _login.AutoLogin(config);
            }
        }

        private void Login_LoginComplated()
        {
            _login.Visible = false;
            _container.Engine = _engine;
            // After the main panel's handler, which tells why the user went offline.
            _engine.Disconnected -= Engine_Disconnected;
            _engine.Disconnected += Engine_Disconnected;
            _container.Visible = true;
            _container.LoadGroupData();
            Text = UTUContext.Current.User == null ? _engine.CurrentUserID : UTUContext.Current.User.UserName;
            _flash.Start();
            HotKeys(UTUHotkeyHelper.RegisterAllHotKeys);
        }

        /// <summary>Signed in at another place: the log-in panel shows, and the notice stays.</summary>
        private void Engine_Disconnected(object sender, DisconnectedEventArgs e)
        {
            if (e.DisconnectType == DisconnectedEventArgs.DisconnectTypeEnum.Kick)
            {
                Invoke(new Action(() => LoginOut(true)));
            }
        }

        private void FileOutter_FileRequestReceived(TransferingProject project)
        {
            BeginInvoke(new Action(() => OpenChat(project.DestUserID).ReceiveFile(project)));
        }

        /// <summary>Registers or unregisters the global hot keys; without user32's calls (Mono on Linux) there are none.</summary>
        internal static void HotKeys(Action action)
        {
            try
            {
                action();
            }
            catch (TypeLoadException)
            {
            }
        }

        /// <summary>The chat window of the person, opened when it is not; the messages that came while it was closed are shown in it.</summary>
        public ChatForm OpenChat(string contactID)
        {
            string chatID = Utlis.ConvertUserID(contactID);
            return Open(FindChat(chatID) ?? ChatForm.WithPerson(chatID));
        }

        /// <summary>The chat with the person clicked; for 发送文件 the file to send is picked there.</summary>
        private void OpenChat(ContactClickEventArgs e)
        {
            ChatForm chat = OpenChat(e.ContactID);
            if (e.IsSendFile)
            {
                chat.SendFile(null);
            }
        }

        public void ShowVoucherChatRoom(VoucherInfoContract voucherInfo)
        {
            Open(FindChat(voucherInfo.GouopID.UID) ?? ChatForm.WithGroup(voucherInfo));
        }

        private ChatForm Open(ChatForm chat)
        {
            foreach (TextImageContact message in _unread.Where(m => Utlis.CompareStringIgnoreCase(m.ChatID, chat.ChatID) == 0).ToList())
            {
                _unread.Remove(message);
                chat.ShowMessage(message);
            }
            if (chat.IsGroup)
            {
                _container.RemoveNoticeGroupID(chat.ChatID);
            }
            else
            {
                _container.RemoveNoticePerson(chat.ChatID);
            }
            chat.ShowOnTop();
            return chat;
        }

        private static ChatForm FindChat(string chatID)
        {
            return Application.OpenForms.OfType<ChatForm>().FirstOrDefault(chat => Utlis.CompareStringIgnoreCase(chat.ChatID, chatID) == 0);
        }

        /// <summary>
        /// A message from another user (saved already): into its open chat window, else kept and
        /// its person or group flashes; a group seen for the first time is kept in the local store
        /// and shown in the discussion tree.
        /// </summary>
        private void ReceiveMessage(TextImageContact message)
        {
            ChatForm chat = FindChat(message.ChatID);
            if (chat != null)
            {
                chat.ShowMessage(message);
                return;
            }
            _unread.Add(message);
            if (message.GroupID == null || string.IsNullOrEmpty(message.GroupID.UID))
            {
                _container.AddNoticePerson(message.ChatID);
                return;
            }
            ChatMsgOperation store = new ChatMsgOperation();
            if (store.GetUsers(message.GroupID.UID).Count == 0 && store.SaveDocInfo(_engine.GroupManager.QueryVoucherGroupChatID(message.GroupID)))
            {
                _container.RefreshVoucherTree();
            }
            _container.AddNoticeGroup(message.GroupID.UID);
        }

        /// <summary>
        /// A discussion of several people: with the given people at once, or with those picked in
        /// the choose window (named there).
        /// </summary>
        public void CreateDiscussion(CreateMoreChatArgs e)
        {
            List<PersonInfo> people = new[] { _engine.CurrentUserID }.Concat(e == null || e.User == null ? new List<string>() : e.User).Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(_engine.UserManager.GetUserinfo).Where(person => person != null).ToList();
            string name = string.Join("、", people.Select(person => person.UserName));
            if (e != null && !e.IsShowChooseForm)
            {
                Open(ChatForm.WithNewGroup(name, people.Select(person => person.UserId).ToList()));
                return;
            }
            ChooseUser choose = new ChooseUser(_engine) { IsNormalDiscuss = true, HideMsgRecordButton = true, DocText = name, StartPosition = FormStartPosition.CenterScreen };
            choose.PersonList = people;
            choose.ConfirmContacts += (sender, args) => Open(ChatForm.WithNewGroup(args.DocText, args.Contacts.Select(person => person.UserId).ToList()));
            choose.Show(ST.CreateDiscussionGroup);
        }

        /// <summary>The message centre at this chat (null: where it was).</summary>
        public void ShowMessageCenter(string chatID)
        {
            GetSingleInstanceForms<MessageCenterForm>().ShowChat(chatID);
        }

        public void RefreshVoucherTree()
        {
            _container.RefreshVoucherTree();
        }

        public void UpdateChatFormText(string chatID, string text)
        {
            ChatForm chat = FindChat(chatID);
            if (chat != null)
            {
                chat.Text = text;
            }
        }

        /// <summary>A small window over the tray, closed after the delay when one is given; a sign-out leaves it open.</summary>
        public void RemindModel(RemindTypeEnum remindType, FloatWindowInfo info)
        {
            Form remind = new Form
            {
                Owner = this,
                Text = info.caption,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                ClientSize = new Size(info.Width, info.Height)
            };
            remind.Controls.Add(new Label { Text = info.Text, Dock = DockStyle.Fill, Image = Theme.SetBackImage(info.ImageName), ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter });
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            remind.Location = new Point(area.Right - remind.Width, area.Bottom - remind.Height);
            if (info.AutoCloseDelay > 0)
            {
                Timer timer = new Timer { Interval = info.AutoCloseDelay };
                timer.Tick += (sender, e) =>
                {
                    timer.Dispose();
                    remind.Close();
                };
                timer.Start();
            }
            remind.Show();
        }

        /// <summary>Signs out: the chat windows close and the log-in panel shows again, or the program ends.</summary>
        public void LoginOut(bool relogin)
        {
            SignOut();
            if (relogin)
            {
                _login.ClearPassword();
                _login.Visible = true;
            }
            else
            {
                Close();
            }
        }

        private void SignOut()
        {
            if (!_container.Visible)
            {
                return;
            }
            _flash.Stop();
            HotKeys(UTUHotkeyHelper.UnRegisterAllHotKeys);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form != this && form.Owner != this).ToList())
            {
                form.Close();
            }
            _unread.Clear();
            _container.ClearNotices();
            _container.ClearData();
            _container.Visible = false;
            Text = "UTU";
            // Off the window's thread, so that the main panel takes the going offline as a notice.
            Utlis.QueueUserWorkItem(state => _engine.Close());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SignOut();
            base.OnFormClosed(e);
        }

        /// <summary>The global hot keys: take the waiting message, capture the screen in the last chat window.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == UTUHotkeyHelper.WM_HOTKEY && (int)m.WParam == HotKeyGetMessage)
            {
                TextImageContact message = _unread.FirstOrDefault();
                if (message == null)
                {
                    ShowOnTop();
                }
                else if (message.GroupID == null || string.IsNullOrEmpty(message.GroupID.UID))
                {
                    OpenChat(message.ChatID);
                }
                else
                {
                    ShowVoucherChatRoom(_engine.GroupManager.QueryVoucherGroupChatID(message.GroupID));
                }
            }
            else if (m.Msg == UTUHotkeyHelper.WM_HOTKEY && (int)m.WParam == HotKeyCaptureScreen)
            {
                ChatForm chat = Application.OpenForms.OfType<ChatForm>().LastOrDefault();
                if (chat != null)
                {
                    chat.CaptureScreen();
                }
            }
            base.WndProc(ref m);
        }
    }
}
