// Stand-in for the U8 portal host (namespace UFIDA.U8.Portal.Framework.MainFrames and its siblings):
// the scenario, container and part contracts that 043's scenarios implement and use, and the view
// part base class that the portal's views derive from. Written from the callers in 042/043; called
// members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.Framework.Actions;
using UFIDA.U8.Portal.Framework.Internals;

namespace UFIDA.U8.Portal.Framework.MainFrames
{
    public enum ScenarioType
    {
        DynamicScenario,
        GoHomeScenario,
        Workbench,
    }

    public enum ScenarioHolder
    {
        PrivateHolder,
        PublicHolder,
    }

    /// <summary>A request to a scenario: the action's name and its arguments.</summary>
    public class ScenarioParameter
    {
        public ScenarioParameter()
        {
            ParamValues = new Hashtable();
        }

        public string ActionType { get; set; }
        public Hashtable ParamValues { get; private set; }
    }

    public interface IMessageExchanger
    {
        Queue MessageQueue { get; set; }
        SubscribingDirectory SubscribingDirectory { get; set; }
        bool PublishMessage(IMessage message);
    }

    /// <summary>A tab page's content: views laid out by its container.</summary>
    public interface IScenario : IMessageExchanger
    {
        string ID { get; }
        string Name { get; set; }
        string MenuID { get; set; }
        bool AtDesignTime { get; set; }
        bool FirstLayout { get; set; }
        object Tag { get; set; }
        ScenarioType ScenarioType { get; }
        UFIDATagPage TagPage { get; set; }
        IScenarioContainer ScenarioContainer { get; set; }
        object DoAction(ScenarioParameter para);
        Hashtable GetViewParts();
        IEditorPart OpenEditor(string editorId, object input);
        IEditorPart OpenEditor(string editorId, object input, string menuID, bool fromUserClick);
        void RegisterEditor(IEditorPart part);
        void ShowScenario(IMainFrameAdvisor portalAdvisor, string menuID);
    }

    public interface IScenarioContainer : IDisposable
    {
        IScenario Scenario { get; set; }
        Control ContainerControl { get; }
        ContainerControl EditorContainer { get; }
        Control OpenEditor(IEditorPart editorPart, object input);
        void BringToFront();
    }

    public interface IEditorInput
    {
    }

    public interface IInputProvider
    {
        string GetText(object input);
    }

    public interface IEditorPart
    {
        string Id { get; }
        string Text { get; }
        Site Site { get; }
        IInputProvider InputProvider { get; }
        Control CreatePartControl(object input);
    }

    public interface IViewPart
    {
        string Id { get; }
        string Text { get; }
        IActionBarAdvisor ToolBarAdvisor { get; }
    }

    /// <summary>The actions of a menu or tool bar, by id.</summary>
    public interface IActionBarAdvisor
    {
        Dictionary<string, Actions.Action> Actions { get; }
    }

    /// <summary>Where a part runs: the portal's advisor and main frame.</summary>
    public class Site
    {
        public IMainFrameAdvisor Advisor { get; set; }
        public IMainFrame MainFrame { get; set; }
    }

    /// <summary>
    /// A part of a scenario. It takes the messages of the types in its SubscribingList that its
    /// scenario publishes (MessageReceived).
    /// </summary>
    public abstract class AbstractPart
    {
        protected AbstractPart()
        {
            Site = new Site();
            SubscribingList = new ArrayList();
        }

        public string Id { get; set; }
        public string Text { get; set; }
        public Site Site { get; private set; }
        public IScenario Scenario { get; set; }
        public IMessageExchanger MessageExchanger { get; set; }
        public IList SubscribingList { get; private set; }

        public event EventHandler<EventBroker.DataEventArgs<IMessage>> MessageReceived;

        public virtual void ReceiveMessage(IMessage message)
        {
            if (MessageReceived != null)
                MessageReceived(this, new EventBroker.DataEventArgs<IMessage>(message));
        }
    }

    /// <summary>
    /// A view: the portal's views derive from it and build their control in CreatePartControl.
    /// Visible is 1 for a shown view, 0 for a hidden one; InstanceID tells two views of one id apart.
    /// </summary>
    public abstract class ViewPart : AbstractPart, IViewPart
    {
        protected ViewPart()
        {
            Visible = 1;
        }

        public string InstanceID { get; set; }
        public Image Icon { get; set; }
        public int Visible { get; set; }
        public object Tag { get; set; }
        public bool AtDesigntime { get; set; }
        public IActionBarAdvisor ToolBarAdvisor { get; set; }
        public string Config { get; private set; }
        public bool Initialized { get; private set; }

        public virtual void Initialize()
        {
            Initialized = true;
        }

        public abstract Control CreatePartControl();

        public virtual void SetConfig(string config)
        {
            Config = config;
        }
    }
}
