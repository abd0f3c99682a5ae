/*
 * Presenter behind ThingDocument. It turns drops, deletes, label edits, connection changes and
 * selection on a Thing diagram into changes to Things and Relations, and keeps the diagram in step
 * with the context service. OnViewSet takes the services from the WorkItem; OnViewReady calls it.
 * Loading places the container's saved Thing symbols, and the view then draws connectors from the
 * relations. Every change publishes the global RefreshNeeded, and this presenter's own
 * subscription answers it on the UI thread by having the view resynchronise symbols and then
 * relations. RemoveSelectedThings removes nothing itself: symbols go when a later refresh finds
 * their Thing no longer in context.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Syncfusion.Windows.Forms.Diagram;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Microsoft.Practices.CompositeUI.Utility;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;

using Solvovo.Foundations.UI;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    public class ThingDocumentPresenter : Presenter<IThingDocument>
    {
        [EventPublication("SelectedObjectChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> SelectedObjectChanged;

        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> RefreshNeeded;

        /// <summary>
        /// Published when the user deletes Thing symbols: the Things leave the application.
        /// </summary>
        [EventPublication(EventTopicNames.RemoveThing, PublicationScope.Global)]
        public event EventHandler<EventArgs<Thing>> RemoveThing;

        /// <summary>
        /// The first node of the current selection, or null; set by SelectedNodeChanged.
        /// </summary>
        private Node _selectedNode;
        private IContextService _contextService;
        private INameValidationService _nameValidationService;
   
         /// <summary>
         /// Called from the view's OnLoad, before the document is loaded.
         /// </summary>
         public override void OnViewReady()
        {
            OnViewSet();
        }

        /// <summary>
        /// Takes the services from the WorkItem as soon as the view is joined.
        /// </summary>
        protected override void OnViewSet()
        {
            if (WorkItem == null)
                return;
            _contextService = WorkItem.Services.Get<IContextService>();
            _nameValidationService = WorkItem.Services.Get<INameValidationService>();
        }

        /// <summary>
        /// True while the Thing belongs to the application.
        /// </summary>
        public bool IsInContext(Thing thing)
        {
            // With no context service every Thing counts as in context, so refreshes remove no
            // symbols.
            return _contextService == null || _contextService.Things.ContainsKey(thing.Id);
        }

         public void OnCloseView()
         {
         }

        #region Public Methods

       public void SaveDocument(ThingDocumentContainer docContainer, Model model, bool showDialog, bool toFileSystem)
        {
            // Persists every node of the model; the dialog and file-system flags are passed
            // through unchanged.
            DocumentPersister.Persist(docContainer, model.Nodes, showDialog, toFileSystem, _contextService);
        }

        /// <summary>
        /// Puts the saved Thing symbols of the container on the diagram (the connectors are drawn
        /// from the relations afterwards).
        /// </summary>
        public void LoadDocument( ThingDocumentContainer container, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
            NodeCollection nodes = DocumentPersister.LoadThingSymbols(container, _contextService);
            // A null collection means nothing was loaded.
            if (nodes == null)
                return;
            // Iterates over a copy, because detaching a symbol may change the loaded collection.
            foreach (Node node in new System.Collections.Generic.List<Node>(nodes))
            {
                ThingSymbol symbol = node as ThingSymbol;
                // Skips nodes that are not Thing symbols, symbols with no Thing, and Things
                // already shown, matched by Id.
                if (symbol == null || symbol.Thing == null || FindSymbol(diagram.Model, symbol.Thing) != null)
                    continue;
                // The symbol is detached from its loaded graph before being appended, so it has a
                // single parent.
                if (symbol.ParentGraph != null)
                    symbol.ParentGraph.RemoveChild(symbol);
                diagram.Model.AppendChild(symbol);
            }
        }

        /// <summary>
        /// Turns dropped drag data into a node on the given diagram: a palette symbol makes a new
        /// Thing, a dragged Thing not shown yet gets its symbol.
        /// </summary>
        public void AddNewNode(DragEventArgs e, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
            // Drag coordinates are in screen space; they are converted to the diagram control's
            // client space.
            System.Drawing.Point point = diagram.PointToClient(new System.Drawing.Point(e.X, e.Y));
            // Shifts the point by the view origin: a drop at client (100, 50) with origin (200, 0)
            // gives (300, 50).
            point.Offset((int)diagram.View.Origin.X, (int)diagram.View.Origin.Y);
            Thing thing = e.Data.GetData(typeof(Thing)) as Thing;
            // A drop with neither a Thing nor palette data does nothing.
            if (thing == null && !e.Data.GetDataPresent(typeof(DragDropData)))
                return;
            // A Thing that is already shown gets no second symbol.
            if (thing != null && FindSymbol(diagram.Model, thing) != null)
                return;
            // A palette drop creates a new Thing in the context service.
            if (thing == null)
                thing = _contextService.AddThing();
            AddThingSymbol(thing, diagram, point);
        }

        /// <summary>
        /// Shows the Thing on the diagram at the point (the next free place when null), draws its
        /// relations to the Things shown, selects it and tells the other views.
        /// </summary>
        public ThingSymbol AddThingSymbol(Thing thing, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram, System.Drawing.PointF? point)
        {
            // Falls back to a plain ThingSymbol when the helper returns null.
            ThingSymbol symbol = Helpers.MakeThingSymbolFromThing(thing) ?? new ThingSymbol();
            symbol.Thing = thing;
            symbol.LabelText = thing.Name;
            if (point == null)
            {
                // Counts only Thing symbols, so connectors do not shift the grid.
                int count = 0;
                foreach (Node node in diagram.Model.Nodes)
                    if (node is ThingSymbol)
                        count++;
                // Five symbols per row, 140 apart, with rows 130 apart; with 7 symbols already
                // shown the next goes to column 2, row 1, at (360, 210).
                point = new System.Drawing.PointF(80 + (count % 5) * 140, 80 + (count / 5) * 130);
            }
            symbol.PinPoint = point.Value;
            diagram.Model.AppendChild(symbol);
            // Draws the new symbol's relations to the Things already shown.
            View.RefreshRelations();
            diagram.View.SelectionList.Clear();
            // Selecting the symbol raises the view's selection change, which publishes the new
            // Thing as the selected object.
            diagram.View.SelectionList.Add(symbol);
            // The global refresh tells the other views about the Thing.
            OnRefreshNeeded(new EventArgs<Object>(thing));
            return symbol;
        }

        /// <summary>
        /// Publishes RemoveThing for every selected Thing symbol; false when none is selected.
        /// </summary>
        public bool RemoveSelectedThings()
        {
            System.Collections.Generic.List<Thing> things = new System.Collections.Generic.List<Thing>();
            // Collects the Things first, so handlers that change the selection cannot disturb this
            // enumeration; connectors are ignored.
            foreach (Node node in View.Diagram.View.SelectionList)
                if (node is ThingSymbol && ((ThingSymbol)node).Thing != null)
                    things.Add(((ThingSymbol)node).Thing);
            foreach (Thing thing in things)
            {
                EventHandler<EventArgs<Thing>> handler = RemoveThing;
                if (handler != null)
                    handler(this, new EventArgs<Thing>(thing));
            }
            // False lets the view pass Delete on to the diagram, for example for connectors.
            return things.Count > 0;
        }

        private static ThingSymbol FindSymbol(Model model, Thing thing)
        {
            // Linear search by Thing Id over the model's top-level nodes; returns null when none
            // matches.
            foreach (Node node in model.Nodes)
                if (node is ThingSymbol && ((ThingSymbol)node).Thing != null && ((ThingSymbol)node).Thing.Id == thing.Id)
                    return (ThingSymbol)node;
            return null;
        }


        #endregion

        #region Selected Node Handling
     
        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
            NodeCollection selection = View.Diagram.View.SelectionList;
            _selectedNode = selection.Count > 0 ? selection[0] : null;
            object selected = null;
            // A Thing symbol publishes its Thing, a connector its Relation, and anything else
            // null.
            if (_selectedNode is ThingSymbol)
                selected = ((ThingSymbol)_selectedNode).Thing;
            else if (_selectedNode is RelationConnector)
                selected = ((RelationConnector)_selectedNode).Relation;
            OnSelectedObjectChanged(new EventArgs<Object>(selected));
        }
     #endregion

        #region Relation Handling

        public void ChangeRelationship(CollectionExEventArgs e)
        {
            // A null result means no Thing changed, and nothing is published.
            Thing changed = DocumentUtilities.ChangeRelationship(e);
            if (changed != null)
                OnRefreshNeeded(new EventArgs<Object>(changed));
        }

        #endregion


        #region Property Changed Handling

    

        public void PropertyChanging(PropertyChangingEventArgs e)
        {
            Thing thing = LabelledThing(e.NodeAffected, e.PropertyName);
            // Only label edits on Thing symbols are checked; with no validation service every name
            // is allowed.
            if (thing == null || _nameValidationService == null)
                return;
            // Values that are not strings reach the check as null.
            NameValidationError error = _nameValidationService.CheckNewName(e.OldValue as string, e.NewValue as string, thing);
            if (error != null && error.HasError)
            {
                // Cancelling keeps the old label, and the error message is shown to the user.
                e.Cancel = true;
                Solvovo.Foundations.UI.Forms.AfMessageBox.Show(error.Message, Solvovo.Foundations.UI.Constants.ErrorMessages.NamingError);
            }
        }

        /// <summary>
        /// The Thing whose symbol label the change is about, or null.
        /// </summary>
        private static Thing LabelledThing(Node node, string propertyName)
        {
            // Only a Text change on a TextNode whose parent is a ThingSymbol qualifies.
            if (propertyName != "Text" || !(node is TextNode) || !(node.ParentGraph is ThingSymbol))
                return null;
            return ((ThingSymbol)node.ParentGraph).Thing;
        }

        /// <summary>
        /// Counts the label changes that PropertyChanged has applied to Things.
        /// </summary>
        int count = 0;
        public void PropertyChanged(PropertyChangedEventArgs e)
        {
            Thing thing = LabelledThing(e.NodeAffected, e.PropertyName);
            if (thing == null)
                return;
            count++;
            // A non-string value sets the name to null.
            thing.Name = e.NewValue as string;
            OnRefreshNeeded(new EventArgs<Object>(thing));
        }
      
        #endregion


        [EventSubscription("RefreshNeeded", ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs<Object> e)
        {
            if (View == null)
                return;
            View.RefreshThingSymbols();
            View.RefreshRelations();
        }
    
        #region Boilerplate codes

        protected virtual void OnSelectedObjectChanged(EventArgs<Object> e)
        {
            // The handler is copied to a local, so an unsubscription between the check and the
            // call cannot null it.
            EventHandler<EventArgs<Object>> handler = SelectedObjectChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnRefreshNeeded(EventArgs<Object> e)
        {
            // Same copy-then-invoke pattern as OnSelectedObjectChanged.
            EventHandler<EventArgs<Object>> handler = RefreshNeeded;
            if (handler != null)
                handler(this, e);
        }

        #endregion

    }

}
