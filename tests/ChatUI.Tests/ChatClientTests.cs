using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Client;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using Xunit;
using static ChatUI.Tests.ChatUITests;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace ChatUI.Tests
{
    /// <summary>The chat program's windows, started as its Main starts them, against the server stand-in.</summary>
    public class ChatClientTests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly ServerFixture _server;
        private readonly List<UTUClient> _engines = new List<UTUClient>();

        public ChatClientTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>The windows close (the main window signs its engine out), and every engine is offline before the next test signs in.</summary>
        public void Dispose()
        {
            // The list is copied first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => !form.IsDisposed).ToList())
            {
                form.Close();
            }
            // An engine with a main window signs out when that window closes. Only the windowless
            // ones are closed here.
            foreach (UTUClient engine in _engines.Where(engine => engine.MainForm == null))
            {
                engine.Close();
            }
            // The message loop has to run for sign-outs to finish. An engine still online would
            // clash with the next test's sign-in.
            Pump(() => _engines.All(engine => engine.CurrentUserOnlineState == OnlineStateEnum.Offline));
        }

        /// <summary>As Program.Main: one engine in the context, the main window; then the user signs in on its panel.</summary>
        private MainForm Start(string userID)
        {
            UTUClient engine = new UTUClient();
            _engines.Add(engine);
            // As in Main, the context points at the engine before the window that uses it is
            // built.
            UTUContext.Current.ClientEngine = engine;
            MainForm form = new MainForm(engine);
            form.Show();
            Find<TextBox>(form, "cmbServer").Text = _server.Address;
            Find<TextBox>(form, "txtUserID").Text = userID;
            Find<TextBox>(form, "txtPassword").Text = "123";
            // ProcessDialogKey is protected. Invoking it with Return is the same as the user
            // pressing Enter on the login panel.
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Login>(form, "login"), new object[] { Keys.Return });
            // The container appears only once sign-in has finished.
            Pump(() => Find<MainFormContainer>(form, "container").Visible);
            return form;
        }

        /// <summary>Another user signed in with an engine of their own, outside the windows.</summary>
        private UTUClient SignIn(string userID)
        {
            UTUClient engine = new UTUClient();
            _engines.Add(engine);
            // Unlike Start, this leaves UTUContext.Current alone, so the window's context stays
            // with the window's own engine.
            Assert.Equal(LoginResultEnum.Succeed, engine.Login(userID, "123", _server.Address, new LoginToken()).LoginResult);
            return engine;
        }

        private static PersonNode Person(MainForm form, string userID)
        {
            // People sit two levels down: department nodes first, person nodes under them.
            return Find<OrgTree>(form, "orgTree1").treeView1.Nodes.SelectMany(dept => dept.Nodes).OfType<PersonNode>().FirstOrDefault(node => node.Key == userID);
        }

        [Fact]
        public void MainWindowSignsInShowsWhoIsOnlineAndSignsOut()
        {
            MainForm form = Start("zhangsan");
            UTUClient engine = UTUContext.Current.ClientEngine;
            Assert.Same(form, engine.MainForm);
            Assert.False(Find<Login>(form, "login").Visible);
            Assert.Equal("张三", form.Text);
            // The tree fills after sign-in, so the test waits until lisi's node exists.
            Pump(() => Person(form, "lisi@u8") != null);
            Assert.Equal(OnlineStateEnum.Offline, Person(form, "lisi@u8").PersonState);

            // Someone signing in elsewhere shows online in the tree.
            SignIn("lisi");
            Pump(() => Person(form, "lisi@u8").PersonState == OnlineStateEnum.Online);
            // The second department's label counts lisi among those online.
            Assert.Equal("销售部 (2/2)", Find<OrgTree>(form, "orgTree1").treeView1.Nodes[1].Text);

            form.LoginOut(true);
            Assert.True(Find<Login>(form, "login").Visible);
            Assert.False(Find<MainFormContainer>(form, "container").Visible);
            Pump(() => engine.CurrentUserOnlineState == OnlineStateEnum.Offline);
        }

        [Fact]
        public void MessagesFromAnotherUserFlashTheirSenderAndAGroupSeenFirstIsKept()
        {
            UTUClient zhang = SignIn("zhangsan");
            MainForm form = Start("lisi");
            Pump(() => Person(form, "zhangsan@u8") != null);

            // As TextChatControl sends a single chat's message: to the person, and the server's copy.
            string text = "你好 " + Guid.NewGuid();
            TextImageContact message = new TextImageContact { ChatID = "lisi@u8", FromUserID = zhang.CurrentUserID, ToUserID = "lisi@u8", Text = text, TimeSended = DateTime.Now, MsgType = 101, ForOfflineMsgID = Guid.NewGuid().ToString() };
            zhang.Send(101, message, "lisi@u8");
            zhang.SendByServer(101, message, null);
            // The sender's node flashes, so its image goes blank at some moment. The test waits
            // for that moment.
            Pump(() => Person(form, "zhangsan@u8").Override.NodeAppearance.Image == null);
            // The window's user keeps the message under a chat ID equal to the sender's ID.
            Assert.Equal(text, new ChatMsgOperation { ChatID = "zhangsan@u8" }.InitializHistoryRec().Last().Text);

            CrateGroupReturnContract created = zhang.GroupManager.CreateVoucherGroup(new VoucherInfoContract { Name = "项目讨论" }, new[] { "lisi@u8" });
            zhang.SendByServer(105, new TextImageContact { FromUserID = zhang.CurrentUserID, GroupID = created.GroupID, Text = "大家好", TimeSended = DateTime.Now, MsgType = 105, SendedUserIDs = new List<string> { zhang.CurrentUserID } });
            UTUTree discussions = Find<VoucherTree>(form, "discussionTree").treeView1;
            Pump(() => discussions.GetNodeByKey(created.GroupID.UID) != null);
            // The group, seen first through its message, is stored locally with its members,
            // creator first.
            Assert.Equal(new[] { "zhangsan@u8", "lisi@u8" }, new ChatMsgOperation().GetUsers(created.GroupID.UID));
            // Red text marks the discussion that has an unread message.
            Pump(() => discussions.GetNodeByKey(created.GroupID.UID).Override.NodeAppearance.ForeColor == System.Drawing.Color.Red);
        }

        [Fact]
        public void SignedInAtASecondPlaceTheFirstShowsWhyAndStaysSignedOut()
        {
            MainForm form = Start("zhangsan");
            UTUClient first = UTUContext.Current.ClientEngine;
            UTUClient second = SignIn("zhangsan");
            Pump(() => Find<Login>(form, "login").Visible);
            Form notice = Application.OpenForms.Cast<Form>().Single(open => open.Text == ST.OfflineNotification);
            // Only part of the label text is checked: the reason, signed in elsewhere.
            Assert.Contains("其他地方登录", notice.Controls.OfType<Label>().Single().Text);
            Assert.False(Find<MainFormContainer>(form, "container").Visible);

            // The engine would log on again within a second, had it taken the notice as a lost connection.
            Thread.Sleep(2000);
            // The cast is needed because UTUClient has a Connected event that hides the base
            // class's Connected property.
            Assert.False(((ClientEngineBase)first).Connected);
            Assert.Equal(OnlineStateEnum.Offline, first.CurrentUserOnlineState);
            var received = new System.Collections.Concurrent.BlockingCollection<TextImageContact>();
            second.ChatMessageReceived += (sender, e) => received.Add(e.Message);
            // The second session stays the live one: a message to zhangsan reaches it.
            SignIn("lisi").Send(101, new TextImageContact { ChatID = "zhangsan@u8", ToUserID = "zhangsan@u8", Text = "还在吗", TimeSended = DateTime.Now, MsgType = 101 }, "zhangsan@u8");
            TextImageContact message;
            Assert.True(received.TryTake(out message, 15000));
            Assert.Equal("还在吗", message.Text);
        }

        [Fact]
        public void MessageCentreButtonCountsTheUnreadAndOpensTheMessages()
        {
            MainForm form = Start("zhangsan");
            ToolStripItem button = Find<ToolStrip>(form, "toolStrip1").Items["btnMsgManager"];
            // As U8's side puts a message into a user's centre: sent to the user, kept by the server.
            SignIn("lisi").SendByServer((int)UTUMessageTypeEnum.CreateMessage, new CreateMessageContract { Header = "采购订单待审批", Body = "订单 0001 等您审批。", MessageType = 602 }, "zhangsan@u8");
            // The button shows the unread count as its text, and nothing at all when the count is
            // zero.
            Pump(() => button.Text == "1");

            button.PerformClick();
            UTUTaskMessageCenterForm centre = Application.OpenForms.OfType<UTUTaskMessageCenterForm>().Single();
            ListView list = Find<ListView>(centre, "messages");
            // SubItems[2] is the read-state column.
            Assert.Equal(new[] { "采购订单待审批", "未读" }, new[] { list.Items[0].Text, list.Items[0].SubItems[2].Text });
            list.Items[0].Selected = true;
            // Selecting a message shows its body and marks it read straight away.
            Assert.Equal("订单 0001 等您审批。", Find<TextBox>(centre, "body").Text);
            Assert.Equal("已读", list.Items[0].SubItems[2].Text);
            Pump(() => button.Text == "");

            Find<Button>(centre, "delete").PerformClick();
            Assert.Equal(0, list.Items.Count);
            Assert.Empty(UTUContext.Current.ClientEngine.MessageCenter.GetMessageList());
            Assert.Equal(0, UTUContext.Current.ClientEngine.MessageCenter.LoadNewMessageCount());
        }

        [Fact]
        public void MainMenuOpensTheProgramsSettingsAndAboutWindows()
        {
            MainForm form = Start("zhangsan");
            UTUSystemOptionMenu menu = Find<ToolStrip>(form, "toolStrip1").Items.OfType<UTUSystemOptionMenu>().Single();
            menu.PerformClick();
            // The menu's items live in a private context menu, reachable only through its field.
            ToolStripItemCollection items = ((ContextMenuStrip)typeof(UTUSystemOptionMenu).GetField("_systemOptinMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu)).Items;

            items.Cast<ToolStripItem>().Single(item => item.Text == ST.SystemSettings).PerformClick();
            SystemOptionForm settings = Application.OpenForms.OfType<SystemOptionForm>().Single();
            Find<UTUHotKeyInput>(settings, "capture").HotKey = new HotKey(Keys.Control | Keys.Alt, Keys.Q);
            Find<Button>(settings, "ok").PerformClick();
            Assert.True(settings.IsDisposed);
            // A new UserConfigOperation reads the saved settings, which shows that OK stored the
            // hot key.
            Assert.Equal("Control, Alt+Q", new UserConfigOperation().GetUserConfig().HotKey4Capture.ToString());

            items.Cast<ToolStripItem>().Single(item => item.Text == ST.AboutMenu).PerformClick();
            Assert.Equal("U8UTU", Application.OpenForms.OfType<AboutForm>().Single().Text);
        }
    }
}
