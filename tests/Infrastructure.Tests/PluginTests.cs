using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using ServiceDesktop;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Infrastructure.Plugins;
using Xunit;

namespace Infrastructure.Tests
{
    /// <summary>
    /// Plug-ins as the shell joins them: 015's services in the root WorkItem, a WinForms workspace
    /// named MainTabWorkspace in place of the WPF tab view, and the test plug-in's DLL loaded by
    /// the path its plug-in row names when it is first invoked.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// The plug-in row's key, which is also the name its WorkItem gets in the root WorkItem's
        /// WorkItems.
        /// </summary>
        internal const string Key = "Infrastructure.TestPlugin.NotesPlugin";

        [Fact]
        public void InvokedPluginIsLoadedFromItsDllAndShowsItsViewInTheMainTab()
        {
            TestShell shell = TestShell.Start(false);

            shell.Invoke(Key);

            Assert.IsAssignableFrom<TabPluginWorkItem>(shell.Root.WorkItems[Key]);
            PluginView view = Assert.IsAssignableFrom<PluginView>(Assert.Single(shell.Tabs.SmartParts));
            // Invoked again, the module is not loaded twice and the open tab is reused.
            shell.Invoke(Key);
            // Same instance, not only one tab: a second invoke must find the open view rather than
            // build a new one.
            Assert.Same(view, Assert.Single(shell.Tabs.SmartParts));
        }

        [Fact]
        public void PluginThatNeedsLoginDoesNotRunWhenNoUserSignsIn()
        {
            TestShell shell = TestShell.Start(true);

            shell.Invoke(Key);

            // The WorkItem is still made when the sign-in is refused; only the view stays out of
            // the tab workspace.
            Assert.NotNull(shell.Root.WorkItems[Key]);
            // Exactly one sign-in request per invoke, counted by NoUserSignsIn, which always
            // returns null.
            Assert.Equal(1, shell.Users.SelectUserCalls);
            Assert.Empty(shell.Tabs.SmartParts);
        }

        [Fact]
        public void PluginThatNeedsTheDongleDoesNotRunWhenNoLicenceWasRead()
        {
            TestShell shell = TestShell.Start(false, true);
            try
            {
                IEnterpriseAuthService auth = shell.Root.Services.Get<IEnterpriseAuthService>();
                ManualResetEventSlim read = new ManualResetEventSlim();
                // Subscribed before Authorize so that a read finishing quickly is not missed.
                auth.GotServiceProviderInfo += (sender, e) => read.Set();
                auth.Authorize(UserConfig.U8AppServer);
                // Waits up to 30 seconds for the read, which has no server to ask, to report back.
                Assert.True(read.Wait(30000));

                shell.Invoke(Key);

                Assert.NotNull(shell.Root.WorkItems[Key]);
                Assert.Empty(shell.Tabs.SmartParts);
            }
            finally
            {
                // UserConfig holds shared user settings, so the server is put back even when an
                // assertion fails.
                UserConfig.U8AppServer = shell.SavedServer;
            }
        }

