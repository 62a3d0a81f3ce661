// Stand-in for the Composite UI Application Block (namespace Microsoft.Practices.CompositeUI.EventBroker):
// named event topics shared by a WorkItem tree. A publication scope picks the subscribers by the
// WorkItem they subscribed in; ThreadOption.UserInterface runs the handler on the thread whose
// synchronization context was current when it subscribed (the UI thread), Background on the pool.
// Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    public enum PublicationScope
    {
        Global,
        WorkItem,
        Descendants
    }

    public enum ThreadOption
    {
        Publisher,
        Background,
        UserInterface
    }

    /// <summary>Publishes a .NET event of the built-up object to a topic.</summary>
    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic)
            : this(topic, PublicationScope.Global)
        {
        }

        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
            Scope = scope;
        }

        public string Topic { get; private set; }
        public PublicationScope Scope { get; private set; }
    }

    /// <summary>Subscribes a method (object sender, TEventArgs e) of the built-up object to a topic.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic)
        {
            Topic = topic;
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
            : this(topic)
        {
            Thread = threadOption;
        }

        public string Topic { get; private set; }
        public ThreadOption Thread { get; set; }
    }

    public class EventTopic
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public void AddSubscription(object subscriber, string handlerMethodName, WorkItem workItem, ThreadOption threadOption)
        {
            MethodInfo handler = subscriber.GetType().GetMethod(handlerMethodName, Builder.Members);
            if (handler == null)
                throw new ArgumentException("No method " + handlerMethodName + " on " + subscriber.GetType().FullName);
            AddSubscription(subscriber, handler, workItem, threadOption);
        }

        internal void AddSubscription(object subscriber, MethodInfo handler, WorkItem workItem, ThreadOption threadOption)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription(subscriber, handler, workItem, threadOption, SynchronizationContext.Current));
        }

        internal void RemoveSubscriptions(object subscriber)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Subscriber == subscriber);
        }

        /// <summary>Calls every subscriber in scope of the publishing WorkItem; a handler's exception reaches the publisher.</summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            Subscription[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.Where(s => s.IsInScope(workItem, scope)).ToArray();
            // A handler exception that reaches this loop ends it, so later subscribers get
            // nothing. CAB instead calls every subscriber, then throws one EventTopicException
            // holding all their exceptions.
            foreach (Subscription subscription in subscriptions)
                subscription.Deliver(sender, e);
        }

        internal void AddPublication(object publisher, EventInfo eventInfo, WorkItem workItem, PublicationScope scope)
        {
            Publication publication = new Publication { Topic = this, WorkItem = workItem, Scope = scope };
            MethodInfo relay = typeof(Publication).GetMethod("Relay");
            eventInfo.AddEventHandler(publisher, Delegate.CreateDelegate(eventInfo.EventHandlerType, publication, relay));
        }

        private class Publication
        {
            public EventTopic Topic;
            public WorkItem WorkItem;
            public PublicationScope Scope;

            public void Relay(object sender, EventArgs e)
            {
                Topic.Fire(sender, e, WorkItem, Scope);
            }
        }

        private class Subscription
        {
            private readonly MethodInfo _handler;
            private readonly WorkItem _workItem;
            private readonly ThreadOption _threadOption;
            private readonly SynchronizationContext _context;

            public Subscription(object subscriber, MethodInfo handler, WorkItem workItem, ThreadOption threadOption, SynchronizationContext context)
            {
                Subscriber = subscriber;
                _handler = handler;
                _workItem = workItem;
                _threadOption = threadOption;
                _context = context;
            }

            public object Subscriber { get; private set; }

            public bool IsInScope(WorkItem publisher, PublicationScope scope)
            {
                if (scope == PublicationScope.WorkItem)
                    return _workItem == publisher;
                if (scope == PublicationScope.Descendants)
                {
                    for (WorkItem workItem = _workItem; workItem != null; workItem = workItem.Parent)
                        if (workItem == publisher)
                            return true;
                    return false;
                }
                return true;
            }

            public void Deliver(object sender, EventArgs e)
            {
                if (_threadOption == ThreadOption.Background)
                    ThreadPool.QueueUserWorkItem(_ => Invoke(sender, e));
                else if (_threadOption == ThreadOption.UserInterface && _context != null && _context != SynchronizationContext.Current)
                    _context.Send(_ => Invoke(sender, e), null);
                else
                    Invoke(sender, e);
            }

            private void Invoke(object sender, EventArgs e)
            {
                Builder.Unwrap(() => _handler.Invoke(Subscriber, new object[] { sender, e }));
            }
        }
    }
}
