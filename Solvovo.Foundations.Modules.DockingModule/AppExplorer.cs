/*
 * Shows the application's screens, actions and things as a tree with three roots, and turns
 * double-clicks, Enter, Delete and the context menu into Open and Remove calls on its presenter.
 * Each node's Tag says what it is: roots and action-type group nodes carry a NodeType value, and
 * item nodes carry the item itself, which GetNodeType reads back. The presenter fills the tree
 * through the Refresh and AddNew methods, which rebuild or extend a branch through Fill and
 * AddNode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.UI.Forms;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// A tree of the application's screens, actions (by action type) and things. Double-click
    /// opens a screen or selects an action or thing; the context menu opens or removes the item.
    /// </summary>
    [SmartPart]
    public class AppExplorer : UserControl, IAppExplorer
    {
        /// <summary>
        /// Set by the Presenter setter. Open and Remove check it for null, but the Refresh methods
        /// use it directly.
        /// </summary>
        private AppExplorerPresenter _presenter;
        private readonly TreeView _tree = new TreeView();
        private readonly TreeNode _screenRoot = new TreeNode("Screens");
        private readonly TreeNode _actionRoot = new TreeNode("Actions");
        private readonly TreeNode _thingRoot = new TreeNode("Things");
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private readonly ToolStripItem _openItem;
        private readonly ToolStripItem _removeItem;

        public AppExplorer()
        {
            // Roots are tagged with NodeType values so GetNodeType, Open, Remove and the menu can
            // tell them from item nodes.
            _screenRoot.Tag = NodeType.ScreenRoot;
            _actionRoot.Tag = NodeType.ActionRoot;
            _thingRoot.Tag = NodeType.ThingRoot;
            _tree.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while the tree lacks focus, so the node that the
            // menu and keys act on stays visible.
            _tree.HideSelection = false;
            _tree.Nodes.AddRange(new TreeNode[] { _screenRoot, _actionRoot, _thingRoot });
            _tree.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { Open(e.Node); };
            // A left click also selects the node, so Enter, Delete and the menu items, which all
            // act on SelectedNode at the time of use, work on the node last clicked.
            _tree.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { _tree.SelectedNode = e.Node; };
            // a right-click selects its node before the menu opens for it
            _tree.MouseDown += delegate(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right && _tree.GetNodeAt(e.Location) != null) _tree.SelectedNode = _tree.GetNodeAt(e.Location); };
            _tree.KeyDown += new KeyEventHandler(tree_KeyDown);
            _openItem = _menu.Items.Add("Open", null, delegate { Open(_tree.SelectedNode); });
            _removeItem = _menu.Items.Add("Remove", null, delegate { Remove(_tree.SelectedNode); });
            _menu.Opening += new System.ComponentModel.CancelEventHandler(menu_Opening);
            _tree.ContextMenuStrip = _menu;
            Controls.Add(_tree);
            Name = "AppExplorer";
        }

        [CreateNew]
        public AppExplorerPresenter Presenter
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
            // The first fill happens here: OnViewReady calls RefreshAll, which calls the three
            // Refresh methods below.
            if (_presenter != null)
                _presenter.OnViewReady();
        }

        /// <summary>
        /// The tree, for the presenter's tests of what is listed.
        /// </summary>
        public TreeView Tree
        {
            get { return _tree; }
        }

        /// <summary>
        /// The kind of a tree node: roots and action type nodes carry a NodeType, items their object.
        /// </summary>
        public static NodeType GetNodeType(TreeNode node)
        {
            // A null node, such as a menu opened with nothing selected, gives None, which the
            // callers treat as nothing to act on.
            if (node == null)
                return NodeType.None;
            if (node.Tag is NodeType)
                return (NodeType)node.Tag;
            if (node.Tag is ScreenDocumentContainer)
                return NodeType.Screen;
            if (node.Tag is FoundationAction)
                return NodeType.Action;
            if (node.Tag is Thing)
                return NodeType.Thing;
            return NodeType.None;
        }

        /// <summary>
        /// Opens a screen; selects an action or a thing.
        /// </summary>
        public void Open(TreeNode node)
        {
            // Roots and action-type group nodes carry a NodeType tag and are skipped, as are nodes
            // whose tag is none of the three item types, so only an item object reaches the
            // presenter.
            if (_presenter != null && node != null && GetNodeType(node) != NodeType.None && !(node.Tag is NodeType))
                _presenter.Open(node.Tag);
        }

        /// <summary>
        /// Removes a screen, action or thing from the application once the user confirms.
        /// </summary>
        public void Remove(TreeNode node)
        {
            // Only NodeType tags are excluded here, and the presenter ignores any other tag that
            // is not an item. The item is passed on only after the user answers Yes.
            if (_presenter != null && node != null && !(node.Tag is NodeType)
                && AfMessageBox.Show("Remove " + node.Text + " from the application?", "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                _presenter.Remove(node.Tag);
        }

        private void tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                Remove(_tree.SelectedNode);
            else if (e.KeyCode == Keys.Enter)
                Open(_tree.SelectedNode);
        }

        private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NodeType type = GetNodeType(_tree.SelectedNode);
            // The menu opens only over an item node; right-clicking the Actions root or an
            // action-type group cancels it. Open is shown only for screens, so for actions and
            // things the menu offers Remove alone.
            e.Cancel = type != NodeType.Screen && type != NodeType.Action && type != NodeType.Thing;
            _openItem.Visible = type == NodeType.Screen;
        }

        #region IAppExplorer Members

        public void RefreshScreens()
        {
            Fill(_screenRoot, _presenter.Screens);
        }

        public void RefreshActions()
        {
            // Clearing also drops the action-type group nodes, so a type whose last action has
            // gone loses its group; AddNew rebuilds each group it needs.
            _actionRoot.Nodes.Clear();
            foreach (FoundationAction action in _presenter.Actions)
                AddNew(action);
            _actionRoot.Expand();
        }

        public void RefreshThings()
        {
            Fill(_thingRoot, _presenter.Things);
        }

        public void AddNew(Thing thing)
        {
            AddNode(_thingRoot, thing);
        }

        /// <summary>
        /// Actions are listed under a node for their action type.
        /// </summary>
        public void AddNew(FoundationAction action)
        {
            // An action with no ActionType goes under a node with empty text. Two actions whose
            // types are both named Navigate share one group: the first creates it and tags it
            // ActionType, and the second finds it by its text.
            string typeName = action.ActionType != null ? action.ActionType.Name : "";
            TreeNode typeNode = null;
            foreach (TreeNode node in _actionRoot.Nodes)
                if (node.Text == typeName)
                    typeNode = node;
            if (typeNode == null)
            {
                typeNode = _actionRoot.Nodes.Add(typeName);
                typeNode.Tag = NodeType.ActionType;
            }
            AddNode(typeNode, action);
        }

        public void AddNew(ScreenDocumentContainer container)
        {
            AddNode(_screenRoot, container);
        }

        public void Show(bool show)
        {
            Visible = show;
        }

        #endregion

        /// <summary>
        /// Clears the branch first, so items no longer in the presenter's list disappear; AddNode's
        /// duplicate check then drops only an object listed twice.
        /// </summary>
        private void Fill<T>(TreeNode root, IEnumerable<T> items)
        {
            root.Nodes.Clear();
            foreach (T item in items)
                AddNode(root, item);
            root.Expand();
        }

        private static void AddNode(TreeNode parent, object item)
        {
            // Duplicates are found by reference, not by Equals, and only among the parent's direct
            // children; the node text comes from the item's ToString.
            foreach (TreeNode node in parent.Nodes)
                if (ReferenceEquals(node.Tag, item))
                    return;
            TreeNode added = parent.Nodes.Add(item.ToString());
            added.Tag = item;
            parent.Expand();
        }
    }
}
