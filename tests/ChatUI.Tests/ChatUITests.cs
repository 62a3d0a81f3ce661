using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ESPlus.FileTransceiver;
using UFIDA.U8.ECE.UTU.Client.UI;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.FileTransferControl;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.UIControls.Choose;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy;
using UTUServer;
using Xunit;

namespace ChatUI.Tests
{
    /// <summary>The chat server stand-in on a free port, shared by the tests of one class.</summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            Server = new ChatServer(ServerData.Load(Utlis.GetFilePath("UTUServerData.xml")));
            Server.Start(0);
        }

        public ChatServer Server { get; private set; }

        public string Address
        {
            get { return "127.0.0.1:" + Server.Port; }
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class ChatUITests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly ServerFixture _server;
        private readonly List<UTUClient> _engines = new List<UTUClient>();

        public ChatUITests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>Every engine signs out, so that none logs on again over the next test's.</summary>
        public void Dispose()
        {
            foreach (UTUClient engine in _engines)
            {
                engine.Close();
            }
        }

        /// <summary>An engine signed in as the program signs in, the context pointing at it.</summary>
        private UTUClient SignIn(string userID, string password = "123")
        {
            UTUClient engine = new UTUClient();
            _engines.Add(engine);
            UTUContext.Current.ClientEngine = engine;
            LoginReturnInfoContract result = engine.Login(userID, password, _server.Address, new LoginToken());
            Assert.Equal(LoginResultEnum.Succeed, result.LoginResult);
            return engine;
        }

        internal static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        private static T Wait<T>(BlockingCollection<T> items)
        {
            T item;
            Assert.True(items.TryTake(out item, 15000), "nothing arrived");
            return item;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private class TestLogin : Login
        {
            public void PressEnter()
            {
                ProcessDialogKey(Keys.Return);
            }
        }

        [Fact]
        public void LoginPanelSignsInAndRaisesLoginComplated()
        {
            UTUClient engine = new UTUClient();
            _engines.Add(engine);
            UTUContext.Current.ClientEngine = engine;
            using (Form form = new Form())
            {
                TestLogin login = new TestLogin { Engine = engine };
                bool completed = false;
                login.LoginComplated += () => completed = true;
                form.Controls.Add(login);
                form.Show();
                Find<TextBox>(login, "cmbServer").Text = _server.Address;
                Find<TextBox>(login, "txtUserID").Text = "zhangsan";
                Find<TextBox>(login, "txtPassword").Text = "123";
                // Hovering over the button again and again leaves its stored image as it was.
                LoginButton button = Find<LoginButton>(login, "btnLogin");
                Func<Image, byte[]> png = image => { var stream = new MemoryStream(); image.Save(stream, ImageFormat.Png); return stream.ToArray(); };
                byte[] hover = png(button.HoverImage);
                MethodInfo enter = typeof(LoginButton).GetMethod("pbFile_MouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
                enter.Invoke(button, new object[] { null, EventArgs.Empty });
                enter.Invoke(button, new object[] { null, EventArgs.Empty });
                Assert.Equal(hover, png(button.HoverImage));
                login.PressEnter();
                Pump(() => completed);
            }
            Assert.Equal("zhangsan@u8", engine.CurrentUserID);
            Assert.Equal(OnlineStateEnum.Online, engine.CurrentUserOnlineState);
            Assert.Equal("张三", UTUContext.Current.User.UserName);
            // The account is remembered for the next start.
            Assert.Equal("zhangsan@u8", UTUConfig.Instance.DefaultUserID);
            Assert.Equal(1001, UTUConfig.Instance.DefaultServerID);
        }

        [Fact]
        public void OrgTreeIsFilledFromTheServerWithOnlineStates()
        {
            UTUClient li = SignIn("lisi");
            UTUClient zhang = SignIn("zhangsan");
            OrgTree tree = new OrgTree();
            tree.InitNodes(zhang, zhang.UserManager.GetAllDeptAndUsers());

            List<PersonNode> people = tree.treeView1.Nodes.SelectMany(dept => dept.Nodes).OfType<PersonNode>().ToList();
            Assert.Equal(new[] { "demo@u8", "zhangsan@u8", "lisi@u8" }, people.Select(p => p.Key));
            Assert.Equal(OnlineStateEnum.Offline, people[0].PersonState);
            Assert.Equal(OnlineStateEnum.Online, people[1].PersonState);
            Assert.Equal(OnlineStateEnum.Online, people[2].PersonState);
            Assert.Equal("销售部 (2/2)", tree.treeView1.Nodes[1].Text);

            // A state another user picks reaches the others.
            var changes = new BlockingCollection<UserOnlineStateEventArgs>();
            zhang.UserManager.FriendOnlineStateChanaged += (sender, e) => changes.Add(e);
            li.ChangeOnlineState(OnlineStateEnum.Busy);
            UserOnlineStateEventArgs change = Wait(changes);
            Assert.Equal("lisi@u8", change.UserID);
            Assert.Equal(OnlineStateEnum.Busy, change.OnlineState);
            li.Close();
            Assert.Equal(OnlineStateEnum.Offline, Wait(changes).OnlineState);
        }

        /// <summary>
        /// The server goes down twice, the second time sooner after the automatic re-log-on than that
        /// took (which gives the client a fresh engine): each time it comes back with the state of before.
        /// </summary>
        [Fact]
        public void AfterTheServerComesBackTheUserHasTheStateOfBeforeTheDrop()
        {
            ChatServer server = new ChatServer(ServerData.Load(Utlis.GetFilePath("UTUServerData.xml")));
            server.Start(0);
            int port = server.Port;
            UTUClient li = new UTUClient();
            _engines.Add(li);
            li.Login("lisi", "123", "127.0.0.1:" + port, new LoginToken());
            li.ChangeOnlineState(OnlineStateEnum.Busy);
            Pump(() => server.OnlineStates.ContainsKey("lisi@u8") && server.OnlineStates["lisi@u8"] == OnlineStateEnum.Busy);
            var dropped = new BlockingCollection<DisconnectedEventArgs>();
            var connected = new BlockingCollection<ConnectedEventArgs>();
            li.Disconnected += (sender, e) => dropped.Add(e);
            li.Connected += (sender, e) => connected.Add(e);

            try
            {
                for (int drop = 0; drop < 2; drop++)
                {
                    server.Stop();
                    Assert.Equal(DisconnectedEventArgs.DisconnectTypeEnum.ServerOffline, Wait(dropped).DisconnectType);
                    Assert.Equal(OnlineStateEnum.Offline, li.CurrentUserOnlineState);
                    // The first re-log-on takes two seconds; the second drop follows it at once.
                    Thread.Sleep(2000 - 2000 * drop);
                    server = new ChatServer(server.Data);
                    server.Start(port);
                    Wait(connected);
                    Assert.Equal(OnlineStateEnum.Busy, li.CurrentUserOnlineState);
                    // The log-on token said online; the server is told the state of before.
                    Pump(() => server.OnlineStates.ContainsKey("lisi@u8") && server.OnlineStates["lisi@u8"] == OnlineStateEnum.Busy);
                }
            }
            finally
            {
                li.Close();
                server.Stop();
            }
        }

        /// <summary>The chat windows' transfer panels of two signed-in users, as the sender's window sends and the receiver's shows the offer.</summary>
        private static Tuple<FileTransferPanel, FileTransferPanel> Transfer(Form form, UTUClient sender, UTUClient receiver, string filePath)
        {
            var offered = new BlockingCollection<TransferingProject>();
            receiver.FileOutter.FileRequestReceived += offered.Add;
            var sending = new FileTransferPanel(sender, receiver.CurrentUserID);
            var receiving = new FileTransferPanel(receiver, sender.CurrentUserID);
            form.Controls.Add(sending);
            form.Controls.Add(receiving);
            form.Show();
            sending.Send(filePath);
            receiving.Add(Wait(offered));
            return Tuple.Create(sending, receiving);
        }

        [Fact]
        public void FileSentToAnotherUserArrivesWholeInTheFolderTheyChose()
        {
            UTUClient zhang = SignIn("zhangsan");
            UTUClient li = SignIn("lisi");
            string folder = Path.Combine(Path.GetTempPath(), "chatui-" + Guid.NewGuid());
            string file = Path.Combine(Path.GetTempPath(), "报价单-" + Guid.NewGuid() + ".bin");
            byte[] content = new byte[200 * 1024 + 123];
            new Random(7).NextBytes(content);
            File.WriteAllBytes(file, content);
            UTUContext.Current.UserConfig.DefaultSavePath = folder;
            using (Form form = new Form())
            {
                var panels = Transfer(form, zhang, li, file);
                var completed = new List<TransferingProject>();
                panels.Item1.Completed += completed.Add;
                panels.Item2.Completed += completed.Add;
                panels.Item2.Controls.OfType<FileTransferItem>().Single().SaveDefault();
                Pump(() => completed.Count == 2);
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(file))));
                Assert.Equal(Path.Combine(folder, Path.GetFileName(file)), completed.Single(project => !project.IsSender).LocalSavePath);
                Assert.Empty(panels.Item1.Controls);
                Assert.Empty(panels.Item2.Controls);
            }
        }

        [Fact]
        public void DeclinedFileIsToldToTheSender()
        {
            UTUClient zhang = SignIn("zhangsan");
            UTUClient li = SignIn("lisi");
            string file = Path.GetTempFileName();
            using (Form form = new Form())
            {
                var panels = Transfer(form, zhang, li, file);
                var told = new List<string>();
                panels.Item1.Stopped += told.Add;
                LinkLabel decline = Find<LinkLabel>(panels.Item2, "btn_Cancel");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(decline, new object[] { new LinkLabelLinkClickedEventArgs(decline.Links[0]) });
                Pump(() => told.Count == 1);
                Assert.Equal("对方拒绝接收文件“" + Path.GetFileName(file) + "”。", told[0]);
                Assert.Empty(panels.Item1.Controls);
            }
        }

        [Fact]
        public void PeopleAreFoundByNameOrCode()
        {
            UTUClient zhang = SignIn("zhangsan");
            Assert.Equal(new[] { "lisi@u8" }, zhang.UserManager.GetSearchPeopleResult("LI").Select(p => p.UserId));
            Assert.Equal(new[] { "zhangsan@u8" }, zhang.UserManager.GetSearchPeopleResult("张").Select(p => p.UserId));
            Assert.Empty(zhang.UserManager.GetSearchPeopleResult("nobody"));
            Assert.Equal("李四", zhang.UserManager.GetUserinfo("LiSi@U8").UserName);
            Assert.Null(zhang.UserManager.GetUserinfo("nobody@u8"));
        }

        [Fact]
        public void MessagesAreSavedAndPagedBack()
        {
            UTUContext.Current.UserPath = Path.Combine(Path.GetTempPath(), "chatui-" + Guid.NewGuid());
            ChatMsgOperation store = new ChatMsgOperation();
            DateTime start = new DateTime(2024, 5, 1, 9, 0, 0);
            for (int i = 0; i < 25; i++)
            {
                store.SaveMessage(new TextImageContact { ChatID = "lisi@u8", FromUserID = "zhangsan@u8", ToUserID = "lisi@u8", Text = "消息" + i, TimeSended = start.AddMinutes(i), MsgType = 101 }, null);
            }
            store.SaveMessage(new TextImageContact { ChatID = "demo@u8", Text = "别的会话", TimeSended = start, MsgType = 101 }, null);

            ChatMsgOperation history = new ChatMsgOperation { ChatID = "lisi@u8" };
            List<TextImageContact> last = history.InitializHistoryRec();
            Assert.Equal(2, history.PageCount);
            Assert.Equal(2, history.CurrentPageCount);
            Assert.Equal(new[] { "消息20", "消息21", "消息22", "消息23", "消息24" }, last.Select(m => m.Text));
            List<TextImageContact> first = history.PrePage(null, null);
            Assert.Equal(20, first.Count);
            Assert.Equal("消息0", first[0].Text);
            Assert.Equal(start, first[0].TimeSended);

            // The history window's search: its condition and parameter as HistoryControl writes them.
            List<TextImageContact> found = history.Find(" Value like @SearchText and TimeSended>@SendTime",
                new Dictionary<string, object> { { "SearchText", "%消息1%" }, { "SendTime", start.AddMinutes(17).ToString("yyyy-MM-dd HH:mm:ss") } });
            Assert.Equal(new[] { "消息18", "消息19" }, found.Select(m => m.Text));

            history.DelSelectedMegs(new List<string> { last[0].MsgID.ToString() });
            Assert.DoesNotContain("消息20", history.LastPage(null, null).Select(m => m.Text));
            history.DelMessage();
            Assert.Empty(history.InitializHistoryRec());
            Assert.Equal(0, history.PageCount);
        }

        [Fact]
        public void MessageFromAnotherUserIsSavedUnderTheChatWithThem()
        {
            UTUClient zhang = SignIn("zhangsan");
            UTUClient li = SignIn("lisi");
            var received = new BlockingCollection<TextImageContact>();
            li.ChatMessageReceived += (sender, e) => received.Add(e.Message);
            zhang.Send(101, new TextImageContact { ChatID = "lisi@u8", FromUserID = zhang.CurrentUserID, ToUserID = "lisi@u8", Text = "你好", TimeSended = DateTime.Now, MsgType = 101 }, "lisi@u8");

            TextImageContact message = Wait(received);
            Assert.Equal("zhangsan@u8", message.ChatID);
            // The context is the last signed-in user's, li's, whose store keeps it.
            Assert.Equal(Utlis.GetFilePath(Path.Combine("Users", "lisi@u8")), UTUContext.Current.UserPath);
            Assert.Equal("你好", new ChatMsgOperation { ChatID = "zhangsan@u8" }.InitializHistoryRec().Last().Text);
        }

        [Fact]
        public void MessageToAnOfflineUserWaitsUntilTheyAskForIt()
        {
            UTUClient zhang = SignIn("zhangsan");
            zhang.SendByServer(101, new TextImageContact { FromUserID = zhang.CurrentUserID, ToUserID = "demo@u8", Text = "留言", TimeSended = DateTime.Now, MsgType = 101 });
            Thread.Sleep(500);
            UTUClient demo = SignIn("demo", "demo");
            var received = new BlockingCollection<TextImageContact>();
            demo.ChatMessageReceived += (sender, e) => received.Add(e.Message);
            demo.GetLeaveMessage();
            Assert.Equal("留言", Wait(received).Text);
        }

        [Fact]
        public void DiscussionGroupIsCreatedAndItsMessageReachesTheMembers()
        {
            UTUClient li = SignIn("lisi");
            var received = new BlockingCollection<TextImageContact>();
            li.ChatMessageReceived += (sender, e) => received.Add(e.Message);
            UTUClient zhang = SignIn("zhangsan");

            CrateGroupReturnContract created = zhang.GroupManager.CreateVoucherGroup(new VoucherInfoContract { Name = "项目讨论" }, new[] { "lisi@u8" });
            Assert.True(created.IsSuccess);
            Assert.Equal(GroupTypeEnum.Normal, created.GroupID.GroupType);
            VoucherInfoContract group = zhang.GroupManager.QueryVoucherGroupChatID(created.GroupID);
            Assert.Equal(new[] { "zhangsan@u8", "lisi@u8" }, group.Users);

            // As TextChatControl sends a group message: to no one directly, so the server passes it on.
            TextImageContact message = new TextImageContact { FromUserID = zhang.CurrentUserID, GroupID = created.GroupID, Text = "大家好", TimeSended = DateTime.Now, MsgType = 105, SendedUserIDs = new List<string> { zhang.CurrentUserID } };
            zhang.SendByServer(105, message);
            Assert.Equal(created.GroupID.UID, Wait(received).ChatID);

            UTUContext.Current.UserPath = Path.Combine(Path.GetTempPath(), "chatui-" + Guid.NewGuid());
            Assert.True(new ChatMsgOperation().SaveDocInfo(group));
            Assert.Equal("项目讨论", new ChatMsgOperation().GetDiscussionInfos().Rows[0]["DisplayName"]);
            Assert.Equal(0, new ChatMsgOperation().GetDocDiscussionInfos().Rows.Count);

            // One person alone is no group.
            Assert.False(zhang.GroupManager.CreateVoucherGroup(new VoucherInfoContract(), new string[0]).IsSuccess);
        }

        [Fact]
        public void VideoRequestIsAnsweredThroughTheMultimediaManager()
        {
            UTUClient li = SignIn("lisi");
            UTUClient zhang = SignIn("zhangsan");
            var atLi = new BlockingCollection<MultimediaManager.UTUMultimediaConnectEventArgs>();
            var atZhang = new BlockingCollection<MultimediaManager.UTUMultimediaConnectEventArgs>();
            li.MultimediaManager.Connected += (sender, e) => atLi.Add(e);
            zhang.MultimediaManager.Connected += (sender, e) => atZhang.Add(e);

            zhang.MultimediaManager.RequestConnect("lisi@u8", UTUMultimediaDeviceType.Camera);
            var request = Wait(atLi);
            Assert.Equal("zhangsan@u8", request.SourceUserID);
            Assert.Equal(ResponseTypeEnum.None, request.ActionType);
            li.MultimediaManager.Refuse(request.SourceUserID, request.DeviceType);
            var answer = Wait(atZhang);
            Assert.Equal(ResponseTypeEnum.Refuse, answer.ActionType);
            Assert.Equal(UTUMultimediaDeviceType.Camera, answer.DeviceType);
        }

        [Fact]
        public void ChoosingADepartmentPicksItsPeopleAndUntickingTakesThemOut()
        {
            PersonInfo me = new PersonInfo { UserId = "zhangsan@u8", UserName = "张三" };
            PersonInfo li = new PersonInfo { UserId = "lisi@u8", UserName = "李四" };
            List<DeptInfo> depts = new List<DeptInfo>
            {
                new DeptInfo { Dept = new DepartmentInfo { Code = "01", Name = "总经理办公室" }, Persons = new List<PersonInfo> { new PersonInfo { UserId = "demo@u8", UserName = "演示用户" } } },
                new DeptInfo { Dept = new DepartmentInfo { Code = "02", Name = "销售部" }, Persons = new List<PersonInfo> { me, li } },
                // The same person in a second group gets a node of their own, tied to the first.
                new DeptInfo { Dept = new DepartmentInfo { Code = "03", Name = "我的联系人" }, Persons = new List<PersonInfo> { li } }
            };
            ChooseControl choose = new ChooseControl(new PublicGroupTreeStrategy(depts), new ResultTreeStrategy(new List<PersonInfo> { me }), false);
            int changes = 0;
            choose.NodesCountChanged += (sender, e) => changes++;
            using (Form form = new Form())
            {
                form.Controls.Add(choose);
                form.Show();
                Assert.Equal(new[] { me }, choose.Result);

                ((UTUCommonNode)choose.leftTree.Nodes[1]).CheckedState = CheckState.Checked;
                Assert.Equal(new[] { me, li }, choose.Result);
                Assert.Equal(CheckState.Checked, choose.leftTree.Nodes[2].Nodes[0].CheckedState);
                Assert.True(changes > 0);

                // The earlier result is locked; unticking the other copy of li takes li out.
                choose.leftTree.Nodes[2].Nodes[0].CheckedState = CheckState.Unchecked;
                Assert.Equal(new[] { me }, choose.Result);
                Assert.Equal(CheckState.Unchecked, choose.leftTree.Nodes[1].Nodes[1].CheckedState);
            }
        }
    }
}
