using System;
using System.Collections.Generic;
using System.Diagnostics;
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
using Tests.Common;

namespace Plugins.Tests
{
    /// <summary>The main window's workspaces that the plug-ins use, as plain deck workspaces.</summary>
    public class PluginShellForm : Form
    {
        /// <summary>
        /// CAB registers a workspace of the shell form under its control Name, so this name is the
        /// key a view is shown by.
        /// </summary>
        public readonly DeckWorkspace Tabs = new DeckWorkspace { Name = "MainTabWorkspace", Dock = DockStyle.Fill };
        /// <summary>
        /// A strip 22 pixels high across the top of the window, for the one button the message box
        /// plug-in adds.
        /// </summary>
        public readonly DeckWorkspace MsgBoxButton = new DeckWorkspace { Name = "MsgBoxButtonWorkspace", Dock = DockStyle.Top, Height = 22 };

        public PluginShellForm()
        {
            Size = new System.Drawing.Size(900, 640);
            // Fill is added before Top: WinForms docks the last added control first, so the tabs
            // take only the space the strip leaves.
            Controls.Add(Tabs);
            Controls.Add(MsgBoxButton);
        }
    }

    /// <summary>
    /// The shell's plug-in services over the plug-in database (DB/iSD.db3), with test services for
    /// the signed-in user, the licence read and the action records.
    /// </summary>
    internal class PluginShell : FormShellApplication<WorkItem, PluginShellForm>
    {
        /// <summary>
        /// One object answers all five service interfaces. A change made in Launch's arrange
        /// therefore reaches every plug-in, whichever interface it asks for.
        /// </summary>
        public readonly TestServices Services = new TestServices();

        public WorkItem Root { get { return RootWorkItem; } }
        public new PluginShellForm Shell { get { return base.Shell; } }

        /// <summary>
        /// arrange runs before Run, so the test's user, product and error are in place before any
        /// plug-in is loaded or invoked.
        /// </summary>
        public static PluginShell Launch(Action<TestServices> arrange = null)
        {
            TestServer.Start();
            PluginShell shell = new PluginShell();
            if (arrange != null) arrange(shell.Services);
            shell.Run();
            return shell;
        }

        /// <summary>
        /// The key is the plug-in's type full name, as in its database row. The invoke service is
        /// looked up at each call, after Run has added it.
        /// </summary>
        public void Invoke(string key, object data = null)
        {
            RootWorkItem.Services.Get<IPluginInvokeService>().Invoke(key, data);
        }

        /// <summary>
        /// The two plug-in services are built by the container. The test doubles are added as the
        /// one existing instance.
        /// </summary>
        protected override void AddServices()
        {
            RootWorkItem.Services.AddNew<PluginEnumerator, IPluginEnumerator>();
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.Add<IUserSelectService>(Services);
            RootWorkItem.Services.Add<IAccountService>(Services);
            RootWorkItem.Services.Add<IEnterpriseAuthService>(Services);
            RootWorkItem.Services.Add<IActionRecordService>(Services);
            RootWorkItem.Services.Add<IValidateContactInformationService>(Services);
        }

        /// <summary>
        /// The base Start runs the form's message loop and would block Run. Here the form is only
        /// shown, so Run returns and the tests pump messages themselves (UI.WaitFor,
        /// Application.DoEvents, modal boxes).
        /// </summary>
        protected override void Start()
        {
            Shell.Show();
        }
    }

    /// <summary>
    /// A signed-in user with a checked e-mail, and a licence: read (a product with its service
    /// code, no error) unless the test says otherwise.
    /// </summary>
    internal class TestServices : IUserSelectService, IAccountService, IEnterpriseAuthService, IActionRecordService, IValidateContactInformationService
    {
        public readonly List<string> Actions = new List<string>();
        /// <summary>
        /// IsAdmin keeps its default false, so CheckIsAdmin says no unless a test sets it.
        /// </summary>
        public UserData User = new UserData { UserName = "zhang@example.com", RealName = "张三", Email = "zhang@example.com", MobilePhone = "13800000000", IsEmailValidate = true };
        public ProductData Product = new ProductData { ServiceCode = "0111125287", USBKey = "470768000000575c", EnterpriseName = "样例客户", ProductVersion = "11.100" };
        /// <summary>
        /// Success with a Product set means the licence was read. Tests set Product to null or
        /// another error to refuse.
        /// </summary>
        public ReadDogError Error = ReadDogError.Success;

        /// <summary>
        /// Both overloads record "from/name", the form the tests compare, such as "001/0001".
        /// </summary>
        public void UserActionRecord(UserActionFrom actionFrom, UserActionName actionName) { Actions.Add(actionFrom + "/" + actionName); }
        public void UserActionRecord(string ActionFrom, string ActionName) { Actions.Add(ActionFrom + "/" + ActionName); }
        public UserState CurrentState { get { return UserState.Online; } }
        public UserData CurrentUser { get { return User; } }
        /// <summary>
        /// Subscribers are dropped and never called, because the user's state never changes here.
        /// </summary>
        public event EventHandler<UserStateChangedEventArgs> UserStateChanged { add { } remove { } }
        public UserData SelectUser() { return User; }
        /// <summary>
        /// Only the default, already signed-in user is served; the other sign-in paths throw.
        /// </summary>
        public UserData SelectUser(string userName, string password) { throw new NotSupportedException(); }
        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState) { throw new NotSupportedException(); }
        public void UnSelectUser() { throw new NotSupportedException(); }
        public bool CheckIsAdmin(string userName) { return User.IsAdmin; }
        public void Validate(IUserSelectService userSelectService) { }
        public ReadDogError ReadDogError { get { return Error; } }
        public ProductData ProductData { get { return Product; } }
        public ServiceProviderInfo ServiceProviderInfo { get { return null; } }
        public event EventHandler<ProductDataEventArgs> GotProductData { add { } remove { } }
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { throw new NotSupportedException(); }
        public void ShowReadDogErrorMessageBox5300() { throw new NotSupportedException(); }
    }


    internal static class UI
    {
        /// <summary>Runs the message loop until the condition holds (false after 10 seconds).</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            } while (watch.Elapsed < TimeSpan.FromSeconds(10));
            return false;
        }

        public static void Click(Control control)
        {
            // Control.OnClick is protected. Calling it raises Click on any control, whether or not
            // it has a PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs open and returns the caption and texts of the modal box it shows, which is then closed.</summary>
        public static string CatchBox(Action open)
        {
            string text = null;
            // A WinForms timer ticks on the UI thread. A modal box pumps messages, so the tick
            // runs while open() is still blocked inside ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                // Ticks keep coming until a visible modal form is open.
                if (box == null) return;
                timer.Stop();
                // The caption comes first, then the non-empty texts in depth-first order, e.g.
                // "caption|message|OK". Only the first box is caught; if no box opened, the result
                // stays null.
                text = box.Text + "|" + string.Join("|", All(box).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
                box.Close();
            };
            timer.Start();
            open();
            // The timer is disposed only after open() returns, that is, after any box has been
            // closed.
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// Lists every nested control depth-first, each parent before its children. The recursion
        /// is lazy.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>A member of a plug-in's object (the plug-ins are loaded from their folders, not referenced).</summary>
        public static object Call(object target, string name, params object[] args)
        {
            // GetMethod finds public members only, and throws when the name is overloaded.
            return target.GetType().GetMethod(name).Invoke(target, args);
        }
    }
}
