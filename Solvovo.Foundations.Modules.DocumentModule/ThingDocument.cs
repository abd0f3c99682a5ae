/*
 * A WinForms control that shows one ThingDocumentContainer as a diagram of Thing symbols and
 * relation connectors, and passes user actions to ThingDocumentPresenter. The presenter is
 * injected through the CreateNew property, which also sets the presenter's View. OnLoad then lets
 * the presenter fetch its services before the saved symbols are loaded and the relations drawn.
 * Model events go to the presenter only while _refreshing is false, so the view's own rebuilds in
 * CleanUpThings, RefreshThingSymbols, RefreshRelations and LoadDocument are not taken for edits.
 * Drops, the Delete key, selection and the context menu are routed to the presenter or to the
 * diagram.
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
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    [SmartPart]
    public class ThingDocument : UserControl,  IThingDocument
    {
        #region Private Members
       
        /// <summary>
        /// The first node of the current selection, or null; updated on every selection change.
        /// </summary>
        private Node _selectedNode;
        /// <summary>
        /// Supplies the document name and is the target of saves.
        /// </summary>
        private ThingDocumentContainer _container;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private ThingDocumentPresenter _presenter;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        /// <summary>
        /// Set while the document rebuilds its symbols and connectors from the model, so those
        /// changes are not taken for the user's edits.
        /// </summary>
        private bool _refreshing;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised before the presenter is told of the selection.
        /// </summary>
        public event EventHandler<CollectionExEventArgs> SelectedNodeChanged;      

        #endregion

        #region Public Properties

      
        /// <summary>
        /// The name of the thing view shown.
        /// </summary>
        public string DocumentName
        {
            get { return _container.Name; }
            // Only the container's name changes; the control's Text was copied from it once, in
            // the constructor.
            set { _container.Name = value; }
        }

        /// <summary>
        /// ObjectBuilder creates a new presenter, and the setter links it back to this view.
        /// </summary>
        [CreateNew]
        public ThingDocumentPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion

        #region Event Implementation

        private void diagram1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts palette drag data or a dragged Thing; for anything else the effect is not
            // set.
            if (e.Data.GetDataPresent(typeof(DragDropData)) || e.Data.GetDataPresent(typeof(Thing)))
                e.Effect = DragDropEffects.Copy;
        }

        private void diagram1_DragDrop(object sender, DragEventArgs e)
        {
            // The presenter decides whether the drop makes a new Thing or shows an existing one.
            _presenter.AddNewNode(e, diagram1);
        }


        /// <summary>
        /// Delete on selected Thing symbols removes their Things (RemoveThing); every other key,
        /// and Delete on connectors, goes on to the diagram.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Delete as handled when Thing symbols were selected, so the
            // diagram does not receive the key as well.
            if (keyData == Keys.Delete && _presenter != null && _presenter.RemoveSelectedThings())
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }



        private void EventSink_PropertyChanging(PropertyChangingEventArgs e)
        {
            // Ignored while the view rebuilds itself.
            if (!_refreshing)
                _presenter.PropertyChanging(e);
        }

        private void EventSink_PropertyChanged(PropertyChangedEventArgs e)
        {
            // Ignored while the view rebuilds itself.
            if (!_refreshing)
                _presenter.PropertyChanged(e);
        }
        

        
        protected override void OnLoad(EventArgs e)
        {
            // Services must be fetched by OnViewReady before LoadDocument needs the context
            // service.
            base.OnLoad(e);
            _presenter.OnViewReady();
            LoadDocument();
        }

        private void EventSink_ConnectionsChanged(CollectionExEventArgs e)
        {
            // Connector changes made by the view's own rebuilds are not taken for user edits of
            // relationships.
            if (!_refreshing)
                _presenter.ChangeRelationship(e);
        }


        private void diagram1_SelectionChanged(object sender, CollectionExEventArgs e)
        {
            // Keeps the first selected node, or null when the selection is empty.
            _selectedNode = diagram1.View.SelectionList.Count > 0 ? diagram1.View.SelectionList[0] : null;
            OnSelectionChanged(e);
        }


        [EventHandlerPriority(true)]
        protected void OnSelectionChanged(CollectionExEventArgs e)
        {
            EventHandler<CollectionExEventArgs> handler = SelectedNodeChanged;
            if (handler != null)
                handler(this, e);
            // The presenter is told after the external subscribers.
            if (_presenter != null)
                _presenter.SelectedNodeChanged(e);
        }
        #endregion

        #region Public Methods


        public ThingDocument(ThingDocumentContainer container)
        {
            // The designer controls must exist before the container's name is shown.
            InitializeComponent();
            _container = container;
            Text = container.Name;
        }

        /// <summary>
        /// Removes the connectors tied to the given relation.
        /// </summary>
        public void CleanUpThings(Relation relation)
        {
            // The flag keeps these removals from being taken for user edits; the finally block
            // clears it even if a removal throws.
            _refreshing = true;
            try
            {
                // Iterates over a copy, because nodes are removed from model1 during the loop.
                foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
                    if (node is RelationConnector && relation.Equals(((RelationConnector)node).Relation))
                        model1.RemoveChild(node);
            }
            finally
            {
                _refreshing = false;
            }
        }

        /// <summary>
        /// RefreshThingSymbols and RefreshRelations are separate, so symbols can be refreshed
        /// without rebuilding connections. Symbols of removed Things go (with their connectors),
        /// the others take the Things' names.
        /// </summary>
        public void RefreshThingSymbols()
        {
            _refreshing = true;
            try
            {
                foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
                {
                    ThingSymbol symbol = node as ThingSymbol;
                    if (symbol == null)
                        continue;
                    // Symbols with no Thing, or whose Thing has left the application, are removed;
                    // a label is written only when it differs, to avoid a needless property
                    // change.
                    if (symbol.Thing == null || !_presenter.IsInContext(symbol.Thing))
                        model1.RemoveChild(symbol);
                    else if (symbol.LabelText != symbol.Thing.Name)
                        symbol.LabelText = symbol.Thing.Name;
                }
            }
            finally
            {
                _refreshing = false;
            }
        }

        /// <summary>
        /// Drops the connectors whose relation is gone and draws one for each relation between two
        /// Things shown here.
        /// </summary>
        public void RefreshRelations()
        {
            _refreshing = true;
            try
            {
                // Maps each shown Thing's Id to its symbol; a Thing shown twice keeps the last
                // symbol found.
                System.Collections.Generic.Dictionary<Guid, ThingSymbol> symbols = new System.Collections.Generic.Dictionary<Guid, ThingSymbol>();
                System.Collections.Generic.List<Relation> drawn = new System.Collections.Generic.List<Relation>();
                foreach (Node node in model1.Nodes)
                    if (node is ThingSymbol && ((ThingSymbol)node).Thing != null)
                        symbols[((ThingSymbol)node).Thing.Id] = (ThingSymbol)node;
                // Iterates over a copy, because stale connectors are removed during the loop.
                foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
                {
                    RelationConnector connector = node as RelationConnector;
                    if (connector == null)
                        continue;
                    // Connectors that stay are recorded, so the pass below does not draw their
                    // relation again.
                    if (DocumentUtilities.IsShown(connector.Relation, symbols))
                        drawn.Add(connector.Relation);
                    else
                        model1.RemoveChild(connector);
                }
                // If GetRelations lists relation R for both Things A and B, A's pass draws R and
                // adds it to drawn, and B's pass then skips it.
                foreach (ThingSymbol symbol in symbols.Values)
                    foreach (Relation relation in DocumentUtilities.GetRelations(symbol.Thing))
                        if (!drawn.Contains(relation) && DocumentUtilities.IsShown(relation, symbols))
                        {
                            // The connector runs from this symbol to the symbol of the relation's
                            // ChildThing.
                            model1.AppendChild(DocumentUtilities.ConnectTwoThingSymbols(symbol, symbols[relation.ChildThing.Id], relation));
                            drawn.Add(relation);
                        }
            }
            finally
            {
                _refreshing = false;
            }
        }


        public ThingDocumentContainer ThingDocumentContainer
        {
            get { return _container; }
        }

        /// <summary>
        /// Shows the Thing in the next free place of the view and selects it.
        /// </summary>
        public void AddThing(Thing thing)
        {
            // A null point makes the presenter choose the next grid position.
            _presenter.AddThingSymbol(thing, diagram1, null);
        }

        public void SaveDocument(bool showDialog, bool toFileSystem)
        {
            // Saves the nodes of model1, this view's model.
            _presenter.SaveDocument(_container, model1, showDialog, toFileSystem);
        }

        public void LoadDocument()
        {
            // The flag covers only the loading of symbols; RefreshRelations sets it again itself.
            _refreshing = true;
            try
            {
                _presenter.LoadDocument(_container, diagram1);
            }
            finally
            {
                _refreshing = false;
            }
            // Connectors are drawn after all symbols are in, so both ends of each relation can be
            // found.
            RefreshRelations();
        }

        public string WindowText
        {
            get { return Text; }
            set
            {
                // The hosting form's caption follows too, when there is a form.
                Text = value;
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
        #endregion

        #region VS Generated Code
        private void diagram_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click opens the context menu, at the click position.
            if (e.Button == MouseButtons.Right)
                contextMenuStripEx1.Show(diagram1, e.Location);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns diagram1, model1 and the
            // context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private Diagram diagram1;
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
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripEx1
            // 
            this.contextMenuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.connectToolStripMenuItem, this.saveToolStripMenuItem });
            this.contextMenuStripEx1.Name = "contextMenuStripEx1";
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += delegate { this.diagram1.Controller.ActivateTool("LineTool"); };
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += delegate { SaveDocument(false, false); };
            // 
            // model1
            // 
            this.model1.EventSink.PropertyChanging += new PropertyChangingEventHandler(this.EventSink_PropertyChanging);
            this.model1.EventSink.PropertyChanged += new PropertyChangedEventHandler(this.EventSink_PropertyChanged);
            this.model1.EventSink.ConnectionsChanged += new CollectionExEventHandler(this.EventSink_ConnectionsChanged);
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
            // ThingDocument
            // 
            this.Controls.Add(this.diagram1);
            this.Name = "ThingDocument";
            this.Size = new System.Drawing.Size(640, 480);
            this.contextMenuStripEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }










        /// <summary>
        /// Right-click menu: Connect activates the diagram's LineTool, and Save saves silently,
        /// with no dialog and not to the file system.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.ContextMenuStripEx contextMenuStripEx1;



        #endregion
    }
}
