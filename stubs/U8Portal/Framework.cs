// Stand-in for the U8 portal host (namespaces UFIDA.U8.Portal.Framework.Actions, .Universal, .Utils,
// .Internals and the helpers of .MainFrames): actions, the tool bar builder, the tab page and panes
// that 043 puts its scenarios in, tracing, images and window messages. Written from the callers in
// 043; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using UFIDA.U8.Portal.Framework.MainFrames;

namespace UFIDA.U8.Portal.Framework.Universal
{
    public enum MenubarToolItemStyle
    {
        Normal,
        CheckBox,
    }
}

namespace UFIDA.U8.Portal.Framework.Actions
{
    public interface IAction
    {
        string Id { get; }
        Hashtable Properties { get; }
        void Run();
    }

    /// <summary>What runs an action.</summary>
    public interface IActionDelegate
    {
        void Run(IAction action);
    }

    /// <summary>A menu or tool-bar action, with its sub-actions; Run hands it to its delegate.</summary>
    public class Action : IAction
    {
        private readonly IActionDelegate _delegate;

        public Action(string id, string text) : this(id, text, null)
        {
        }

        public Action(string id, string text, IActionDelegate actionDelegate)
        {
            Id = id;
            Text = text;
            _delegate = actionDelegate;
            IsEnabled = true;
            IsVisible = true;
            Properties = new Hashtable();
            Actions = new List<IAction>();
        }

        public string Id { get; private set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public Universal.MenubarToolItemStyle Style { get; set; }
        public bool IsChecked { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
        public Hashtable Properties { get; private set; }
        public List<IAction> Actions { get; private set; }

        public void Add(IAction action)
        {
            Actions.Add(action);
        }

        public void Remove(int index)
        {
            Actions.RemoveAt(index);
        }

        public void Run()
        {
            if (_delegate != null)
                _delegate.Run(this);
        }
    }
}

namespace UFIDA.U8.Portal.Framework.Utils
{
    /// <summary>Builds a view's tool bar: a button per action of its ToolBarAdvisor.</summary>
    public class ViewToolbarBuilder
    {
        public Control CreateToolBar(IViewPart viewPart)
        {
            var bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            foreach (Actions.Action action in viewPart.ToolBarAdvisor.Actions.Values)
            {
                Actions.Action target = action;
                var button = new ToolStripButton(action.Text, action.Image) { Enabled = action.IsEnabled, Visible = action.IsVisible, Checked = action.IsChecked };
                button.Click += (s, e) => target.Run();
                bar.Items.Add(button);
            }
            return bar;
        }
    }
}

namespace UFIDA.U8.Portal.Framework.Internals
{
    /// <summary>A tab page of the main frame that holds a scenario.</summary>
    public class UFIDATagPage : Crownwood.DotNetMagic.Controls.TabPage
    {
        public UFIDATagPage(string title, Control control, IScenario scenario, bool isDeskPage) : base(title, control)
        {
            Scenario = scenario;
            ISDeskPage = isDeskPage;
            ID = Guid.NewGuid().ToString();
        }

        public string ID { get; private set; }
        public IScenario Scenario { get; set; }
        public string MenuID { get; set; }
        public object Input { get; set; }
        public IEditorPart Part { get; set; }
        public bool FromUserClick { get; set; }
        public bool ISDeskPage { get; set; }
    }

    /// <summary>The pane around a view's control; ViewContent is the docking content or expando that shows it.</summary>
    public class ViewPane : Panel
    {
        public object ViewContent { get; set; }
        public bool HasBeenFloated { get; set; }
    }

    public class EditorPane : Panel
    {
        public EditorPane()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>Puts a view pane into a scenario container, filling it.</summary>
    public class ViewPanel
    {
        public ViewPanel(ViewPane viewPane)
        {
            viewPane.Dock = DockStyle.Fill;
            ViewPane = viewPane;
        }

        public ViewPane ViewPane { get; private set; }
    }
}

namespace UFIDA.U8.Portal.Framework.MainFrames
{
    /// <summary>The portal's trace: lines to System.Diagnostics.Trace.</summary>
    public static class DBG
    {
        public static void DbgTrace(string format, params object[] args)
        {
            string text = format;
            try
            {
                if (args != null && args.Length > 0)
                    text = string.Format(format, args);
            }
            catch (FormatException)
            {
            }
            Trace.WriteLine(text, "Portal");
        }
    }

    /// <summary>Timings: TimeEnd traces the time since the matching TimeStart.</summary>
    public static class PerformanceTimer
    {
        [ThreadStatic]
        private static Stack<Stopwatch> _watches;

        public static void TimeStart()
        {
            if (_watches == null)
                _watches = new Stack<Stopwatch>();
            _watches.Push(Stopwatch.StartNew());
        }

        public static void TimeEnd(string format, params object[] args)
        {
            long ms = _watches != null && _watches.Count > 0 ? _watches.Pop().ElapsedMilliseconds : 0;
            DBG.DbgTrace(format, args);
            Trace.WriteLine(ms + " ms", "Portal");
        }
    }

    /// <summary>The portal's images: files of the Images folder beside the program; null when absent.</summary>
    public static class ImageManager
    {
        public static Image GetImage(string name)
        {
            string file = Path.Combine(Application.StartupPath, "Images", name);
            return File.Exists(file) ? Image.FromFile(file) : null;
        }
    }

    /// <summary>
    /// Window messages to the portal's own controls: SendMessage hands the message to the control's
    /// window procedure at once, PostMessage after the pending ones (the control's BeginInvoke).
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_KEYDOWN = 0x0100;

        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return 0;
            object[] args = { Message.Create(hWnd, (int)msg, (IntPtr)wParam, (IntPtr)lParam) };
            WndProc.Invoke(control, args);
            return (int)((Message)args[0]).Result;
        }

        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            control.BeginInvoke(new MethodInvoker(() => SendMessage(hWnd, msg, wParam, lParam)));
            return true;
        }
    }
}
