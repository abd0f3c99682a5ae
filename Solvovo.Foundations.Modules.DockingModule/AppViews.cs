/*
 * Shows the application's diagrams in a tree with a Domain node, an App flows branch and a Thing
 * views branch, and turns double-click, Enter and the Open menu item into presenter calls. Which
 * call is made depends on the node: the two fixed top nodes map to OpenDomain and OpenAppFlow, and
 * tagged children pass their container to Open. The presenter rebuilds both branches through the
 * Refresh methods, and AddThingView adds a single container without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// A tree of the application's diagrams: the domain diagram, the app flows and the thing views.
    /// Double-click (or Open in the context menu) opens one.
    /// </summary>
    [SmartPart]
    public class AppViews : UserControl, IAppViews
    {
        private AppViewsPresenter _presenter;
        private readonly TreeView _tree = new TreeView();
        private readonly TreeNode _domainNode = new TreeNode("Domain");
        private readonly TreeNode _appFlowRoot = new TreeNode("App flows");
        private readonly TreeNode _thingViewRoot = new TreeNode("Thing views");

        public AppViews()
        {
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            _tree.Nodes.AddRange(new TreeNode[] { _domainNode, _appFlowRoot, _thingViewRoot });
            _tree.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { Open(e.Node); };
            // Selecting on click makes Enter and the menu act on the clicked node.
            _tree.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { _tree.SelectedNode = e.Node; };
            _tree.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) Open(_tree.SelectedNode); };
            _tree.ContextMenuStrip = new ContextMenuStrip();
            _tree.ContextMenuStrip.Items.Add("Open", null, delegate { Open(_tree.SelectedNode); });
            Controls.Add(_tree);
            Name = "AppViews";
        }

        [CreateNew]
        public AppViewsPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_presenter != null)
                _presenter.OnViewReady();
        }

        public TreeView Tree
        {
            get { return _tree; }
        }

        /// <summary>
        /// The domain node opens the domain diagram, the app flows node the first (or a new) app flow;
        /// the others open their container's document.
        /// </summary>
        public void Open(TreeNode node)
        {
            if (_presenter == null || node == null)
                return;
            // The fixed nodes are matched by reference, not by tag. The Thing views root has no
            // tag, so it falls through every branch and is ignored.
            if (node == _domainNode)
                _presenter.OpenDomain();
            else if (node == _appFlowRoot)
                _presenter.OpenAppFlow();
            else if (node.Tag != null)
                _presenter.Open(node.Tag);
        }

        #region IAppViews Members

        public void RefreshAppFlows(List<AppFlowDocumentContainer> appFlows)
        {
            Fill(_appFlowRoot, appFlows);
        }

        public void RefreshThingViews(List<ThingDocumentContainer> thingViews)
        {
            Fill(_thingViewRoot, thingViews);
        }

        public void AddThingView(ThingDocumentContainer container)
        {
            foreach (TreeNode node in _thingViewRoot.Nodes)
                if (ReferenceEquals(node.Tag, container))
                    return;
            // Checks by reference first, so a container opened again is not listed twice; Fill, by
            // contrast, adds every item it is given.
            _thingViewRoot.Nodes.Add(container.ToString()).Tag = container;
            _thingViewRoot.Expand();
        }

        public void Show(bool show)
        {
            Visible = show;
        }

        #endregion

        private static void Fill<T>(TreeNode root, List<T> items)
        {
            // Clearing first means a refresh replaces the whole branch. Each item must be
            // non-null, since ToString is called on it.
            root.Nodes.Clear();
            foreach (T item in items)
                root.Nodes.Add(item.ToString()).Tag = item;
            root.Expand();
        }
    }
}
