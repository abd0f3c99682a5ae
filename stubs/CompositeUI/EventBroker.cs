// Stand-in for the CAB event broker (Microsoft.Practices.CompositeUI.EventBroker), written from the
// project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>Thread a subscriber is called on.</summary>
    public enum ThreadOption
    {
        /// <summary>Synchronously, on the thread that fires the topic.</summary>
        Publisher,
        /// <summary>On the UI thread the subscriber was registered on.</summary>
        UserInterface,
        /// <summary>On a thread pool thread.</summary>
        Background
    }

    /// <summary>Which subscribers a publication reaches, relative to the publisher's WorkItem.</summary>
    public enum PublicationScope
    {
        Global,
        WorkItem,
        Descendants
    }

    /// <summary>Publishes an event under a topic name; the event must be (object sender, EventArgs-derived e).</summary>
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

    /// <summary>Subscribes a method (object sender, EventArgs-derived e) to a topic name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic)
            : this(topic, ThreadOption.Publisher)
        {
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            Topic = topic;
            ThreadOption = threadOption;
        }

        public string Topic { get; private set; }
        public ThreadOption ThreadOption { get; set; }
    }

    /// <summary>Thrown after a firing when one or more subscribers failed; every subscriber was still called.</summary>
    public class EventTopicException : Exception
    {
        public EventTopicException(EventTopic topic, IList<Exception> exceptions)
            : base("Event topic '" + topic.Name + "': " + string.Join(" | ", exceptions.Select(e => e.Message).ToArray()), exceptions[0])
        {
            Topic = topic;
            Exceptions = new List<Exception>(exceptions).AsReadOnly();
        }

        public EventTopic Topic { get; private set; }
        public IList<Exception> Exceptions { get; private set; }
    }

    /// <summary>A named topic: hooks the publishers' events and delivers each firing to the subscribers in scope.</summary>
    public class EventTopic
    {
        private readonly object _lock = new object();
        private readonly List<Publication> _publications = new List<Publication>();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public EventTopic(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int PublicationCount { get { lock (_lock) return _publications.Count; } }
        public int SubscriptionCount { get { lock (_lock) return _subscriptions.Count; } }

        /// <summary>Delivers <paramref name="e"/> to every subscriber within <paramref name="scope"/> of
        /// <paramref name="workItem"/> (a null WorkItem reaches all). Failures are collected and thrown as one
        /// <see cref="EventTopicException"/> after all subscribers were called.</summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            List<Subscription> targets;
            lock (_lock) targets = _subscriptions.Where(s => InScope(s.WorkItem, workItem, scope)).ToList();
            List<Exception> errors = new List<Exception>();
            foreach (Subscription s in targets)
            {
                if (e != null && !s.ArgType.IsInstanceOfType(e))
                {
                    errors.Add(new ArgumentException("Subscriber " + s.Method.DeclaringType + "." + s.Method.Name + " expects " + s.ArgType
                        + " but the publisher of '" + Name + "' sent " + e.GetType() + "."));
                    continue;
                }
                try
                {
                    s.Deliver(sender, e);
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }
            if (errors.Count > 0) throw new EventTopicException(this, errors);
        }

        /// <summary>Hooks <paramref name="ev"/> of <paramref name="publisher"/> so raising it fires this topic.</summary>
        internal void AddPublication(object publisher, EventInfo ev, WorkItem workItem, PublicationScope scope)
        {
            Publication p = new Publication(this, workItem, scope);
            p.Handler = Delegate.CreateDelegate(ev.EventHandlerType, p, typeof(Publication).GetMethod("OnEvent"), false);
            if (p.Handler == null)
                throw new InvalidOperationException("Published event " + ev.DeclaringType + "." + ev.Name + " of topic '" + Name
                    + "' must be an EventHandler or EventHandler<T> (object sender, EventArgs-derived e).");
            p.Publisher = publisher;
            p.Event = ev;
            ev.AddEventHandler(publisher, p.Handler);
            lock (_lock) _publications.Add(p);
        }

        internal void RemovePublication(object publisher, string eventName)
        {
            List<Publication> gone;
            lock (_lock)
            {
                gone = _publications.Where(p => ReferenceEquals(p.Publisher, publisher) && p.Event.Name == eventName).ToList();
                _publications.RemoveAll(gone.Contains);
            }
            foreach (Publication p in gone) p.Event.RemoveEventHandler(publisher, p.Handler);
        }

        /// <summary>Adds <paramref name="method"/> of <paramref name="subscriber"/>; a UserInterface subscriber
        /// keeps the current thread's synchronization context.</summary>
        internal void AddSubscription(object subscriber, MethodInfo method, WorkItem workItem, ThreadOption threadOption)
        {
            ParameterInfo[] ps = method.GetParameters();
            if (ps.Length != 2 || ps[0].ParameterType != typeof(object) || !typeof(EventArgs).IsAssignableFrom(ps[1].ParameterType))
                throw new InvalidOperationException("Subscriber " + method.DeclaringType + "." + method.Name + " of topic '" + Name
                    + "' must have the signature (object sender, EventArgs-derived e).");
            Subscription s = new Subscription
            {
                Subscriber = subscriber, Method = method, ArgType = ps[1].ParameterType, WorkItem = workItem, Option = threadOption,
                ThreadId = Thread.CurrentThread.ManagedThreadId,
            };
            if (threadOption == ThreadOption.UserInterface)
                s.Context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            lock (_lock) _subscriptions.Add(s);
        }

        internal void RemoveSubscription(object subscriber, MethodInfo method)
        {
            lock (_lock) _subscriptions.RemoveAll(s => ReferenceEquals(s.Subscriber, subscriber) && s.Method == method);
        }

        private static bool InScope(WorkItem subscriberItem, WorkItem publisherItem, PublicationScope scope)
        {
            if (scope == PublicationScope.Global || publisherItem == null) return true;
            if (scope == PublicationScope.WorkItem) return ReferenceEquals(subscriberItem, publisherItem);
            for (WorkItem w = subscriberItem; w != null; w = w.Parent)
                if (ReferenceEquals(w, publisherItem)) return true;
            return false;
        }

        private sealed class Publication
        {
            private readonly EventTopic _topic;
            private readonly WorkItem _workItem;
            private readonly PublicationScope _scope;

            public Publication(EventTopic topic, WorkItem workItem, PublicationScope scope)
            {
                _topic = topic;
                _workItem = workItem;
                _scope = scope;
            }

            public object Publisher;
            public EventInfo Event;
            public Delegate Handler;

            public void OnEvent(object sender, EventArgs e)
            {
                _topic.Fire(sender, e, _workItem, _scope);
            }
        }

        private sealed class Subscription
        {
            public object Subscriber;
            public MethodInfo Method;
            public Type ArgType;
            public WorkItem WorkItem;
            public ThreadOption Option;
            public SynchronizationContext Context;
            public int ThreadId;

            public void Deliver(object sender, EventArgs e)
            {
                if (Option == ThreadOption.Background)
                    ThreadPool.QueueUserWorkItem(_ => Invoke(sender, e));
                else if (Option == ThreadOption.Publisher || Thread.CurrentThread.ManagedThreadId == ThreadId)
                    Invoke(sender, e);
                else
                {
                    Exception error = null;
                    Context.Send(_ =>
                    {
                        try { Invoke(sender, e); }
                        catch (Exception ex) { error = ex; }
                    }, null);
                    if (error != null) throw error;
                }
            }

            private void Invoke(object sender, EventArgs e)
            {
                try
                {
                    Method.Invoke(Subscriber, new object[] { sender, e });
                }
                catch (TargetInvocationException ex)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }

    /// <summary>Topics by name; the indexer creates a topic on first use.</summary>
    public class EventTopicCollection : IEnumerable<EventTopic>
    {
        private readonly Dictionary<string, EventTopic> _topics = new Dictionary<string, EventTopic>();

        public EventTopic this[string name]
        {
            get
            {
                lock (_topics)
                {
                    EventTopic topic;
                    if (!_topics.TryGetValue(name, out topic)) _topics.Add(name, topic = new EventTopic(name));
                    return topic;
                }
            }
        }

        public int Count { get { lock (_topics) return _topics.Count; } }

        public bool Contains(string name)
        {
            lock (_topics) return _topics.ContainsKey(name);
        }

        public IEnumerator<EventTopic> GetEnumerator()
        {
            lock (_topics) return _topics.Values.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
