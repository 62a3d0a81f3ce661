using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using ServiceDesktop;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure;

namespace AccountManagement.Tests
{
    /// <summary>
    /// The shell's part as the tests need it: a form with the two workspaces the module fills, the
    /// module loaded at start-up from its DLL, and the other start-up modules' licence service.
    /// </summary>
    public class ShellForm : Form
    {
        /// <summary>
        /// The module finds these workspaces by name. SignInTests expects its status view in the
        /// first one and its info view in the second.
        /// </summary>
        public readonly DeckWorkspace UserStatus = new DeckWorkspace { Name = "UserStatusWorkspace" };
        public readonly DeckWorkspace UserInfo = new DeckWorkspace { Name = "UserInfoWorkspace" };

        public ShellForm()
        {
            Controls.Add(UserStatus);
            Controls.Add(UserInfo);
        }
    }

    internal class AccountShell : FormShellApplication<WorkItem, ShellForm>, IModuleEnumerator
    {
        public readonly List<UserStateChangedEventArgs> Changes = new List<UserStateChangedEventArgs>();
        public readonly Licence Licence = new Licence();

        public WorkItem Root { get { return RootWorkItem; } }
        public ShellForm Form { get { return Shell; } }

        /// <summary>
        /// The server starts before Run so that UrlConfig.XmlLoader already points at it when the
        /// module loads. Start is overridden empty, so Run returns after loading the modules
        /// instead of entering the form's message loop.
        /// </summary>
        public static AccountShell Launch()
        {
            AccountServer.Start();
            var shell = new AccountShell();
            shell.Run();
            // The root work item exists only after Run. Adding the subscriber to its items wires
            // its subscription, so any change published before this line is not in Changes.
            shell.Root.Items.Add(new Subscriber { Shell = shell });
            return shell;
        }

        public IModuleInfo[] EnumerateModules()
        {
            return new IModuleInfo[] { new ModuleInfo("ServiceDesktop.AccountManagement.Module.dll") };
        }

        protected override void AddServices()
        {
            // With this shell registered as the module enumerator, only the DLL named in
            // EnumerateModules is loaded.
            RootWorkItem.Services.Add<IModuleEnumerator>(this);
            RootWorkItem.Services.Add<IEnterpriseAuthService>(Licence);
        }

        protected override void Start()
        {
        }

        /// <summary>
        /// Waits, running the UI thread's messages (the status bar gets its changes there), until
        /// the condition holds or five seconds pass.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            // 100 rounds of 50 ms gives at most five seconds. On timeout it returns quietly, and
            // the caller's assertion reports the failure.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>The last change, once the topic has delivered the given number of them.</summary>
        public UserStateChangedEventArgs WaitForChange(int count)
        {
            WaitFor(() => Changes.Count >= count);
            // The subscriber adds changes on the publishing thread, hence the lock. Last throws if
            // no change arrived in time.
            lock (Changes)
                return Changes.Last();
        }

        public class Subscriber
        {
            public AccountShell Shell;

            /// <summary>
            /// Publisher means the handler runs on whichever thread publishes, which may not be the
            /// UI thread.
            /// </summary>
            [EventSubscription("UserStateChanged", ThreadOption.Publisher)]
            public void OnUserStateChanged(object sender, UserStateChangedEventArgs e)
            {
                lock (Shell.Changes)
                    Shell.Changes.Add(e);
            }
        }
    }

    /// <summary>The licence that the EnterpriseAuth module reads; none unless a test sets it.</summary>
    internal class Licence : IEnterpriseAuthService
    {
        /// <summary>
        /// No read error, no provider info, and the events are never raised. Only ProductData
        /// varies.
        /// </summary>
        public ReadDogError ReadDogError { get { return default(ReadDogError); } }
        public ProductData ProductData { get; set; }
        public ServiceProviderInfo ServiceProviderInfo { get { return null; } }
        public event EventHandler<ProductDataEventArgs> GotProductData { add { } remove { } }
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { }
        public void ShowReadDogErrorMessageBox5300() { }
    }

    /// <summary>
    /// Answers the account service's calls on 127.0.0.1 (FeedBackURL points here): Answer gets the
    /// operation and the posted XML and returns the reply.
    /// </summary>
    internal class AccountServer : IXmlLoader
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(UserInfo));
        private static HttpListener _listener;
        private static string _url;
        public static Func<string, XElement, XElement> Answer;

        public static void Start()
        {
            // Static and run once per test process. Every shell shares this listener and the
            // static Answer, so each test sets Answer itself.
            if (_listener != null) return;
            // Next's upper bound is exclusive, so ports run from 20000 to 39999. Start throws if
            // the port is taken.
            int port = new Random().Next(20000, 40000);
            _url = "http://127.0.0.1:" + port + "/account/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(_url);
            _listener.Start();
            UrlConfig.XmlLoader = new AccountServer();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public XmlDocument Load()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<iSDURL><FeedBackURL>" + _url + "</FeedBackURL></iSDURL>");
            return doc;
        }

        public static UserInfo Read(XElement request)
        {
            return (UserInfo)Serializer.Deserialize(request.CreateReader());
        }

        /// <summary>The account service's reply: the status, with the user when given.</summary>
        public static XElement Reply(int status, UserInfo user = null)
        {
            var result = new XElement("Result", new XElement("Status", status));
            if (user != null)
            {
                // Serializing into a document and adding its root nests the user element inside
                // Result.
                var doc = new XDocument();
                using (XmlWriter writer = doc.CreateWriter())
                    Serializer.Serialize(writer, user);
                result.Add(doc.Root);
            }
            return result;
        }

        private static void Serve()
        {
            while (true)
            {
                // Requests are served one at a time. Answer is read for each request, so replacing
                // it takes effect on the next call.
                HttpListenerContext context = _listener.GetContext();
                XElement request;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request = XElement.Parse(reader.ReadToEnd());
                // The operation is the last segment of the request URL's path.
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.Url.Segments.Last(), request).ToString());
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }

    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action, pressing OK on each message box it shows; returns their texts.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on the UI thread only while messages are pumped, which
            // happens inside the modal loop of each message box the action shows.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                MessageBoxForm form = Application.OpenForms.OfType<MessageBoxForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Single throws unless the box has exactly one control with each of these names.
                texts.Add(form.Controls.Find("lblMsg", true).Single().Text);
                Click(form.Controls.Find("btn_OK", true).Single());
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        public static void Click(Control control)
        {
            // Control.OnClick is protected, and PerformClick exists only on buttons, so the click
            // is raised through reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
