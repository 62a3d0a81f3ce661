using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Constants;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Infrastructure.Shell;
using ServiceDesktop.Infrastructure.Shell.Services;
using ServiceDesktop.MainWorkbench.Interface.Services;

namespace Shell.Tests
{
    /// <summary>
    /// The shell's form as far as the jobs need it: ShellForm's five named workspaces (plain deck
    /// workspaces in place of the WPF tab view, which Mono cannot build) and the tray icon.
    /// </summary>
    public class TestShellForm : Form, IShellForm
    {
        public readonly DeckWorkspace Tabs = new DeckWorkspace { Name = WorkspaceNames.MainTabWorkspace };
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();

        public TestShellForm()
        {
            Controls.Add(Tabs);
            foreach (string name in new[] { WorkspaceNames.UserInfoWorkspace, WorkspaceNames.UserStatusWorkspace, WorkspaceNames.MsgBoxButtonWorkspace, WorkspaceNames.SearchWorkspace })
                Controls.Add(new DeckWorkspace { Name = name });
        }

        public NotifyIcon NotifyIcon { get { return _notifyIcon; } }
    }

    /// <summary>
    /// ShellApplication's start with the real MainWorkItem: the services its AddServices and
    /// AfterShellCreated add, then CAB reads StartupModules.txt, loads those modules and runs the
    /// root work item. Start does not enter the message loop.
    /// </summary>
    internal class TestShell : FormShellApplication<MainWorkItem, TestShellForm>
    {
        /// <summary>The main window that ShellService shows: a ShellForm, whose WPF tab area fails to build on Mono.</summary>
        public static readonly ShellForm MainWindow = new ShellForm();

        public WorkItem Root { get { return RootWorkItem; } }
        public new TestShellForm Shell { get { return base.Shell; } }

        /// <summary>Starts with this test assembly as the only start-up module (TestModule adds the account and auth services).</summary>
        public static TestShell Launch()
        {
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StartupModules.txt");
            File.WriteAllText(list, "# test modules\r\nShell.Tests.dll\r\n");
            try
            {
                TestShell shell = new TestShell();
                shell.Run();
                return shell;
            }
            finally
            {
                File.Delete(list);
            }
        }

        protected override void AddServices()
        {
            base.AddServices();
            RootWorkItem.Services.AddNew<PluginEnumerator, IPluginEnumerator>();
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.AddNew<WorkspaceLocatorService, IWorkspaceLocatorService>();
            RootWorkItem.Services.AddNew<ReservedWebServerService, IReservedWebServerService>();
            RootWorkItem.Services.AddNew<ServerDateService, IServerDateService>();
            RootWorkItem.Services.AddNew<PluginCloseService, IPluginCloseService>();
            RootWorkItem.Services.AddNew<ActionRecordService, IActionRecordService>();
            RootWorkItem.Services.AddNew<GetAdminInfoService, IGetAdminInfoService>();
        }

        protected override void AfterShellCreated()
        {
            RootWorkItem.Services.Add<IShellService>(new ShellService(MainWindow));
            base.AfterShellCreated();
        }

        protected override void Start()
        {
        }
    }

    /// <summary>
    /// A start-up module in place of AccountManagement and EnterpriseAuth: a signed-in user and a
    /// licence service that is never asked.
    /// </summary>
    public class TestModule : ModuleInit
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public override void AddServices()
        {
            WorkItem.Services.Add<IUserSelectService>(new SignedInUser());
            WorkItem.Services.Add<IAccountService>(new NotCalled());
            WorkItem.Services.Add<IEnterpriseAuthService>(new NotCalled());
        }

        public override void Load()
        {
            WorkItem.State["TestModule"] = "loaded";
        }
    }

    public class SignedInUser : IUserSelectService
    {
        public UserData User = new UserData { UserName = "tester", RealName = "张 三", IsAdmin = true, ServiceCodeOfUser = "SC01" };

        public UserState CurrentState { get { return UserState.Online; } }
        public UserData CurrentUser { get { return User; } }
        public event EventHandler<UserStateChangedEventArgs> UserStateChanged { add { } remove { } }
        public UserData SelectUser() { return User; }
        public UserData SelectUser(string userName, string password) { return User; }
        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState) { return User; }
        public void UnSelectUser() { }
    }

    /// <summary>Records the server it is asked to authorize against; nothing else is called.</summary>
    public class NotCalled : IAccountService, IEnterpriseAuthService
    {
        public string AuthorizedServer;
        public ReadDogError ReadDogError { get { throw new NotSupportedException(); } }
        public ProductData ProductData { get { throw new NotSupportedException(); } }
        public ServiceProviderInfo ServiceProviderInfo { get { throw new NotSupportedException(); } }
        public event EventHandler<ProductDataEventArgs> GotProductData { add { } remove { } }
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { AuthorizedServer = u8AppServer; }
        public void ShowReadDogErrorMessageBox5300() { throw new NotSupportedException(); }
        public bool CheckIsAdmin(string userName) { throw new NotSupportedException(); }
    }

    /// <summary>Runs a modal dialog's loop and hands the dialog that opens to a check, which closes it.</summary>
    internal static class Dialogs
    {
        public static T Catch<T>(Action open, Action<T> check) where T : Form
        {
            T found = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        Application.Idle -= idle;
                        found = (T)form;
                        check(found);
                        if (!found.IsDisposed && found.Visible)
                            found.Close();
                        return;
                    }
            };
            Application.Idle += idle;
            try
            {
                open();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return found;
        }
    }
}