        [Fact]
        public void CloseAllClosesTabsThatRefuseANormalClose()
        {
            TestShell shell = TestShell.Start(false);
            shell.Invoke(Key);
            PluginView view = (PluginView)shell.Tabs.SmartParts.Single();

            // A normal close is refused: the tab stays.
            view.Close();
            Assert.Single(shell.Tabs.SmartParts);

            // CloseAll must remove and dispose the view even though it refused a normal close.
            shell.Root.Services.Get<IPluginCloseService>().CloseAll();
            Assert.Empty(shell.Tabs.SmartParts);
            Assert.True(view.IsDisposed);
        }
    }

    public class TestShellForm : Form
    {
        /// <summary>
        /// The plug-in services look for a workspace by this name; the deck workspace stands in for
        /// the tab view.
        /// </summary>
        public readonly DeckWorkspace Tabs = new DeckWorkspace { Name = "MainTabWorkspace" };

        public TestShellForm()
        {
            Controls.Add(Tabs);
        }
    }

    internal class TestShell : FormShellApplication<WorkItem, TestShellForm>
    {
        private bool _needLogin;
        private bool _needDog;
        public readonly NoUserSignsIn Users = new NoUserSignsIn();
        public string SavedServer;

        public WorkItem Root { get { return RootWorkItem; } }
        public DeckWorkspace Tabs { get { return Shell.Tabs; } }

        /// <summary>
        /// A plug-in that needs the dongle comes with the EnterpriseAuth module as the shell
        /// starts it, with no U8 application server in the user settings (SavedServer has the
        /// setting to put back).
        /// </summary>
        public static TestShell Start(bool needLogin, bool needDog = false)
        {
            // Set in the initializer because Run calls AddServices, which reads both flags.
            TestShell shell = new TestShell { _needLogin = needLogin, _needDog = needDog };
            if (needDog)
            {
                // Saved before blanking; the test that needs the dongle restores it in its finally
                // block.
                shell.SavedServer = UserConfig.U8AppServer;
                UserConfig.U8AppServer = "";
            }
            shell.Run();
            return shell;
        }

        public void Invoke(string key)
        {
            RootWorkItem.Services.Get<IPluginInvokeService>().Invoke(key, null);
        }

        protected override void AddServices()
        {
            // As ShellApplication.AddServices adds them, with one plug-in row in place of the database.
            IPluginInfo plugin = new PluginInfo(PluginTests.Key, "Notes", @"Plugins\TestPlugin\Infrastructure.TestPlugin.dll", "Tools", null, 1, false, _needLogin, _needDog);
            RootWorkItem.Services.Add<IPluginEnumerator>(new PluginList(plugin));
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.AddNew<PluginCloseService, IPluginCloseService>();
            // What the start-up modules and the shell add; none of them is called on these paths.
            RootWorkItem.Services.Add<IUserSelectService>(Users);
            RootWorkItem.Services.Add<IAccountService>(new NotCalled());
            RootWorkItem.Services.Add<IActionRecordService>(new NotCalled());
            // Without the dongle, the licence service is a stub that throws if used, and the
            // EnterpriseAuth module is not loaded.
            if (!_needDog)
            {
                RootWorkItem.Services.Add<IEnterpriseAuthService>(new NotCalled());
                return;
            }
            // With the dongle, ServiceDesktop.EnterpriseAuth.dll is loaded as a start-up module,
            // and the root WorkItem's IEnterpriseAuthService comes from there.
            RootWorkItem.Services.AddNew<ReservedWebServerService, IReservedWebServerService>();
            RootWorkItem.Services.AddNew<ServerDateService, IServerDateService>();
            RootWorkItem.Services.Add<IModuleEnumerator>(new EnterpriseAuthModule());
        }

        /// <summary>
        /// Left empty so that Run returns once services and modules are in place, with no window
        /// shown and no message loop.
        /// </summary>
        protected override void Start()
        {
        }
    }

    internal class EnterpriseAuthModule : IModuleEnumerator
    {
        public IModuleInfo[] EnumerateModules()
        {
            return new IModuleInfo[] { new ModuleInfo("ServiceDesktop.EnterpriseAuth.dll") };
        }
    }

    internal class PluginList : IPluginEnumerator
    {
        private readonly IPluginInfo _plugin;

        public PluginList(IPluginInfo plugin)
        {
            _plugin = plugin;
        }

        public IList<IPluginInfo> EnumeratePlugins()
        {
            // A new list on every call, so callers can't change the row set.
            return new List<IPluginInfo> { _plugin };
        }

        public IList<IPluginCategoryInfo> EnumeratePluginCategories()
        {
            return new List<IPluginCategoryInfo>();
        }
    }

    /// <summary>The sign-in is cancelled: no user comes back.</summary>
    internal class NoUserSignsIn : IUserSelectService
    {
        /// <summary>
        /// Counts every sign-in request, including those made through the other overloads.
        /// </summary>
        public int SelectUserCalls;

        /// <summary>
        /// Always signed out, and UserStateChanged is never raised.
        /// </summary>
        public UserState CurrentState { get { return UserState.Offline; } }
        public UserData CurrentUser { get { return null; } }
        public event EventHandler<UserStateChangedEventArgs> UserStateChanged { add { } remove { } }

        public UserData SelectUser()
        {
            SelectUserCalls++;
            return null;
        }

        public UserData SelectUser(string userName, string password)
        {
            return SelectUser();
        }

        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState)
        {
            return SelectUser();
        }

        public void UnSelectUser()
        {
        }
    }

    /// <summary>
    /// Every call throws so that any use on these paths fails the test. The events accept handlers
    /// silently because modules may subscribe while they start.
    /// </summary>
    internal class NotCalled : IAccountService, IEnterpriseAuthService, IActionRecordService
    {
        public ReadDogError ReadDogError { get { throw new NotSupportedException(); } }
        public ProductData ProductData { get { throw new NotSupportedException(); } }
        public ServiceProviderInfo ServiceProviderInfo { get { throw new NotSupportedException(); } }
        public event EventHandler<ProductDataEventArgs> GotProductData { add { } remove { } }
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { throw new NotSupportedException(); }
        public void ShowReadDogErrorMessageBox5300() { throw new NotSupportedException(); }
        public bool CheckIsAdmin(string userName) { throw new NotSupportedException(); }
        public void UserActionRecord(string ActionFrom, string ActionName) { throw new NotSupportedException(); }
        public void UserActionRecord(UserActionFrom actionFrom, UserActionName actionName) { throw new NotSupportedException(); }
    }
}
