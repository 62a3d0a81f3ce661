// Stand-in for the U8 portal host's common layer (namespaces UFIDA.U8.Portal.Common,
// .Common.Communication, .Common.Collections) and its event broker (UFIDA.U8.Portal.EventBroker):
// colours, the messages that scenarios pass to their parts, and the broker that hands each event
// marked [EventPublication(topic)] to the topic's subscribers. Written from the callers in 043; called
// members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UFIDA.U8.Portal.Common
{
    public class StyleManager
    {
        public static readonly StyleManager Default = new StyleManager();

        public Color BackColor { get; set; } = Color.FromArgb(240, 244, 250);
        public Color DesktopBackColor { get; set; } = Color.White;
    }
}

namespace UFIDA.U8.Portal.Common.Collections
{
    public class CustomizedList : ArrayList
    {
    }
}

namespace UFIDA.U8.Portal.Common.Communication
{
    /// <summary>What a message is about: a context (such as "x:menu[:super:parent]") and entries.</summary>
    public interface ISelection
    {
        string Context { get; }
        object[] ToArray();
    }

    public interface IMessage
    {
        string Type { get; }
        ISelection Selection { get; }
        string ToXml();
    }

    /// <summary>Entries are dictionaries (for views: typeName "ViewPart" and viewID).</summary>
    public class Selection : ISelection
    {
        private readonly List<IDictionary> _items = new List<IDictionary>();

        public string Context { get; set; }
        public void Add(IDictionary item) { _items.Add(item); }
        public object[] ToArray() { return _items.Cast<object>().ToArray(); }
    }

    public class Message : IMessage
    {
        public string Type { get; set; }
        public Selection Selection { get; set; }
        ISelection IMessage.Selection { get { return Selection; } }

        public string ToXml()
        {
            var xml = new XElement("Message", new XAttribute("Type", Type ?? string.Empty));
            if (Selection != null)
            {
                var selection = new XElement("Selection", new XAttribute("Context", Selection.Context ?? string.Empty));
                foreach (IDictionary item in Selection.ToArray())
                    selection.Add(new XElement("Item", item.Keys.Cast<object>().Select(k => new XAttribute(k.ToString(), item[k]))));
                xml.Add(selection);
            }
            return xml.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>Who takes which messages: message type to the parts that subscribed to it.</summary>
    public class SubscribingDirectory : Dictionary<string, IList>
    {
    }
}

namespace UFIDA.U8.Portal.EventBroker
{
    [AttributeUsage(AttributeTargets.Event)]
    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic)
        {
            Topic = topic;
        }

        public string Topic { get; private set; }
    }

    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }

    /// <summary>
    /// The broker: a registered object's [EventPublication] events are handed to the handlers
    /// subscribed to their topic, whether the object is registered globally or for a scenario.
    /// </summary>
    public static class EventInspector
    {
        private static readonly Dictionary<string, List<EventHandler>> _subscribers = new Dictionary<string, List<EventHandler>>();
        private static readonly Dictionary<object, List<KeyValuePair<EventInfo, Delegate>>> _wired = new Dictionary<object, List<KeyValuePair<EventInfo, Delegate>>>();

        public static void Subscribe(string topic, EventHandler handler)
        {
            List<EventHandler> list;
            if (!_subscribers.TryGetValue(topic, out list))
                _subscribers[topic] = list = new List<EventHandler>();
            list.Add(handler);
        }

        public static void Unsubscribe(string topic, EventHandler handler)
        {
            List<EventHandler> list;
            if (_subscribers.TryGetValue(topic, out list))
                list.Remove(handler);
        }

        public static void RegisterGlobal(object publisher)
        {
            Wire(publisher);
        }

        public static void RegisterScenario(object scenario, object publisher)
        {
            Wire(publisher);
        }

        public static void UnregisterScenario(object scenario, object publisher)
        {
            List<KeyValuePair<EventInfo, Delegate>> wired;
            if (!_wired.TryGetValue(publisher, out wired))
                return;
            foreach (var pair in wired)
                pair.Key.RemoveEventHandler(publisher, pair.Value);
            _wired.Remove(publisher);
        }

        private static void Wire(object publisher)
        {
            if (_wired.ContainsKey(publisher))
                return;
            var wired = new List<KeyValuePair<EventInfo, Delegate>>();
            foreach (EventInfo e in publisher.GetType().GetEvents())
            {
                var publication = (EventPublicationAttribute)Attribute.GetCustomAttribute(e, typeof(EventPublicationAttribute));
                if (publication == null)
                    continue;
                var forwarder = new Forwarder(publication.Topic);
                Delegate handler = Delegate.CreateDelegate(e.EventHandlerType, forwarder, typeof(Forwarder).GetMethod("Fire"));
                e.AddEventHandler(publisher, handler);
                wired.Add(new KeyValuePair<EventInfo, Delegate>(e, handler));
            }
            _wired[publisher] = wired;
        }

        private class Forwarder
        {
            private readonly string _topic;

            public Forwarder(string topic)
            {
                _topic = topic;
            }

            public void Fire(object sender, EventArgs e)
            {
                List<EventHandler> list;
                if (_subscribers.TryGetValue(_topic, out list))
                    foreach (EventHandler handler in list.ToList())
                        handler(sender, e);
            }
        }
    }
}

// Namespaces of the portal that 043 imports and takes nothing from.
namespace UFIDA.U8.Portal.CommandDataSources { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Messages { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Framework.Abstract.Enum { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Framework.Core { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Common.Core { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Common.Util { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Common.CommunicationService { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Scenario.Common.Base { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Scenario.Common.Repository { internal class NamespaceMarker { } }
namespace UFIDA.U8.Portal.Scenario.Common.ScenarioConfig { internal class NamespaceMarker { } }
