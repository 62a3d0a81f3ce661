// Stand-in for the U8 portal host's main frame (namespace UFIDA.U8.Portal.Framework.MainFrames): the
// window with the global navigator docked on the left and the tabbed groups in which 043 opens its
// scenarios, the advisor that hands them to the add-ins, and the signed-in user. A plain host: the
// navigator is an empty tree, and the menus, tool bars and sign-in of the portal are not rebuilt.
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using UserData = SelsaRo.U8.Framework.LoginContext.UserData;

namespace UFIDA.U8.Portal.Framework.MainFrames
{
    public interface IMainFrame
    {
        Form Form { get; }
    }

    /// <summary>The main frame's form: it holds the tab area.</summary>
    public interface IMainFrameForm
    {
        TabbedGroups TabbedGroups { get; }
    }

    public interface ILogin
    {
        UserData LoginUserData { get; }
    }

    /// <summary>What the portal hands to its add-ins: the main frame, its layout and the login.</summary>
    public interface IMainFrameAdvisor
    {
        IMainFrame MainFrame { get; }
        object LayoutManager { get; }
        ILogin Login { get; }
    }

    /// <summary>The main frame's layout: the outer docking manager.</summary>
    public class LayoutManager
    {
        public LayoutManager(DockingManager dockingManager)
        {
            DockingManager = dockingManager;
        }

        public DockingManager DockingManager { get; private set; }
    }

    public class Login : ILogin
    {
        public Login(UserData loginUserData)
        {
            LoginUserData = loginUserData;
        }

        public UserData LoginUserData { get; private set; }
    }

    public class MainFrameForm : Form, IMainFrameForm, IMainFrame
    {
        public const string NavigatorName = "Viewers.GlobalNavigator";

        public MainFrameForm()
        {
            Text = "U8";
            Size = new Size(1000, 700);
            TabbedGroups = new TabbedGroups { Dock = DockStyle.Fill };
            Controls.Add(TabbedGroups);
            DockingManager = new DockingManager(this, VisualStyle.IDE) { InnerControl = TabbedGroups };
            Navigator = new TreeView { Name = NavigatorName };
            var content = new Content(DockingManager, Navigator, "业务导航", null, -1) { UniqueName = NavigatorName };
            DockingManager.Contents.Add(content);
            DockingManager.ShowContent(content);
        }

        public TabbedGroups TabbedGroups { get; private set; }
        public DockingManager DockingManager { get; private set; }
        public TreeView Navigator { get; private set; }
        public Form Form { get { return this; } }
    }

    public class MainFrameAdvisor : IMainFrameAdvisor
    {
        public MainFrameAdvisor(MainFrameForm form, UserData user)
        {
            MainFrame = form;
            LayoutManager = new LayoutManager(form.DockingManager);
            Login = new Login(user);
        }

        public IMainFrame MainFrame { get; private set; }
        public object LayoutManager { get; private set; }
        public ILogin Login { get; private set; }
    }
}

namespace SelsaRo.U8.Framework
{
    /// <summary>The U8 login's context (stand-in for the U8 framework's): the signed-in user.</summary>
    public class LoginContext
    {
        public class UserData
        {
            public string UserId { get; set; }
            public string AppServer { get; set; }
        }
    }
}
