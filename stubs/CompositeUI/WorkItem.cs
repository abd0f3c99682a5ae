// Stand-in for the Composite UI Application Block (CAB) WorkItem, its collections and ModuleInit,
// written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    public enum WorkItemStatus { Inactive, Active, Terminated }

    /// <summary>Marks a property or constructor parameter the builder fills from the WorkItem's services
    /// (searched up the parent chain); a WorkItem-typed one receives the owning WorkItem.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>A module listed in the module catalog; the loader builds it in the root WorkItem and
    /// calls <see cref="AddServices"/> then <see cref="Load"/>.</summary>
    public abstract class ModuleInit
    {
        public virtual void AddServices()
        {
        }

        public virtual void Load()
        {
        }
    }

    /// <summary>A unit of work: holds the built objects, services, child WorkItems and workspaces.
    /// Commands, event topics and UI extension sites are shared by the whole tree (kept at the root).</summary>
    public class WorkItem : IBuilderAware, IDisposable
    {
        private WorkItem _parent;
        private string _id = Guid.NewGuid().ToString();
        private WorkItemStatus _status = WorkItemStatus.Inactive;
        private readonly ManagedObjectCollection<object> _items;
        private readonly ManagedObjectCollection<WorkItem> _workItems;
        private readonly ManagedObjectCollection<IWorkspace> _workspaces;
        private readonly ServiceCollection _services;
        private readonly State _state = new State();
        private CommandCollection _commands;
        private EventTopicCollection _eventTopics;
        private UIExtensionSiteCollection _uiExtensionSites;

        /// <summary>Every object this WorkItem holds, by id (Items, WorkItems and Workspaces are views on it).</summary>
        internal readonly Dictionary<string, object> Locator = new Dictionary<string, object>();
        /// <summary>Objects built up here, with the actions that undo their registrations.</summary>
        internal readonly Dictionary<object, List<Action>> Built = new Dictionary<object, List<Action>>(ReferenceComparer.Instance);

        public WorkItem()
        {
            _items = new ManagedObjectCollection<object>(this, null);
            _workItems = new ManagedObjectCollection<WorkItem>(this, null);
            _workspaces = new ManagedObjectCollection<IWorkspace>(this, w => w._workspaces);
            _services = new ServiceCollection(this);
        }

        public string ID { get { return _id; } }
        public WorkItem Parent { get { return _parent; } }
        public WorkItemStatus Status { get { return _status; } }

        public WorkItem RootWorkItem
        {
            get
            {
                WorkItem w = this;
                while (w._parent != null) w = w._parent;
                return w;
            }
        }

        public ManagedObjectCollection<object> Items { get { return _items; } }
        public ManagedObjectCollection<WorkItem> WorkItems { get { return _workItems; } }
        public ManagedObjectCollection<IWorkspace> Workspaces { get { return _workspaces; } }
        public ServiceCollection Services { get { return _services; } }
        public State State { get { return _state; } }

        public CommandCollection Commands
        {
            get { WorkItem root = RootWorkItem; return root._commands ?? (root._commands = new CommandCollection(root)); }
        }

        public EventTopicCollection EventTopics
        {
            get { WorkItem root = RootWorkItem; return root._eventTopics ?? (root._eventTopics = new EventTopicCollection()); }
        }

        public UIExtensionSiteCollection UIExtensionSites
        {
            get { WorkItem root = RootWorkItem; return root._uiExtensionSites ?? (root._uiExtensionSites = new UIExtensionSiteCollection(root)); }
        }

        /// <summary>Called by the builder once the WorkItem is built and injected.</summary>
        public virtual void OnBuiltUp(string id)
        {
            if (id != null) _id = id;
        }

        public virtual void OnTearingDown()
        {
        }

        /// <summary>Starts the WorkItem: activates it and calls <see cref="OnRunStarted"/>.</summary>
        public void Run()
        {
            ThrowIfTerminated();
            Activate();
            OnRunStarted();
        }

        protected virtual void OnRunStarted()
        {
        }

        public void Activate()
        {
            ThrowIfTerminated();
            if (_status == WorkItemStatus.Active) return;
            _status = WorkItemStatus.Active;
        }

        /// <summary>Closes the WorkItem: terminates child WorkItems, tears down and disposes its items and
        /// services, and leaves the parent.</summary>
        public void Close()
        {
            Terminate();
        }

        public void Terminate()
        {
            if (_status == WorkItemStatus.Terminated) return;
            _status = WorkItemStatus.Terminated;
            foreach (WorkItem child in _workItems.Select(p => p.Value).ToList())
                child.Terminate();
            foreach (object obj in Built.Keys.Reverse().ToList())
            {
                Builder.TearDown(this, obj);
                if (!ReferenceEquals(obj, this) && obj is IDisposable) ((IDisposable)obj).Dispose();
            }
            Locator.Clear();
            _services.Clear();
            _state.Clear();
            if (_parent != null)
            {
                string key = _parent.Locator.Where(p => ReferenceEquals(p.Value, this)).Select(p => p.Key).FirstOrDefault();
                if (key != null) _parent.Locator.Remove(key);
                Builder.TearDown(_parent, this);
            }
        }

        public void Dispose()
        {
            Terminate();
        }

        internal void SetParent(WorkItem parent)
        {
            if (_parent != null && !ReferenceEquals(_parent, parent))
                throw new InvalidOperationException("The WorkItem '" + _id + "' already has a parent.");
            _parent = parent;
        }

        private void ThrowIfTerminated()
        {
            if (_status == WorkItemStatus.Terminated)
                throw new ObjectDisposedException("WorkItem '" + _id + "'");
        }
    }

    /// <summary>A typed view on a WorkItem's objects. Adding builds the object up in the WorkItem
    /// (injection, event and command registration); removing tears it down.</summary>
    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>>
    {
        private readonly WorkItem _owner;
        private readonly Func<WorkItem, ManagedObjectCollection<TItem>> _parentCollection;

        internal ManagedObjectCollection(WorkItem owner, Func<WorkItem, ManagedObjectCollection<TItem>> parentCollection)
        {
            _owner = owner;
            _parentCollection = parentCollection;
        }

        public int Count { get { return Enumerable.Count(this); } }

        /// <summary>The item with this id, or null; some collections (Workspaces) also search the parents.</summary>
        public TItem this[string id] { get { return Get(id); } }

        public TItem Get(string id)
        {
            object obj;
            if (id != null && _owner.Locator.TryGetValue(id, out obj) && obj is TItem) return (TItem)obj;
            if (_parentCollection != null && _owner.Parent != null) return _parentCollection(_owner.Parent).Get(id);
            return default(TItem);
        }

        public void Add(TItem item)
        {
            Add(item, null);
        }

        public void Add(TItem item, string id)
        {
            Guard.ArgumentNotNull(item, "item");
            Builder.BuildUp(_owner, item, id, true);
        }

        public T AddNew<T>() where T : TItem
        {
            return (T)AddNew(typeof(T), null);
        }

        public T AddNew<T>(string id) where T : TItem
        {
            return (T)AddNew(typeof(T), id);
        }

        public TItem AddNew(Type type)
        {
            return AddNew(type, null);
        }

        public TItem AddNew(Type type, string id)
        {
            if (!typeof(TItem).IsAssignableFrom(type))
                throw new ArgumentException(type + " is not a " + typeof(TItem), "type");
            return (TItem)Builder.Create(_owner, type, id);
        }

        public bool Contains(string id)
        {
            object obj;
            return _owner.Locator.TryGetValue(id, out obj) && obj is TItem;
        }

        public ICollection<T> FindByType<T>()
        {
            return this.Select(p => p.Value).OfType<T>().ToList();
        }

        public void Remove(TItem item)
        {
            string key = this.Where(p => ReferenceEquals(p.Value, item)).Select(p => p.Key).FirstOrDefault();
            if (key == null) return;
            _owner.Locator.Remove(key);
            Builder.TearDown(_owner, item);
        }

        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            return _owner.Locator.Where(p => p.Value is TItem)
                .Select(p => new KeyValuePair<string, TItem>(p.Key, (TItem)p.Value)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Services by registered type. Get searches this WorkItem, then its parents.</summary>
    public class ServiceCollection : IEnumerable<KeyValuePair<Type, object>>
    {
        private readonly WorkItem _owner;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        internal ServiceCollection(WorkItem owner)
        {
            _owner = owner;
        }

        public void Add<TService>(TService service)
        {
            Add(typeof(TService), service);
        }

        /// <summary>Registers the instance as <paramref name="serviceType"/> and builds it up in the WorkItem.</summary>
        public void Add(Type serviceType, object service)
        {
            Guard.ArgumentNotNull(service, "service");
            if (!serviceType.IsInstanceOfType(service))
                throw new ArgumentException(service.GetType() + " is not a " + serviceType, "service");
            if (_services.ContainsKey(serviceType))
                throw new ArgumentException("A service of type " + serviceType + " is already registered.", "serviceType");
            _services.Add(serviceType, service);
            Builder.BuildUp(_owner, service, null, false);
        }

        public TService AddNew<TService>()
        {
            return AddNew<TService, TService>();
        }

        /// <summary>Builds a new <typeparamref name="TService"/> and registers it as <typeparamref name="TRegisterAs"/>.</summary>
        public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            TService service = (TService)Builder.Construct(_owner, typeof(TService));
            Add(typeof(TRegisterAs), service);
            return service;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        public TService Get<TService>(bool ensureExists)
        {
            return (TService)Get(typeof(TService), ensureExists);
        }

        public object Get(Type serviceType)
        {
            return Get(serviceType, false);
        }

        /// <summary>The service registered as <paramref name="serviceType"/> here or in a parent WorkItem;
        /// null (or an exception when <paramref name="ensureExists"/>) if there is none.</summary>
        public object Get(Type serviceType, bool ensureExists)
        {
            for (WorkItem w = _owner; w != null; w = w.Parent)
            {
                object service;
                if (w.Services._services.TryGetValue(serviceType, out service)) return service;
            }
            if (ensureExists)
                throw new InvalidOperationException("No service of type " + serviceType + " is registered in WorkItem '" + _owner.ID + "' or its parents.");
            return null;
        }

        public bool Contains<TService>()
        {
            return Get(typeof(TService), false) != null;
        }

        public void Remove<TService>()
        {
            Remove(typeof(TService));
        }

        public void Remove(Type serviceType)
        {
            object service;
            if (!_services.TryGetValue(serviceType, out service)) return;
            _services.Remove(serviceType);
            if (!_services.Values.Contains(service) && !_owner.Locator.Values.Contains(service))
                Builder.TearDown(_owner, service);
        }

        internal void Clear()
        {
            _services.Clear();
        }

        public IEnumerator<KeyValuePair<Type, object>> GetEnumerator()
        {
            return _services.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Named values kept by a WorkItem.</summary>
    public class State
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>The value under <paramref name="key"/>, or null.</summary>
        public object this[string key]
        {
            get { object v; return _values.TryGetValue(key, out v) ? v : null; }
            set { _values[key] = value; }
        }

        public int Count { get { return _values.Count; } }
        public ICollection<string> Keys { get { return _values.Keys.ToList(); } }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            _values.Remove(key);
        }

        internal void Clear()
        {
            _values.Clear();
        }
    }

    /// <summary>Compares objects by reference (controls and items may override Equals).</summary>
    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();

        public new bool Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(object obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
