using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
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
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.MainWorkbench.Interface.BusinessEntities;
using ServiceDesktop.MainWorkbench.Interface.Services;
using Tests.Common;

namespace MainWorkbench.Tests
{
    /// <summary>
    /// The shell's part as the MainWorkbench module needs it: a main window with the two named
    /// workspaces it fills (plain deck workspaces in place of the WPF tab view, which Mono cannot
    /// build), the services the shell and the account and licence modules add, and
    /// ServiceDesktop.MainWorkbench.dll as the start-up module. Start shows the window.
    /// </summary>
    public class TestShellForm : Form
    {
        /// <summary>
        /// Search is added after Tabs and so is docked first. It takes the top 24 pixels, and Tabs
        /// fills the rest.
        /// </summary>
        public readonly DeckWorkspace Tabs = new DeckWorkspace { Name = "MainTabWorkspace", Dock = DockStyle.Fill };
        public readonly DeckWorkspace Search = new DeckWorkspace { Name = "SearchWorkspace", Dock = DockStyle.Top, Height = 24 };

        public TestShellForm()
        {
            Size = new Size(920, 640);
            Controls.Add(Tabs);
            Controls.Add(Search);
        }
    }

    /// <summary>
    /// The shell is its own module enumerator, loading only the MainWorkbench module.
    /// </summary>
    internal class TestShell : FormShellApplication<WorkItem, TestShellForm>, IModuleEnumerator
    {
        public readonly TestUser User = new TestUser();
        public readonly TestLicence Licence = new TestLicence();
        public readonly PluginList Plugins = new PluginList();

        public WorkItem Root { get { return RootWorkItem; } }
        public new TestShellForm Shell { get { return base.Shell; } }

        public static TestShell Launch(Action<TestShell> arrange = null)
        {
            // The server is up before any module starts asking it.
            TestServer.Start();
            var shell = new TestShell();
            // Runs before Run, so settings such as Online hold when the modules load.
            if (arrange != null) arrange(shell);
            shell.Run();
            return shell;
        }

        protected override void AddServices()
        {
            RootWorkItem.Services.Add<IModuleEnumerator>(this);
            RootWorkItem.Services.Add<IUserSelectService>(User);
            RootWorkItem.Services.Add<IEnterpriseAuthService>(Licence);
            RootWorkItem.Services.Add<IPluginEnumerator>(Plugins);
            RootWorkItem.Services.Add<IGetAdminInfoService>(new NoAdmin());
        }

        public IModuleInfo[] EnumerateModules()
        {
            return new IModuleInfo[] { new ModuleInfo("ServiceDesktop.MainWorkbench.dll") };
        }

        /// <summary>
        /// Shows the window and runs its messages for half a second, past the home tab's first
        /// (200 ms throttled) look at the sign-in state.
        /// </summary>
        protected override void Start()
        {
            Shell.Show();
            var shown = Stopwatch.StartNew();
            // Pumps messages until 500 ms have passed; the result is ignored.
            UI.WaitFor(() => shown.ElapsedMilliseconds > 500);
        }
    }

    public class TestUser : IUserSelectService
    {
        public UserData User = new UserData { UserName = "zhang@example.com", RealName = "张三", Email = "zhang@example.com", Role = "1" };
        public bool Online = true;
        public int SignInAsked;

        public UserState CurrentState { get { return Online ? UserState.Online : UserState.Offline; } }
        public UserData CurrentUser { get { return Online ? User : null; } }
        /// <summary>
        /// Never raised: Online changes only inside SelectUser.
        /// </summary>
        public event EventHandler<UserStateChangedEventArgs> UserStateChanged;

        /// <summary>Asks to sign in while signed out; the user signs in when SignsIn is set.</summary>
        public bool SignsIn;
        public UserData SelectUser()
        {
            // Asks only while signed out. The user comes back signed in only when SignsIn is set;
            // otherwise the result is null.
            if (!Online)
            {
                SignInAsked++;
                Online = SignsIn;
            }
            return CurrentUser;
        }

        public UserData SelectUser(string userName, string password) { throw new NotSupportedException(); }
        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState) { throw new NotSupportedException(); }
        public void UnSelectUser() { throw new NotSupportedException(); }
    }

    /// <summary>A licence that has been read: the product with its service code, and no read error.</summary>
    public class TestLicence : IEnterpriseAuthService
    {
        /// <summary>
        /// This service code is the only one the test server answers for.
        /// </summary>
        public ProductData Product = new ProductData { ServiceCode = "0111125287", USBKey = "470768000000575c", EnterpriseName = "样例客户", ProductVersion = "12.0" };

        public ReadDogError ReadDogError { get { return ReadDogError.Success; } }
        public ProductData ProductData { get { return Product; } }
        public ServiceProviderInfo ServiceProviderInfo { get { return null; } }
        public event EventHandler<ProductDataEventArgs> GotProductData;
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { throw new NotSupportedException(); }
        public void ShowReadDogErrorMessageBox5300() { throw new NotSupportedException(); }

        public void Read()
        {
            // Raised on the calling thread; it needs a subscriber, which the module adds when it
            // loads.
            GotProductData(this, new ProductDataEventArgs(Product));
        }
    }

    public class NoAdmin : IGetAdminInfoService
    {
        public AdminInfo GetAdminInfo(string serviceCode) { return null; }
    }

    /// <summary>Two categories of five plug-ins each.</summary>
    public class PluginList : IPluginEnumerator
    {
        /// <summary>
        /// App1 to App5 go to category A, App6 to App10 to B. None needs a login or the dongle.
        /// </summary>
        public readonly List<IPluginInfo> Plugins = Enumerable.Range(1, 10)
            .Select(i => (IPluginInfo)new PluginInfo("App" + i, "应用" + i, "", i <= 5 ? "A" : "B", null, i, false, false, false)).ToList();

        public IList<IPluginInfo> EnumeratePlugins() { return Plugins; }

        public IList<IPluginCategoryInfo> EnumeratePluginCategories()
        {
            return new IPluginCategoryInfo[] { new PluginCategoryInfo("A", "在线服务", 1), new PluginCategoryInfo("B", "自助服务", 2) };
        }
    }


    internal static class UI
    {
        /// <summary>Runs the message loop until the condition holds (false after 10 seconds).</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                // Lets queued messages and timers run before each check, so work the UI thread
                // posts can complete.
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            } while (watch.Elapsed < TimeSpan.FromSeconds(10));
            return false;
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // Depth first, parent before its children; matches inside a match are returned
                // too.
                if (c is T) yield return (T)c;
                foreach (T t in Find<T>(c)) yield return t;
            }
        }

        public static string Text(Control parent, string name)
        {
            // Exactly one control with that name must exist anywhere below the parent.
            return parent.Controls.Find(name, true).Single().Text;
        }

        /// <summary>A click as the mouse gives it.</summary>
        public static void Click(Control control)
        {
            // OnClick is protected, so it is called by reflection; it raises Click with no mouse
            // and no focus.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
