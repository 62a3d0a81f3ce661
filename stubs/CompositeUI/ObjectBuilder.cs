// Stand-in for the Composite UI Application Block (namespaces Microsoft.Practices.CompositeUI.* and
// Microsoft.Practices.ObjectBuilder), which no registry serves. Written from the project's callers:
// this file holds the build-up that WorkItem collections run on every object they add: constructor
// and property injection, [CreateNew], event-broker and command wiring, and the registration of a
// control's named workspaces and [SmartPart] children.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>Marks the constructor that build-up calls when a class has several.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>Marks a property that build-up fills with a new object added to the same WorkItem.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CreateNewAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI
{
    internal static class Builder
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Creates an object through its [InjectionConstructor], else its only public constructor,
        /// else its parameterless one; each parameter is resolved like a [ServiceDependency].
        /// </summary>
        public static object Create(Type type, WorkItem workItem)
        {
            ConstructorInfo[] constructors = type.GetConstructors();
            ConstructorInfo constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? (constructors.Length == 1 ? constructors[0] : type.GetConstructor(Type.EmptyTypes));
            if (constructor == null)
                throw new InvalidOperationException("No constructor to build " + type.FullName + " with.");
            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType, workItem)).ToArray();
            return Unwrap(() => constructor.Invoke(arguments));
        }

        /// <summary>A WorkItem dependency is the WorkItem itself; anything else is a service, which must exist.</summary>
        public static object Resolve(Type type, WorkItem workItem)
        {
            if (type.IsInstanceOfType(workItem))
                return workItem;
            object service = workItem.Services.Get(type);
            if (service == null)
                throw new ServiceMissingException(type);
            return service;
        }

        /// <summary>
        /// Injects, wires and registers an object that has just been added to the WorkItem. A WorkItem
        /// being added becomes a child: it gets its parent first and is then its own context.
        /// </summary>
        public static void BuildUp(object item, WorkItem workItem, string id)
        {
            WorkItem context = workItem;
            WorkItem child = item as WorkItem;
            if (child != null)
            {
                if (child != workItem)
                    child.SetParent(workItem);
                context = child;
            }

            Type type = item.GetType();
            foreach (PropertyInfo property in type.GetProperties(Members))
            {
                if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
                    Unwrap(() => property.SetValue(item, Resolve(property.PropertyType, context), null));
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                    Unwrap(() => property.SetValue(item, context.Items.AddNew(property.PropertyType), null));
            }

            if (child != null)
                child.OnBuiltUp(id);

            foreach (EventInfo eventInfo in type.GetEvents(Members))
                foreach (EventPublicationAttribute publication in eventInfo.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                    context.EventTopics[publication.Topic].AddPublication(item, eventInfo, context, publication.Scope);

            foreach (MethodInfo method in type.GetMethods(Members))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    context.EventTopics[subscription.Topic].AddSubscription(item, method, context, subscription.Thread);
                foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                    context.Commands[handler.CommandName].AddHandler((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, method));
            }

            Control control = item as Control;
            if (control != null)
                AddChildren(control, context);
        }

        /// <summary>Undoes the wiring of an object that leaves its WorkItem.</summary>
        public static void TearDown(object item, WorkItem workItem)
        {
            foreach (EventTopic topic in workItem.EventTopics.All)
                topic.RemoveSubscriptions(item);
            foreach (Command command in workItem.Commands.All)
                command.RemoveHandlers(item);
        }

        /// <summary>Named workspaces are registered by name; [SmartPart] children are added as items.</summary>
        private static void AddChildren(Control parent, WorkItem workItem)
        {
            foreach (Control child in parent.Controls)
            {
                IWorkspace workspace = child as IWorkspace;
                if (workspace != null && !string.IsNullOrEmpty(child.Name))
                    workItem.Workspaces.Add(workspace, child.Name);
                else if (child.GetType().IsDefined(typeof(SmartPartAttribute), true))
                    workItem.Items.Add(child);
                else
                    AddChildren(child, workItem);
            }
        }

        private static void Unwrap(Action action)
        {
            Unwrap(() => { action(); return null; });
        }

        internal static object Unwrap(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
