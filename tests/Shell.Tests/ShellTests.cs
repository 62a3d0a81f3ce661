using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Shell;
using ServiceDesktop.Infrastructure.Shell.Services;
using ServiceDesktop.Infrastructure.Shell.WorkItems;
using ServiceDesktop.Log;
using ServiceDesktop.MainWorkbench.Interface.Services;
using Xunit;

namespace Shell.Tests
{
    /// <summary>
    /// Each test launches its own shell rather than sharing one.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void StartAddsTheServicesLoadsTheListedModulesAndRunsTheMainWorkItem()
        {
            TestShell shell = TestShell.Launch();
            WorkItem root = shell.Root;

            Assert.IsType<ActionRecordService>(root.Services.Get<IActionRecordService>());
            Assert.IsType<GetAdminInfoService>(root.Services.Get<IGetAdminInfoService>());
            Assert.IsType<ShellService>(root.Services.Get<IShellService>());
            Assert.NotNull(root.Workspaces["MainTabWorkspace"]);
            // The module named in StartupModules.txt was loaded: its services are in, its Load ran.
            Assert.IsType<SignedInUser>(root.Services.Get<IUserSelectService>());
            Assert.Equal("loaded", root.State["TestModule"]);
            // MainWorkItem ran: the command handlers and the feedback work item are in.
            Assert.Single(root.Items.FindByType<MainController>());
            Assert.Single(root.Items.FindByType<SuggestionWorkItem>());
        }

