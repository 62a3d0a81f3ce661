// Stand-in for the U8 portal's sibling assembly UFIDA.U8.Portal.Scenario.Common (namespaces .Entities
// and .Utils): the scenario records that 043 builds its scenarios from. Written from the callers in
// 043; called members only.
using System.Collections;
using System.Linq;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.Framework.MainFrames;

namespace UFIDA.U8.Portal.Scenario.Common.Entities
{
    /// <summary>
    /// A scenario: its views, the layout of its container (docking or flow config), the views'
    /// visibility and whether the navigator shows. It passes the messages published in it to the
    /// views that subscribed to their type (SubscribingList), once Initialize has read them.
    /// </summary>
    public class ScenarioEntity
    {
        public ScenarioEntity()
        {
            Views = new ArrayList();
            Layout = string.Empty;
            ViewState = string.Empty;
            UserId = string.Empty;
            DispalyBizNav = true;
            MessageQueue = new Queue();
            SubscribingDirectory = new SubscribingDirectory();
        }

        public ScenarioEntity(string id, string name) : this()
        {
            ID = id;
            Name = name;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string UserId { get; set; }
        public ScenarioType Type { get; set; }
        public IList Views { get; set; }
        public string Layout { get; set; }
        public string ViewState { get; set; }
        public bool DispalyBizNav { get; set; }
        public bool IndentBizNav { get; set; }
        public Queue MessageQueue { get; set; }
        public SubscribingDirectory SubscribingDirectory { get; set; }

        public void Initialize()
        {
            SubscribingDirectory.Clear();
            foreach (AbstractPart part in Views)
                foreach (string type in part.SubscribingList)
                {
                    if (!SubscribingDirectory.ContainsKey(type))
                        SubscribingDirectory[type] = new ArrayList();
                    SubscribingDirectory[type].Add(part);
                }
        }

        /// <summary>Queues the message and hands it to its type's subscribers; false when none took it.</summary>
        public bool PublishMessage(IMessage message)
        {
            MessageQueue.Enqueue(message);
            IList parts;
            if (!SubscribingDirectory.TryGetValue(message.Type, out parts))
                return false;
            foreach (AbstractPart part in parts.Cast<AbstractPart>().ToList())
                part.ReceiveMessage(message);
            return true;
        }

        public void Dispose()
        {
            MessageQueue.Clear();
            SubscribingDirectory.Clear();
        }
    }

    public class FlowLayoutScenarioEntity : ScenarioEntity
    {
        public FlowLayoutScenarioEntity()
        {
        }

        public FlowLayoutScenarioEntity(string id, string name) : base(id, name)
        {
        }
    }

    /// <summary>Where a view docks when it is shown by message: DockState is a docking State.</summary>
    public class LocationEntity
    {
        public int DockState { get; set; }
        public bool AutoHide { get; set; }
        public bool OneWin { get; set; }
        public bool OneZone { get; set; }
    }
}

namespace UFIDA.U8.Portal.Scenario.Common.Utils
{
    public static class Util
    {
        public static IMainFrameAdvisor PortalAdvisor { get; set; }
    }
}
