// Stand-in for CAB commands (Microsoft.Practices.CompositeUI.Commands), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>Binds a method (object sender, EventArgs e) to the command of this name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }

    public enum CommandStatus
    {
        Enabled,
        Disabled,
        Unavailable
    }

    /// <summary>A named command: its invokers fire it through adapters, its handlers run on Execute, and
    /// its Status is pushed to the adapters.</summary>
    public class Command
    {
        private readonly WorkItem _workItem;
        private readonly List<CommandAdapter> _adapters = new List<CommandAdapter>();
        private CommandStatus _status = CommandStatus.Enabled;

        internal Command(string name, WorkItem workItem)
        {
            Name = name;
            _workItem = workItem;
        }

        /// <summary>Raised by <see cref="Execute"/>; the [CommandHandler] methods are attached here.</summary>
        public event EventHandler ExecuteAction;

        /// <summary>Raised when <see cref="Status"/> changes.</summary>
        public event EventHandler Changed;

        public string Name { get; private set; }

        public CommandStatus Status
        {
            get { return _status; }
            set
            {
                if (_status == value) return;
                _status = value;
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }

        public IList<CommandAdapter> Adapters { get { return _adapters.AsReadOnly(); } }

        /// <summary>Runs the handlers when the command is enabled.</summary>
        public virtual void Execute()
        {
            if (_status == CommandStatus.Enabled && ExecuteAction != null) ExecuteAction(this, EventArgs.Empty);
        }

        /// <summary>Makes <paramref name="eventName"/> of <paramref name="invoker"/> execute the command, through
        /// the adapter the <see cref="ICommandAdapterMapService"/> maps to the invoker's type, else an
        /// <see cref="EventCommandAdapter{TInvoker}"/>.</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            ICommandAdapterMapService map = _workItem.Services.Get<ICommandAdapterMapService>();
            CommandAdapter adapter = (map != null ? map.CreateAdapter(invoker.GetType(), eventName) : null) ?? new EventCommandAdapter<object>();
            adapter.AddInvoker(invoker, eventName);
            AddCommandAdapter(adapter);
        }

        public void RemoveInvoker(object invoker, string eventName)
        {
            foreach (CommandAdapter adapter in _adapters.Where(a => a.ContainsInvoker(invoker)).ToList())
            {
                adapter.RemoveInvoker(invoker, eventName);
                if (adapter.InvokerCount == 0) RemoveCommandAdapter(adapter);
            }
        }

        public void AddCommandAdapter(CommandAdapter adapter)
        {
            _adapters.Add(adapter);
            adapter.BindCommand(this);
        }

        public void RemoveCommandAdapter(CommandAdapter adapter)
        {
            if (_adapters.Remove(adapter)) adapter.UnbindCommand(this);
        }

        internal void OnAdapterExecute(object sender, EventArgs e)
        {
            Execute();
        }
    }

    /// <summary>Commands by name; the indexer creates a command on first use.</summary>
    public class CommandCollection : IEnumerable<KeyValuePair<string, Command>>
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<string, Command> _commands = new Dictionary<string, Command>();

        internal CommandCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        public Command this[string name]
        {
            get
            {
                Command command;
                if (!_commands.TryGetValue(name, out command)) _commands.Add(name, command = new Command(name, _workItem));
                return command;
            }
        }

        public int Count { get { return _commands.Count; } }

        public bool Contains(string name)
        {
            return _commands.ContainsKey(name);
        }

        public IEnumerator<KeyValuePair<string, Command>> GetEnumerator()
        {
            return _commands.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Connects UI invokers to commands: <see cref="FireCommand"/> executes the bound commands and
    /// <see cref="OnCommandChanged"/> shows their status on the invokers.</summary>
    public abstract class CommandAdapter
    {
        private readonly List<Command> _commands = new List<Command>();

        /// <summary>Raised by <see cref="FireCommand"/>; bound commands execute on it.</summary>
        public event EventHandler ExecuteCommand;

        public abstract int InvokerCount { get; }
        public abstract void AddInvoker(object invoker, string eventName);
        public abstract void RemoveInvoker(object invoker, string eventName);
        public abstract bool ContainsInvoker(object invoker);

        protected IList<Command> Commands { get { return _commands.AsReadOnly(); } }

        public virtual void BindCommand(Command command)
        {
            _commands.Add(command);
            ExecuteCommand += command.OnAdapterExecute;
            command.Changed += Command_Changed;
            OnCommandChanged(command);
        }

        public virtual void UnbindCommand(Command command)
        {
            if (!_commands.Remove(command)) return;
            ExecuteCommand -= command.OnAdapterExecute;
            command.Changed -= Command_Changed;
        }

        protected virtual void OnCommandChanged(Command command)
        {
        }

        protected virtual void FireCommand()
        {
            if (ExecuteCommand != null) ExecuteCommand(this, EventArgs.Empty);
        }

        private void Command_Changed(object sender, EventArgs e)
        {
            OnCommandChanged((Command)sender);
        }
    }

    /// <summary>Fires the command when a named event of the invoker is raised; shows the status through the
    /// invoker's Enabled and Visible properties where it has them.</summary>
    public class EventCommandAdapter<TInvoker> : CommandAdapter where TInvoker : class
    {
        private readonly List<KeyValuePair<TInvoker, EventInfo>> _hooks = new List<KeyValuePair<TInvoker, EventInfo>>();
        private readonly Dictionary<EventInfo, Delegate> _handlers = new Dictionary<EventInfo, Delegate>();

        public EventCommandAdapter()
        {
        }

        public EventCommandAdapter(TInvoker invoker, string eventName)
        {
            AddInvoker(invoker, eventName);
        }

        public override int InvokerCount { get { return _hooks.Select(h => h.Key).Distinct().Count(); } }

        public IList<TInvoker> Invokers { get { return _hooks.Select(h => h.Key).Distinct().ToList(); } }

        public override void AddInvoker(object invoker, string eventName)
        {
            TInvoker typed = invoker as TInvoker;
            if (typed == null)
                throw new ArgumentException("Invoker " + (invoker == null ? "null" : invoker.GetType().ToString()) + " is not a " + typeof(TInvoker) + ".", "invoker");
            EventInfo ev = invoker.GetType().GetEvent(eventName);
            if (ev == null)
                throw new ArgumentException(invoker.GetType() + " has no public event '" + eventName + "'.", "eventName");
            ev.AddEventHandler(invoker, HandlerFor(ev));
            _hooks.Add(new KeyValuePair<TInvoker, EventInfo>(typed, ev));
            foreach (Command command in Commands) OnCommandChanged(command);
        }

        public override void RemoveInvoker(object invoker, string eventName)
        {
            foreach (KeyValuePair<TInvoker, EventInfo> hook in _hooks.Where(h => ReferenceEquals(h.Key, invoker) && h.Value.Name == eventName).ToList())
            {
                hook.Value.RemoveEventHandler(invoker, HandlerFor(hook.Value));
                _hooks.Remove(hook);
            }
        }

        public override bool ContainsInvoker(object invoker)
        {
            return _hooks.Any(h => ReferenceEquals(h.Key, invoker));
        }

        protected override void OnCommandChanged(Command command)
        {
            foreach (TInvoker invoker in Invokers)
            {
                SetFlag(invoker, "Enabled", command.Status == CommandStatus.Enabled);
                SetFlag(invoker, "Visible", command.Status != CommandStatus.Unavailable);
            }
        }

        /// <summary>The invoker's event fires the command; any (object, EventArgs-derived) event type binds.</summary>
        protected virtual void OnInvokerEvent(object sender, EventArgs e)
        {
            FireCommand();
        }

        private Delegate HandlerFor(EventInfo ev)
        {
            Delegate handler;
            if (_handlers.TryGetValue(ev, out handler)) return handler;
            MethodInfo method = typeof(EventCommandAdapter<TInvoker>).GetMethod("OnInvokerEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            handler = Delegate.CreateDelegate(ev.EventHandlerType, this, method, false);
            if (handler == null)
                throw new ArgumentException("Event " + ev.DeclaringType + "." + ev.Name + " is not an (object sender, EventArgs e) event.");
            _handlers.Add(ev, handler);
            return handler;
        }

        private static void SetFlag(object invoker, string name, bool value)
        {
            PropertyInfo p = invoker.GetType().GetProperty(name, typeof(bool));
            if (p != null && p.CanWrite) p.SetValue(invoker, value, null);
        }
    }

    /// <summary>Maps invoker types to the <see cref="CommandAdapter"/> types that serve them.</summary>
    public interface ICommandAdapterMapService
    {
        void Register(Type invokerType, Type adapterType);
        void UnRegister(Type invokerType);
        /// <summary>A new adapter for <paramref name="invokerType"/> (or its nearest registered base type), or null.</summary>
        CommandAdapter CreateAdapter(Type invokerType, string eventName);
    }

    public class CommandAdapterMapService : ICommandAdapterMapService
    {
        private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>();

        public void Register(Type invokerType, Type adapterType)
        {
            if (!typeof(CommandAdapter).IsAssignableFrom(adapterType) || adapterType.GetConstructor(Type.EmptyTypes) == null)
                throw new ArgumentException(adapterType + " must be a CommandAdapter with a public parameterless constructor.", "adapterType");
            _map[invokerType] = adapterType;
        }

        public void UnRegister(Type invokerType)
        {
            _map.Remove(invokerType);
        }

        public CommandAdapter CreateAdapter(Type invokerType, string eventName)
        {
            for (Type t = invokerType; t != null; t = t.BaseType)
            {
                Type adapterType;
                if (_map.TryGetValue(t, out adapterType)) return (CommandAdapter)Activator.CreateInstance(adapterType);
            }
            Type mapped = invokerType.GetInterfaces().FirstOrDefault(_map.ContainsKey);
            return mapped != null ? (CommandAdapter)Activator.CreateInstance(_map[mapped]) : null;
        }
    }
}