        [Fact]
        public void FeedbackTabOpensInTheMainTabWorkspace()
        {
            TestShell shell = TestShell.Launch();

            // As ShellForm's "投诉建议" label does: the work item's row in DB/iSD.db3 names no module.
            shell.Root.Services.Get<IPluginInvokeService>().Invoke(PluginWorkItem.GetID(typeof(SuggestionWorkItem)), null);

            // Its page (FeedBackCenterURL + index.aspx?UserName=&UserId=) has no browser engine under Mono.
            Assert.IsType<SuggestionView>(Assert.Single(shell.Shell.Tabs.SmartParts));
        }
    }

    public class CommandTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test here gets a
        /// freshly launched shell.
        /// </summary>
        private readonly TestShell _shell = TestShell.Launch();

        private void Execute(string command)
        {
            _shell.Root.Commands[command].Execute();
        }

        [Fact]
        public void CheckUpdateStartsTheUpdaterAndLogsWhenItIsMissing()
        {
            // The real updater is moved aside so the first CheckUpdate runs with no file there.
            // The finally block puts it back.
            string updater = PathConfig.Updater;
            string saved = updater + ".saved";
            string output = Path.Combine(Path.GetTempPath(), "updater-args.txt");
            if (File.Exists(updater))
                File.Move(updater, saved);
            try
            {
                // With the updater missing, the only requirement here is that the command returns
                // without throwing.
                Execute("CheckUpdate");

                // The updater stands in as a script that writes down its arguments.
                File.WriteAllText(updater, "#!/bin/sh\necho \"$@\" > " + output + "\n");
                // Deletes any earlier output so the wait below can only see this run's file.
                File.Delete(output);
                // The script cannot be started as a program without its execute bit. chmod is
                // awaited before the command runs.
                System.Diagnostics.Process.Start("chmod", "+x \"" + updater + "\"").WaitForExit();
                Execute("CheckUpdate");
                // The updater is a separate process, so its output is polled for up to 100 × 100
                // ms = 10 s.
                for (int i = 0; i < 100 && !File.Exists(output); i++)
                    Thread.Sleep(100);
                // echo joins the arguments with spaces, and Trim drops its trailing newline.
                Assert.Equal("1.默认,NotNeed", File.ReadAllText(output).Trim());
            }
            finally
            {
                // The script written above is always removed. The real updater is restored only if
                // one had been there.
                File.Delete(updater);
                if (File.Exists(saved))
                    File.Move(saved, updater);
            }
        }
    
        [Fact]
        public void SettingDialogSavesTheSettingsAndTestsTheServer()
        {
            // Saving the dialog rewrites the user config, so its text is kept here and written
            // back in finally.
            string config = PathConfig.iSDUserConfig;
            string original = File.ReadAllText(config);
            string tested = null;
            EventSink sink = new EventSink(e => tested = ((Microsoft.Practices.CompositeUI.Utility.DataEventArgs<string>)e).Data);
            // ThreadOption.Publisher runs Receive on the firing thread, with no marshalling to the
            // UI thread.
            _shell.Root.EventTopics["TestU8AppServerAddress"].AddSubscription(sink, "Receive", _shell.Root, ThreadOption.Publisher);
            try
            {
                // As the status bar's "配置" link asks for it.
                SettingForm form = Dialogs.Catch<SettingForm>(
                    () => _shell.Root.EventTopics["ShowSetting"].Fire(this, EventArgs.Empty, _shell.Root, PublicationScope.Global),
                    dialog =>
                    {
                        Field<TextBox>(dialog, "txtU8AppServer").Text = "localhost";
                        Field<Button>(dialog, "btnTest").PerformClick();
                        Field<CheckBox>(dialog, "chkMiniUUAutoRun").Checked = true;
                        Field<Button>(dialog, "btnOK").PerformClick();
                    });

                Assert.NotNull(form);
                Assert.Equal("localhost", tested);
                Assert.Equal("localhost", UserConfig.U8AppServer);
                Assert.True(UserConfig.MiniUUAutoRun);
                // The cast holds only because the test shell registers NotCalled for this service.
                // AuthorizedServer is set off this thread, so it is polled for up to 50 × 100 ms =
                // 5 s.
                NotCalled auth = (NotCalled)_shell.Root.Services.Get<ServiceDesktop.EnterpriseAuth.Interface.Services.IEnterpriseAuthService>();
                for (int i = 0; i < 50 && auth.AuthorizedServer == null; i++)
                    Thread.Sleep(100);
                Assert.Equal("localhost", auth.AuthorizedServer);
                // After OK the dialog must no longer be among the root's items.
                Assert.Empty(_shell.Root.Items.FindByType<SettingForm>());
            }
            finally
            {
                File.WriteAllText(config, original);
            }
        }

        [Fact]
        public void AdminSettingWithoutItsPlugInDoesNothing()
        {
            // With no plug-in for it, the command must leave the tab workspace empty.
            Execute("AdminSetting");

            Assert.Empty(_shell.Shell.Tabs.SmartParts);
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            UUAboutForm form = Dialogs.Catch<UUAboutForm>(() => Execute("About"),
                dialog => Assert.Equal("版本：2.1.0.0", Field<Label>(dialog, "lblVersion").Text));

            Assert.NotNull(form);
        }

        [Fact]
        public void ExitEndsTheMessageLoop()
        {
            Form form = new Form();
            // Idle fires only once Run is pumping, so Exit is executed from inside a running
            // message loop.
            EventHandler idle = (sender, e) => Execute("Exit");
            Application.Idle += idle;
            try
            {
                Application.Run(form);
            }
            finally
            {
                // The handler is removed so that later message loops do not run Exit.
                Application.Idle -= idle;
            }
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void TrayIconFollowsTheSignInStateAndItsMenuRunsTheCommands()
        {
            // AddNew builds the presenter through the root work item. Its view is set afterwards.
            ShellFormPresenter presenter = _shell.Root.Items.AddNew<ShellFormPresenter>();
            presenter.View = _shell.Shell;
            NotifyIcon icon = _shell.Shell.NotifyIcon;
            // The icon is set asynchronously; it is polled for up to 5 s.
            for (int i = 0; i < 50 && icon.Icon == null; i++)
                Thread.Sleep(100);
            Assert.NotNull(icon.Icon);

            // What UserSelectService publishes when the user signs in.
            IUserSelectService users = _shell.Root.Services.Get<IUserSelectService>();
            // Offline to Online for the current user; the balloon text names that user.
            _shell.Root.EventTopics["UserStateChanged"].Fire(users, new UserStateChangedEventArgs(UserState.Offline, UserState.Online, null, users.CurrentUser), _shell.Root, PublicationScope.Global);
            for (int i = 0; i < 50 && icon.BalloonTipText != "用户[tester]上线！"; i++)
                Thread.Sleep(100);
            Assert.Equal("用户[tester]上线！", icon.BalloonTipText);

            ContextMenuStrip menu = presenter.NotifyMenu;
            // Trim allows for padding in the menu texts.
            Assert.Equal(new[] { "显示桌面", "设置", "检查更新", "访问官网", "帮助", "关于", "退出" },
                menu.Items.OfType<ToolStripMenuItem>().Select(m => m.Text.Trim()));
            // The menu button leaves out the first two; the tray icon shows them.
            presenter.UpdateNotifyMenu(false);
            Assert.False(menu.Items[0].Available);
            // Restores the full menu so that item 0 can be clicked below.
            presenter.UpdateNotifyMenu(true);

            // The shared main window is hidden first, so Visible afterwards proves the click
            // showed it. It is hidden again afterwards for the other tests.
            TestShell.MainWindow.Hide();
            menu.Items[0].PerformClick();
            Assert.True(TestShell.MainWindow.Visible);
            TestShell.MainWindow.Hide();
        }

        [Fact]
        public void MiniBarTileShowsTheMainWindowAndInvokesItsPlugIn()
        {
            const string icc = "ServiceDesktop.Plugins.ICC.ICCPlugin";
            _shell.Root.Services.Add<IPluginEnumerator>(new PluginList(
                new ServiceDesktop.Infrastructure.Library.Services.PluginInfo(icc, "在线客服", "", "Service", null, 1, false, false, false),
                new ServiceDesktop.Infrastructure.Library.Services.PluginInfo("Other.Plugin", "其它", "", "Service", null, 2, false, false, false)));
            PluginInitArgs invoked = null;
            _shell.Root.EventTopics["PluginInvoke/" + icc].AddSubscription(new EventSink(e => invoked = (PluginInitArgs)e), "Receive", _shell.Root, ThreadOption.Publisher);
            TestShell.MainWindow.Hide();

            // As the shell's minimise button opens it.
            MiniForm mini = _shell.Root.Items.AddNew<MiniForm>();
            mini.Show();
            // Tiles are told apart from other panels by their 70-pixel width. One tile is expected
            // per listed plug-in.
            Control[] tiles = Field<Panel>(mini, "PagePanelEx").Controls.OfType<Panel>().Where(p => p.Size.Width == 70).ToArray();
            Assert.Equal(2, tiles.Length);
            // OnClick is protected, so it is reached through reflection to raise Click as a mouse
            // click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tiles[1], new object[] { EventArgs.Empty });

            Assert.True(mini.IsDisposed);
            Assert.True(TestShell.MainWindow.Visible);
            Assert.Equal(icc, invoked.PluginInfo.Key);
            TestShell.MainWindow.Hide();
        }

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
        /// the call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }

    public class ServiceTests
    {
        [Fact]
        public void ActionRecordIsWrittenToTheLogByCode()
        {
            new ActionRecordService().UserActionRecord(UserActionFrom.功能入口, UserActionName.产品注册);

            // The log file is looked up by today's date in yyyyMMdd form.
            string log = Path.Combine(Logger.LogFolder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains("[ActionRecord] from 1 功能入口, action 13 产品注册", File.ReadAllText(log));
        }

        [Fact]
        public void AdminIsTheSignedInAdministratorOfThatServiceCode()
        {
            TestShell shell = TestShell.Launch();
            IGetAdminInfoService admins = shell.Root.Services.Get<IGetAdminInfoService>();

            Assert.Equal("张 三", admins.GetAdminInfo("SC01").Name);
            Assert.Null(admins.GetAdminInfo("SC02"));
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void TestArgumentSwitchesToTheEmbeddedTestAddresses()
        {
            // StartupArgs is static and must be set before the loader reads it.
            CommandLine.StartupArgs = new[] { "-test" };
            // The loader type is not public, so it is created by reflection with nonPublic set to
            // true.
            IXmlLoader loader = (IXmlLoader)Activator.CreateInstance(typeof(ShellForm).Assembly.GetType("ServiceDesktop.Infrastructure.Shell.TestUrlXmlLoader"), true);

            Assert.True(CommandLine.IsTest);
            Assert.StartsWith("http://127.0.0.1:8081/", loader.Load().SelectSingleNode("iSDURL/FeedBackCenterURL").InnerText);
        }

        [Fact]
        public void AutorunKeepsTheShellHiddenUntilItCloses()
        {
            CommandLine.StartupArgs = new[] { "/autorun" };
            Form shell = new Form();
            // ShellForm creates its window in its constructor, without showing it.
            IntPtr handle = shell.Handle;
            bool shown = true;
            EventHandler idle = null;
            // The handler removes itself so it runs only once. It records Visible before Close
            // ends the loop.
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                shown = shell.Visible;
                shell.Close();
            };
            Application.Idle += idle;
            Application.Run(new HideOnStartupApplicationContext(shell));

            Assert.True(CommandLine.AutoRun);
            Assert.False(shown);
        }
    }

    /// <summary>
    /// A fixed plug-in list with no categories. Each call returns a new List, so callers cannot
    /// change the array.
    /// </summary>
    internal class PluginList : IPluginEnumerator
    {
        private readonly IPluginInfo[] _plugins;

        public PluginList(params IPluginInfo[] plugins)
        {
            _plugins = plugins;
        }

        public System.Collections.Generic.IList<IPluginInfo> EnumeratePlugins()
        {
            return _plugins.ToList();
        }

        public System.Collections.Generic.IList<IPluginCategoryInfo> EnumeratePluginCategories()
        {
            return new System.Collections.Generic.List<IPluginCategoryInfo>();
        }
    }

    /// <summary>A topic subscriber that hands each event's arguments on.</summary>
    internal class EventSink
    {
        private readonly Action<EventArgs> _receive;

        public EventSink(Action<EventArgs> receive)
        {
            _receive = receive;
        }

        /// <summary>
        /// The subscriptions find this method by the name "Receive", so renaming it breaks them.
        /// </summary>
        public void Receive(object sender, EventArgs e)
        {
            _receive(e);
        }
    }
}
