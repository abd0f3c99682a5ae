// Stand-in for CAB UI extension sites and element adapters (Microsoft.Practices.CompositeUI.UIElements),
// written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>Adds elements to, and removes them from, one UI element (a menu, a bar...).</summary>
    public interface IUIElementAdapter
    {
        object Add(object uiElement);
        void Remove(object uiElement);
    }

    /// <summary>Makes adapters for the UI elements it supports.</summary>
    public interface IUIElementAdapterFactory
    {
        IUIElementAdapter GetAdapter(object uiElement);
        bool Supports(object uiElement);
    }

    /// <summary>The factories the UI extension sites choose from (a root service).</summary>
    public interface IUIElementAdapterFactoryCatalog
    {
        IList<IUIElementAdapterFactory> Factories { get; }
        /// <summary>The first registered factory that supports <paramref name="uiElement"/>.</summary>
        IUIElementAdapterFactory GetFactory(object uiElement);
        void RegisterFactory(IUIElementAdapterFactory factory);
    }

    public class UIElementAdapterFactoryCatalog : IUIElementAdapterFactoryCatalog
    {
        private readonly List<IUIElementAdapterFactory> _factories = new List<IUIElementAdapterFactory>();

        public IList<IUIElementAdapterFactory> Factories { get { return _factories.AsReadOnly(); } }

        public IUIElementAdapterFactory GetFactory(object uiElement)
        {
            IUIElementAdapterFactory factory = _factories.FirstOrDefault(f => f.Supports(uiElement));
            if (factory == null)
                throw new ArgumentException("No registered IUIElementAdapterFactory supports " + (uiElement == null ? "null" : uiElement.GetType().ToString()) + ".", "uiElement");
            return factory;
        }

        public void RegisterFactory(IUIElementAdapterFactory factory)
        {
            _factories.Add(factory);
        }
    }

    /// <summary>Typed adapter base: checks the element type and hands on to Add/Remove.</summary>
    public abstract class UIElementAdapter<TUIElement> : IUIElementAdapter
    {
        object IUIElementAdapter.Add(object uiElement)
        {
            return Add(Cast(uiElement));
        }

        void IUIElementAdapter.Remove(object uiElement)
        {
            Remove(Cast(uiElement));
        }

        protected abstract TUIElement Add(TUIElement uiElement);
        protected abstract void Remove(TUIElement uiElement);

        private static TUIElement Cast(object uiElement)
        {
            if (!(uiElement is TUIElement))
                throw new ArgumentException("This adapter takes " + typeof(TUIElement) + ", not " + (uiElement == null ? "null" : uiElement.GetType().ToString()) + ".", "uiElement");
            return (TUIElement)uiElement;
        }
    }

    /// <summary>A named place in the UI; elements added go through its adapter.</summary>
    public class UIExtensionSite : IEnumerable<object>
    {
        private readonly IUIElementAdapter _adapter;
        private readonly List<object> _elements = new List<object>();

        public UIExtensionSite(IUIElementAdapter adapter)
        {
            _adapter = adapter;
        }

        public int Count { get { return _elements.Count; } }

        /// <summary>Adds the element through the adapter and returns what the adapter returned.</summary>
        public TElement Add<TElement>(TElement uiElement)
        {
            TElement added = (TElement)_adapter.Add(uiElement);
            if (added != null) _elements.Add(added);
            return added;
        }

        public bool Contains(object uiElement)
        {
            return _elements.Contains(uiElement);
        }

        public void Remove(object uiElement)
        {
            if (_elements.Remove(uiElement)) _adapter.Remove(uiElement);
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _elements.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The UI extension sites by name (shared by the WorkItem tree).</summary>
    public class UIExtensionSiteCollection : IEnumerable<string>
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<string, UIExtensionSite> _sites = new Dictionary<string, UIExtensionSite>();

        internal UIExtensionSiteCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        public UIExtensionSite this[string siteName]
        {
            get
            {
                UIExtensionSite site;
                if (!_sites.TryGetValue(siteName, out site))
                    throw new KeyNotFoundException("No UI extension site named '" + siteName + "' is registered.");
                return site;
            }
        }

        public int Count { get { return _sites.Count; } }

        /// <summary>Registers <paramref name="uiElement"/> under <paramref name="siteName"/> with the adapter made
        /// by the <see cref="IUIElementAdapterFactoryCatalog"/> service.</summary>
        public void RegisterSite(string siteName, object uiElement)
        {
            IUIElementAdapterFactoryCatalog catalog = _workItem.Services.Get<IUIElementAdapterFactoryCatalog>(true);
            IUIElementAdapter adapter = catalog.GetFactory(uiElement).GetAdapter(uiElement);
            if (adapter == null)
                throw new InvalidOperationException("The adapter factory for " + uiElement.GetType() + " returned no adapter (site '" + siteName + "').");
            RegisterSite(siteName, adapter);
        }

        public void RegisterSite(string siteName, IUIElementAdapter adapter)
        {
            if (_sites.ContainsKey(siteName))
                throw new ArgumentException("A UI extension site named '" + siteName + "' is already registered.", "siteName");
            _sites.Add(siteName, new UIExtensionSite(adapter));
        }

        public bool Contains(string siteName)
        {
            return _sites.ContainsKey(siteName);
        }

        public void UnregisterSite(string siteName)
        {
            _sites.Remove(siteName);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _sites.Keys.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
