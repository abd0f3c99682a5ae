/*
 * Presents a domain document. It takes the context service from the WorkItem, loads the
 * application's AppDocument into the view, and turns diagram edits into changes to Things:
 * relationship changes, label renames and dropped Thing symbols. Each change is followed by a
 * global RefreshNeeded publication. Its own RefreshNeeded subscription redraws the view's symbols
 * on the UI thread, so any publisher of that topic, including this presenter, triggers a redraw.
 * Selection changes are published again as SelectedObjectChanged, carrying the selected Thing or
 * Relation. GetThings, SaveXml and AddNewNode use the context service without a null check, so
 * OnViewSet must have found it first.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Syncfusion.Windows.Forms.Diagram;
using System.Xml;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Resources;
using System.Windows.Forms;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    public class DomainDocumentPresenter : Presenter<IDomainDocument>
    {

        private IContextService _contextService;
        /// <summary>
        /// Incremented once for each Thing that AddNewNode creates.
        /// </summary>
        private int _thingCount = 0;

        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs> RefreshNeeded;

        /// <summary>
        /// Published so the Properties and Thing builder panes follow the selected Thing.
        /// </summary>
        [EventPublication("SelectedObjectChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> SelectedObjectChanged;


        public override void OnViewReady()
        {
            // Fetches the service again here, so a WorkItem that was not yet set when the view was
            // joined is still picked up.
            OnViewSet();
            // With no context service the view is given a null document.
            View.LoadDocument(_contextService != null ? _contextService.AppDocument : null);
        }

        /// <summary>
        /// Takes the context service from the WorkItem as soon as the view is joined.
        /// </summary>
        protected override void OnViewSet()
        {
            if (WorkItem != null)
                _contextService = WorkItem.Services.Get<IContextService>();
        }

        public System.Collections.Generic.List<Thing> GetThings()
        {
            return _contextService.ThingList;
        }

        public void ChangeRelationship(CollectionExEventArgs e)
        {
            // A null result means no Thing changed, and nothing is published.
            Thing changed = DocumentUtilities.ChangeRelationship(e);
            if (changed != null)
                OnRefreshNeeded(changed);
        }

        [EventSubscription("RefreshNeeded", ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs e)
        {
            if (View != null)
                View.RefreshSymbols();
        }

        /// <summary>
        /// Wraps the data in EventArgs&lt;Object&gt;, which the EventHandler&lt;EventArgs&gt; event
        /// accepts as its base type.
        /// </summary>
        private void OnRefreshNeeded(object data)
        {
            EventHandler<EventArgs> handler = RefreshNeeded;
            if (handler != null)
                handler(this, new EventArgs<Object>(data));
        }
       
        public void OnCloseView()
        {

        }

        /// <summary>
        /// A Thing's new label renames the Thing.
        /// </summary>
        public void PropertyChanged(PropertyChangedEventArgs e)
        {
            ThingSymbol symbol = e.NodeAffected != null ? e.NodeAffected.ParentGraph as ThingSymbol : null;
            // Acts only on a Text change of a node inside a ThingSymbol that has a Thing; a label
            // equal to the current name publishes no refresh.
            if (symbol == null || e.PropertyName != "Text" || symbol.Thing == null || symbol.Thing.Name == (string)e.NewValue)
                return;
            symbol.Thing.Name = (string)e.NewValue;
            OnRefreshNeeded(symbol.Thing);
        }
                
        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
            // Only the first selected node counts; an empty selection or any other node type
            // publishes null.
            NodeCollection selection = View.Diagram.View.SelectionList;
            object selected = null;
            if (selection.Count > 0 && selection[0] is ThingSymbol)
                selected = ((ThingSymbol)selection[0]).Thing;
            else if (selection.Count > 0 && selection[0] is RelationConnector)
                selected = ((RelationConnector)selection[0]).Relation;
            EventHandler<EventArgs<Object>> handler = SelectedObjectChanged;
            if (handler != null)
                handler(this, new EventArgs<Object>(selected));
        }
                
        /// <summary>
        /// The id passed in identifies the document being saved alongside the XML; the domain
        /// diagram of the application is kept as its AppDocument.
        /// </summary>
        public void SaveXml(XmlDocument xmlDoc, Guid id)
        {
            // Replaces the stored AppDocument, which OnViewReady later loads into the view.
            _contextService.AppDocument = xmlDoc;
        }

        /// <summary>
        /// A Thing symbol dropped on the domain makes a new Thing; returns it (null for other symbols).
        /// </summary>
        public Thing AddNewNode(DragDropData data)
        {
            // Non-Thing symbols return null without creating or counting anything.
            if (!(data.Node is ThingSymbol))
                return null;
            _thingCount++;
            Thing thing = _contextService.AddThing();
            OnRefreshNeeded(thing);
            return thing;
        }
    }
}
