// Stand-in for the ObjectBuilder library used by CAB (builder, [CreateNew], [InjectionConstructor],
// IBuilderAware), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>The builder creates a new instance for this property or parameter, builds it up and adds it
    /// to the WorkItem's Items.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class CreateNewAttribute : Attribute
    {
    }

    /// <summary>Chooses the constructor the builder calls.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>Told by the builder when it has built up or is tearing down the object.</summary>
    public interface IBuilderAware
    {
        void OnBuiltUp(string id);
        void OnTearingDown();
    }

    /// <summary>Creates objects for a WorkItem and builds them up: constructor selection, [ServiceDependency]
    /// and [CreateNew] injection, event broker and command handler registration, IBuilderAware.</summary>
    internal static class Builder
    {
        private const BindingFlags AllInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Constructs <paramref name="type"/>, builds it up in <paramref name="owner"/> and adds it to its Items.</summary>
        internal static object Create(WorkItem owner, Type type, string id)
        {
            return BuildUp(owner, Construct(owner, type), id, true);
        }

        /// <summary>Calls the [InjectionConstructor] constructor, else the parameterless one, else the only
        /// public one, with its parameters resolved from the WorkItem.</summary>
        internal static object Construct(WorkItem owner, Type type)
        {
            ConstructorInfo[] ctors = type.GetConstructors();
            ConstructorInfo ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? ctors.FirstOrDefault(c => c.GetParameters().Length == 0)
                ?? (ctors.Length == 1 ? ctors[0] : null);
            if (type.IsAbstract || type.IsInterface || ctor == null)
                throw new InvalidOperationException("Cannot build " + type + ": it needs a public parameterless constructor, a single public constructor or one marked [InjectionConstructor].");
            object[] args = ctor.GetParameters()
                .Select(p => Resolve(owner, p.ParameterType, p.IsDefined(typeof(CreateNewAttribute), false), type.Name + " constructor parameter " + p.Name))
                .ToArray();
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidOperationException("The constructor of " + type + " failed: " + ex.InnerException.Message, ex.InnerException);
            }
        }

        /// <summary>Injects, registers and notifies <paramref name="obj"/> once per WorkItem; a WorkItem
        /// object becomes a child of <paramref name="owner"/>.</summary>
        internal static object BuildUp(WorkItem owner, object obj, string id, bool addToLocator)
        {
            WorkItem child = obj as WorkItem;
            if (id == null) id = child != null ? child.ID : Guid.NewGuid().ToString();
            if (addToLocator && !owner.Locator.Values.Contains(obj, ReferenceComparer.Instance))
            {
                if (owner.Locator.ContainsKey(id))
                    throw new ArgumentException("WorkItem '" + owner.ID + "' already holds an object with id '" + id + "'.", "id");
                owner.Locator.Add(id, obj);
            }
            if (owner.Built.ContainsKey(obj)) return obj;
            List<Action> undo = new List<Action>();
            owner.Built.Add(obj, undo);
            if (child != null && !ReferenceEquals(child, owner)) child.SetParent(owner);
            WorkItem context = child ?? owner;
            Type type = obj.GetType();

            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                bool createNew = Attribute.IsDefined(p, typeof(CreateNewAttribute), true);
                if (!createNew && !Attribute.IsDefined(p, typeof(ServiceDependencyAttribute), true)) continue;
                if (p.GetSetMethod() == null || p.GetIndexParameters().Length > 0)
                    throw new InvalidOperationException(type + "." + p.Name + " is marked for injection but has no public setter.");
                p.SetValue(obj, Resolve(owner, p.PropertyType, createNew, type.Name + "." + p.Name), null);
            }

            foreach (EventInfo ev in type.GetEvents(BindingFlags.Public | BindingFlags.Instance))
                foreach (EventPublicationAttribute a in ev.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                {
                    EventTopic topic = context.EventTopics[a.Topic];
                    EventInfo published = ev;
                    topic.AddPublication(obj, published, context, a.Scope);
                    undo.Add(() => topic.RemovePublication(obj, published.Name));
                }

            foreach (MethodInfo m in type.GetMethods(AllInstance))
            {
                MethodInfo method = m;
                foreach (EventSubscriptionAttribute a in m.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    EventTopic topic = context.EventTopics[a.Topic];
                    topic.AddSubscription(obj, method, context, a.ThreadOption);
                    undo.Add(() => topic.RemoveSubscription(obj, method));
                }
                foreach (CommandHandlerAttribute a in m.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), obj, method, false);
                    if (handler == null)
                        throw new InvalidOperationException("Command handler " + type + "." + m.Name + " must have the signature (object sender, EventArgs e).");
                    Command command = context.Commands[a.CommandName];
                    command.ExecuteAction += handler;
                    undo.Add(() => command.ExecuteAction -= handler);
                }
            }

            if (obj is IBuilderAware) ((IBuilderAware)obj).OnBuiltUp(id);
            return obj;
        }

        /// <summary>Undoes the registrations made by <see cref="BuildUp"/> in <paramref name="owner"/>.</summary>
        internal static void TearDown(WorkItem owner, object obj)
        {
            List<Action> undo;
            if (!owner.Built.TryGetValue(obj, out undo)) return;
            owner.Built.Remove(obj);
            foreach (Action action in undo) action();
            if (obj is IBuilderAware) ((IBuilderAware)obj).OnTearingDown();
        }

        /// <summary>[CreateNew] gives a new built-up instance; a WorkItem type gives the nearest WorkItem of
        /// that type up the chain; anything else is a service found up the chain.</summary>
        private static object Resolve(WorkItem owner, Type type, bool createNew, string what)
        {
            if (createNew) return Create(owner, type, null);
            if (typeof(WorkItem).IsAssignableFrom(type))
            {
                for (WorkItem w = owner; w != null; w = w.Parent)
                    if (type.IsInstanceOfType(w)) return w;
                throw new InvalidOperationException(what + ": no WorkItem of type " + type + " in the chain of WorkItem '" + owner.ID + "'.");
            }
            object service = owner.Services.Get(type);
            if (service == null)
                throw new InvalidOperationException(what + ": no service of type " + type + " is registered in WorkItem '" + owner.ID + "' or its parents.");
            return service;
        }
    }
}
