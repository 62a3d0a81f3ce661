// Stand-in for the Composite UI Application Block (namespace Microsoft.Practices.CompositeUI): the
// WorkItem container with its services, items, child work items, workspaces, shared event topics,
// commands and state; module and controller bases; and the application that builds the root
// WorkItem, loads the start-up modules and runs it. Written from the project's callers.
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A container of services, items, child work items and named workspaces. Event topics and
    /// commands are shared by the whole tree and live on the root.
    /// </summary>
    public class WorkItem
    {
        private WorkItem _parent;
        private readonly NamedCollection<EventTopic> _eventTopics = new NamedCollection<EventTopic>();
        private readonly NamedCollection<Command> _commands = new NamedCollection<Command>();
        internal readonly Dictionary<string, object> Store = new Dictionary<string, object>();

        public WorkItem()
        {
            Services = new ServiceCollection(this);
            Items = new ManagedObjectCollection<object>(this);
            WorkItems = new ManagedObjectCollection<WorkItem>(this);
            SmartParts = new ManagedObjectCollection<object>(this);
            Workspaces = new WorkspaceCollection();
            State = new State();
        }

        public string ID { get; private set; }
        public WorkItem Parent { get { return _parent; } }
        public WorkItem RootWorkItem { get { return _parent == null ? this : _parent.RootWorkItem; } }
        public ServiceCollection Services { get; private set; }
        public ManagedObjectCollection<object> Items { get; private set; }
        public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }
        public ManagedObjectCollection<object> SmartParts { get; private set; }
        public WorkspaceCollection Workspaces { get; private set; }
        public NamedCollection<EventTopic> EventTopics { get { return RootWorkItem._eventTopics; } }
        public NamedCollection<Command> Commands { get { return RootWorkItem._commands; } }
        public State State { get; private set; }

        public void Run()
        {
            OnRunStarted();
        }

        /// <summary>Called once the WorkItem is built up into its parent (or as the root).</summary>
        public virtual void OnBuiltUp(string id)
        {
            ID = id;
            InitializeServices();
        }

        protected virtual void InitializeServices()
        {
        }

        protected virtual void OnRunStarted()
        {
        }

        internal void SetParent(WorkItem parent)
        {
            _parent = parent;
        }
    }

    /// <summary>Values kept by a WorkItem under a name; an unknown name reads as null.</summary>
    public class State
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object value;
                lock (_values)
                    return _values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                lock (_values)
                    _values[key] = value;
            }
        }
    }

    /// <summary>
    /// A module's entry class, found in a loaded module assembly: AddServices runs before the
    /// module's eager [Service] classes are created, Load after.
    /// </summary>
    public class ModuleInit
    {
        public virtual void AddServices()
        {
        }

        public virtual void Load()
        {
        }
    }

    /// <summary>Base of controllers added to a WorkItem; the WorkItem is injected.</summary>
    public class Controller
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
    }

    /// <summary>Injects a service (or the WorkItem itself) into a property or constructor parameter; it must exist.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>Registers a class of a loaded module assembly as a service, created at load or on first use.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type registerAs)
        {
            RegisterAs = registerAs;
        }

        public Type RegisterAs { get; private set; }
        public bool AddOnDemand { get; set; }
    }

    public class ServiceMissingException : Exception
    {
        public ServiceMissingException(Type serviceType)
            : base("The service " + serviceType.FullName + " is not available.")
        {
        }
    }

    /// <summary>
    /// Builds the root WorkItem, adds the services, lets the shell be created, loads the start-up
    /// modules that the IModuleEnumerator service lists, runs the root WorkItem, then starts.
    /// </summary>
    public abstract class CabApplication<TWorkItem> where TWorkItem : WorkItem, new()
    {
        public TWorkItem RootWorkItem { get; private set; }

        public void Run()
        {
            RootWorkItem = new TWorkItem();
            Builder.BuildUp(RootWorkItem, RootWorkItem, "Root");
            RootWorkItem.Services.AddNew<ModuleLoaderService, IModuleLoaderService>();
            AddServices();
            if (RootWorkItem.Services.Get<IModuleEnumerator>() == null)
                RootWorkItem.Services.AddNew<StartupModuleEnumerator, IModuleEnumerator>();
            CreateShell();
            IModuleInfo[] modules = RootWorkItem.Services.Get<IModuleEnumerator>().EnumerateModules();
            RootWorkItem.Services.Get<IModuleLoaderService>().Load(RootWorkItem, modules);
            RootWorkItem.Run();
            Start();
        }

        protected virtual void AddServices()
        {
        }

        internal virtual void CreateShell()
        {
        }

        protected abstract void Start();
    }
}
