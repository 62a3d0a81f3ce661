// Stand-in for the Composite UI Application Block (namespace Microsoft.Practices.CompositeUI.Commands):
// named commands shared by a WorkItem tree. [CommandHandler] methods of built-up objects handle a
// command; Execute, or any event of an invoker added with AddInvoker, runs them. Written from the
// project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>Makes a method (object sender, EventArgs e) of a built-up object a handler of the named command.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }

    public class Command
    {
        private readonly List<EventHandler> _handlers = new List<EventHandler>();

        public void Execute()
        {
            EventHandler[] handlers;
            lock (_handlers)
                handlers = _handlers.ToArray();
            foreach (EventHandler handler in handlers)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Runs the command whenever the invoker raises the named event (for instance a menu item's "Click").</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            EventInfo eventInfo = invoker.GetType().GetEvent(eventName);
            if (eventInfo == null)
                throw new ArgumentException("No event " + eventName + " on " + invoker.GetType().FullName);
            MethodInfo relay = typeof(Command).GetMethod("OnInvoked", BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(invoker, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, relay));
        }

        private void OnInvoked(object sender, EventArgs e)
        {
            Execute();
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (_handlers)
                _handlers.Add(handler);
        }

        internal void RemoveHandlers(object target)
        {
            lock (_handlers)
                _handlers.RemoveAll(h => h.Target == target);
        }
    }
}
