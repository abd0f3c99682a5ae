/*
 * Shows a screen's actions as symbols on a diagram and passes the user's edits on to
 * ScreenDocumentPresenter. Drops, label edits, deletions, selection changes and menu clicks go
 * from the diagram's handlers to the presenter, which changes the application's actions and
 * publishes refreshes; the presenter then calls RefreshActionSymbols back on this view. The
 * _refreshing flag, set around LoadDocument and RefreshActionSymbols, keeps the model events
 * raised by those rebuilds from being handed back to the presenter as edits. The presenter must be
 * injected through the Presenter setter before OnLoad, which calls it without a null check.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Infrastructure.Interface.Commands;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Actions.Contexts;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// Marked as a smart part so the CAB workspace can show it and ObjectBuilder can inject its
    /// dependencies.
    /// </summary>
    [SmartPart]
    public class ScreenDocument : UserControl, IScreenDocument
    {
        #region Private Members

        /// <summary>
        /// Holds the first selected node when it is an action symbol, else null; the context menu
        /// uses it for Reconfigure.
        /// </summary>
        private ActionSymbol _selectedAction;
        private ScreenDocumentContainer _container;
        private System.Windows.Forms.ToolStripMenuItem reconfigureToolStripMenuItem;
        private ScreenDocumentPresenter _presenter;
        private System.Windows.Forms.ToolStripMenuItem addActionToolStripMenuItem;
        /// <summary>
        /// Set while the document rebuilds its symbols from the model, so those changes are not
        /// taken for the user's edits.
        /// </summary>
        private bool _refreshing;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised for outside listeners before the presenter hears of the same selection change.
        /// </summary>
        public event EventHandler<CollectionExEventArgs> SelectedNodeChanged;        

        #endregion

        #region Public Properties


        public ScreenDocumentContainer ScreenDocumentContainer
        {
            get { return _container; }
        }

        /// <summary>
        /// ObjectBuilder sets a fresh presenter instance per view through this setter rather than
        /// sharing one from the container.
        /// </summary>
        [CreateNew]
        public ScreenDocumentPresenter Presenter
        {
            set
            {
                _presenter = value;
                // The presenter reaches this view's diagram, container and RefreshActionSymbols
                // through this back reference.
                _presenter.View = this;
            }
        }

        #endregion

        #region Event Implementation

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // OnViewReady takes the services from the WorkItem, so it must come before
            // LoadDocument, which needs the context service.
            _presenter.OnViewReady();
            LoadDocument();
        }

        private void EventSink_PropertyChanging(PropertyChangingEventArgs e)
        {
            if (!_refreshing)
                _presenter.PropertyChanging(e);
        }

        private void EventSink_PropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_refreshing)
                _presenter.PropertyChanged(e);
        }

        /// <summary>
        /// A symbol the user deleted takes its action out of the application.
        /// </summary>
        private void EventSink_NodeCollectionChanged(CollectionExEventArgs e)
        {
            // Only a user's removal publishes RemoveAction; removals made by RefreshActionSymbols
            // follow actions already gone and are skipped by the flag.
            if (!_refreshing && e.ChangeType == CollectionExChangeType.Remove && e.Element is ActionSymbol)
                _presenter.RemoveAction(((ActionSymbol)e.Element).Action);
        }

        private void diagram1_DragEnter(object sender, DragEventArgs e)
        {
            // Any of these four payloads allows a copy; anything else keeps the default effect, so
            // the drop is refused.
            if (e.Data.GetDataPresent(typeof(DragDropData)) || e.Data.GetDataPresent(typeof(ActionSymbol))
                || e.Data.GetDataPresent(typeof(ActionType)) || e.Data.GetDataPresent(typeof(FoundationAction)))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Takes an action symbol, an existing action or an action type (a new action) dropped on
        /// the screen.
        /// </summary>
        private void diagram1_DragDrop(object sender, DragEventArgs e)
        {
            System.Drawing.Point point = diagram1.PointToClient(new System.Drawing.Point(e.X, e.Y));
            // Adding the view origin turns client coordinates into model coordinates; for example,
            // a drop at client (100, 50) with the view scrolled to origin (200, 0) is pinned at
            // (300, 50).
            point.Offset((int)diagram1.View.Origin.X, (int)diagram1.View.Origin.Y);
            ActionSymbol symbol = e.Data.GetData(typeof(ActionSymbol)) as ActionSymbol;
            DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            // A palette symbol is cloned, so the dragged palette node itself is never put into
            // this model.
            if (symbol == null && data != null && data.Node is ActionSymbol)
                symbol = (ActionSymbol)data.Node.Clone();
            FoundationAction action = e.Data.GetData(typeof(FoundationAction)) as FoundationAction;
            ActionType actionType = e.Data.GetData(typeof(ActionType)) as ActionType;
            // Precedence is symbol, then existing action, then action type; an action made from a
            // type is unconfigured, so the presenter runs its wizard before adding it.
            if (symbol == null && action == null && actionType != null)
            {
                action = new FoundationAction();
                action.ActionType = actionType;
            }
            if (symbol == null && action != null)
            {
                symbol = new ActionSymbol();
                symbol.Action = action;
            }
            if (symbol == null)
                return;
            symbol.PinPoint = point;
            // The presenter ignores an action that already has a symbol here and adds nothing when
            // the wizard is cancelled.
            _presenter.AddNewNode(symbol, model1);
        }


        private void diagram1_SelectionChanged(object sender, CollectionExEventArgs e)
        {
            // With several nodes selected, only the first one counts.
            _selectedAction = diagram1.View.SelectionList.Count > 0 ? diagram1.View.SelectionList[0] as ActionSymbol : null;
            OnSelectionChanged(e);
        }


        /// <summary>
        /// The priority attribute marks this handler for the selection notice ahead of ordinary
        /// handlers.
        /// </summary>
        [EventHandlerPriority(true)]
        protected void OnSelectionChanged(CollectionExEventArgs e)
        {
            EventHandler<CollectionExEventArgs> handler = SelectedNodeChanged;
            if (handler != null)
                handler(this, e);
            if (_presenter != null)
                _presenter.SelectedNodeChanged(e);
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Each document is bound to the container it displays, passed in at construction.
        /// </summary>
        public ScreenDocument(ScreenDocumentContainer container)
        {
            InitializeComponent();
            _container = container;
            // The tab starts with the container's name; RefreshActionSymbols keeps it in step when
            // the screen is renamed.
            Text = container.Name;
        }

        /// <summary>
        /// showDialog and toFileSystem are passed on so the presenter decides whether to prompt and
        /// where to write.
        /// </summary>
        public void SaveDocument(bool showDialog, bool toFileSystem)
        {
            _presenter.SaveDocument(_container, model1, showDialog, toFileSystem);
        }

        public void LoadDocument()
        {
            _refreshing = true;
            try
            {
                // Load events would otherwise reach the presenter as user edits while the saved
                // symbols are appended.
                _presenter.LoadDocument(_container, diagram1);
            }
            finally
            {
                // Cleared in finally, so a failed load does not leave every later user edit
                // ignored.
                _refreshing = false;
            }
        }

        /// <summary>
        /// Symbols of removed actions go, the others take their actions' names; the tab takes the
        /// screen's name.
        /// </summary>
        public void RefreshActionSymbols()
        {
            _refreshing = true;
            try
            {
                // Walks a copy because RemoveChild changes model1.Nodes during the loop.
                foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
                {
                    ActionSymbol symbol = node as ActionSymbol;
                    if (symbol == null)
                        continue;
                    // A presenter without a context service counts every action as in context, so
                    // only symbols with no action are removed then.
                    if (symbol.Action == null || !_presenter.IsInContext(symbol.Action))
                        model1.RemoveChild(symbol);
                    else if (symbol.LabelText != symbol.Action.Name)
                        symbol.LabelText = symbol.Action.Name;
                }
                // Compared first so the caption is written only when the name really changed.
                if (WindowText != _container.Name)
                    WindowText = _container.Name;
            }
            finally
            {
                _refreshing = false;
            }
        }

        public string WindowText
        {
            get { return Text; }
            set
            {
                Text = value;
                // A document hosted in its own form keeps that form's caption in step too.
                if (ParentForm != null)
                    ParentForm.Text = value;
            }
        }

        public Diagram Diagram
        {
            get { return diagram1; }
        }

        #endregion

        #region Private Event Implementation
        
   
        /// <summary>
        /// Lets the user rerun configuration of the selected action symbol.
        /// </summary>
        private void reconfigureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected node is reconfigured; right-clicking with nothing suitable
            // selected leaves this item disabled.
            if (_selectedAction != null && _selectedAction.Action != null)
                _presenter.ReconfigureAction(_selectedAction.Action);
        }

        private void diagram_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // Add Action stays enabled always; Reconfigure needs an action symbol as the first
            // selected node.
            reconfigureToolStripMenuItem.Enabled = _selectedAction != null;
            // Shown at the mouse position, which the Add Action item later reads back through the
            // menu bounds.
            contextMenuStripEx1.Show(diagram1, e.Location);
        }

        #endregion

        #region VS Generated Code

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created diagram, model and context menu held in components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The designer fields below are declared at the end of the class and populated by
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Diagram diagram1;
        /// <summary>
        /// model1 is shown by diagram1; its event sink feeds the property and node-collection
        /// handlers above.
        /// </summary>
        private Model model1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.diagram1 = new Diagram(this.components);
            this.model1 = new Model(this.components);
            this.contextMenuStripEx1 = new Syncfusion.Windows.Forms.Tools.ContextMenuStripEx(this.components);
            this.addActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reconfigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripEx1
            // 
            this.contextMenuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addActionToolStripMenuItem, this.reconfigureToolStripMenuItem });
            this.contextMenuStripEx1.Name = "contextMenuStripEx1";
            this.addActionToolStripMenuItem.Name = "addActionToolStripMenuItem";
            this.addActionToolStripMenuItem.Text = "Add Action...";
            this.addActionToolStripMenuItem.Click += delegate { _presenter.SelectNewAction(model1, diagram1.PointToClient(contextMenuStripEx1.Bounds.Location)); };
            this.reconfigureToolStripMenuItem.Name = "reconfigureToolStripMenuItem";
            this.reconfigureToolStripMenuItem.Text = "Reconfigure";
            this.reconfigureToolStripMenuItem.Click += new System.EventHandler(this.reconfigureToolStripMenuItem_Click);
            // 
            // model1
            // 
            this.model1.EventSink.PropertyChanging += new PropertyChangingEventHandler(this.EventSink_PropertyChanging);
            this.model1.EventSink.PropertyChanged += new PropertyChangedEventHandler(this.EventSink_PropertyChanged);
            this.model1.EventSink.NodeCollectionChanged += new CollectionExEventHandler(this.EventSink_NodeCollectionChanged);
            // 
            // diagram1
            // 
            this.diagram1.AllowDrop = true;
            this.diagram1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagram1.Model = this.model1;
            this.diagram1.Name = "diagram1";
            this.diagram1.View.Grid.Visible = true;
            this.diagram1.View.SelectionList.Changed += delegate(CollectionExEventArgs e) { this.diagram1_SelectionChanged(this.diagram1, e); };
            this.diagram1.DragEnter += new System.Windows.Forms.DragEventHandler(this.diagram1_DragEnter);
            this.diagram1.DragDrop += new System.Windows.Forms.DragEventHandler(this.diagram1_DragDrop);
            this.diagram1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.diagram_MouseUp);
            // 
            // ScreenDocument
            // 
            this.Controls.Add(this.diagram1);
            this.Name = "ScreenDocument";
            this.Size = new System.Drawing.Size(640, 480);
            this.contextMenuStripEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        private Syncfusion.Windows.Forms.Tools.ContextMenuStripEx contextMenuStripEx1;



        #endregion
    }
}
