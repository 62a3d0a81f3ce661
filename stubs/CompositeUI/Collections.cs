// Stand-in for the Composite UI Application Block (namespace Microsoft.Practices.CompositeUI.Collections):
// the collections a WorkItem exposes. Adding an object builds it up (see ObjectBuilder.cs); removing
// it undoes its event and command wiring. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.Collections
{
    /// <summary>
    /// A typed view of the objects a WorkItem holds by id (Items, WorkItems, SmartParts share one store).
    /// </summary>
    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>> where TItem : class
    {
        private readonly WorkItem _workItem;

        internal ManagedObjectCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        public TItem this[string id]
        {
            get
            {
                object item;
                return _workItem.Store.TryGetValue(id, out item) ? item as TItem : null;
            }
        }

        public void Add(TItem item)
        {
            Add(item, null);
        }

        /// <summary>Adds and builds up the object; an id that is already taken throws.</summary>
        public void Add(TItem item, string id)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            id = id ?? Guid.NewGuid().ToString();
            _workItem.Store.Add(id, item);
            try
            {
                Builder.BuildUp(item, _workItem, id);
            }
            catch
            {
                _workItem.Store.Remove(id);
                throw;
            }
        }

        public TNew AddNew<TNew>() where TNew : TItem
        {
            return (TNew)AddNew(typeof(TNew));
        }

        internal object AddNew(Type type)
        {
            object item = Builder.Create(type, _workItem);
            Add((TItem)item);
            return item;
        }

        public void Remove(TItem item)
        {
            string id = _workItem.Store.Where(p => p.Value == (object)item).Select(p => p.Key).FirstOrDefault();
            if (id == null)
                return;
            _workItem.Store.Remove(id);
            Builder.TearDown(item, _workItem);
        }

        public ICollection<T> FindByType<T>()
        {
            return _workItem.Store.Values.OfType<T>().ToList();
        }

        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            return _workItem.Store.Where(p => p.Value is TItem)
                .Select(p => new KeyValuePair<string, TItem>(p.Key, (TItem)p.Value)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Services by the type they are registered as. Get looks in this WorkItem, then up its parents,
    /// and returns null when none has it; an on-demand service is built on its first Get.
    /// </summary>
    public class ServiceCollection
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> _onDemand = new Dictionary<Type, Type>();

        internal ServiceCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        public void Add<TService>(TService service)
        {
            Add(typeof(TService), service);
        }

        public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            object service = Builder.Create(typeof(TService), _workItem);
            Add(typeof(TRegisterAs), service);
            return (TService)service;
        }

        public void AddOnDemand<TService, TRegisterAs>() where TService : TRegisterAs
        {
            AddOnDemand(typeof(TService), typeof(TRegisterAs));
        }

        internal void AddOnDemand(Type serviceType, Type registerAs)
        {
            lock (_services)
                _onDemand[registerAs] = serviceType;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        internal object Get(Type type)
        {
            for (WorkItem workItem = _workItem; workItem != null; workItem = workItem.Parent)
            {
                object service = workItem.Services.GetLocal(type);
                if (service != null)
                    return service;
            }
            return null;
        }

        private void Add(Type registerAs, object service)
        {
            lock (_services)
            {
                _services[registerAs] = service;
                _onDemand.Remove(registerAs);
                Builder.BuildUp(service, _workItem, null);
            }
        }

        private object GetLocal(Type type)
        {
            lock (_services)
            {
                object service;
                if (_services.TryGetValue(type, out service))
                    return service;
                Type serviceType;
                if (!_onDemand.TryGetValue(type, out serviceType))
                    return null;
                service = Builder.Create(serviceType, _workItem);
                Add(type, service);
                return service;
            }
        }
    }

    /// <summary>The workspaces of a WorkItem by name; an unknown name reads as null.</summary>
    public class WorkspaceCollection : IEnumerable<KeyValuePair<string, IWorkspace>>
    {
        private readonly Dictionary<string, IWorkspace> _workspaces = new Dictionary<string, IWorkspace>();

        public IWorkspace this[string name]
        {
            get
            {
                IWorkspace workspace;
                return _workspaces.TryGetValue(name, out workspace) ? workspace : null;
            }
        }

        internal void Add(IWorkspace workspace, string name)
        {
            _workspaces[name] = workspace;
        }

        public IEnumerator<KeyValuePair<string, IWorkspace>> GetEnumerator()
        {
            return _workspaces.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The event topics or commands of a WorkItem tree by name; each is created on first use.</summary>
    public class NamedCollection<T> where T : new()
    {
        private readonly Dictionary<string, T> _items = new Dictionary<string, T>();

        public T this[string name]
        {
            get
            {
                lock (_items)
                {
                    T item;
                    if (!_items.TryGetValue(name, out item))
                        _items.Add(name, item = new T());
                    return item;
                }
            }
        }

        internal IEnumerable<T> All
        {
            get
            {
                lock (_items)
                    return _items.Values.ToList();
            }
        }
    }
}
