using System;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DockingModule.Constants;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public class ThingBuilderPresenter : Presenter<IThingBuilder>
    {
        /// <summary>
        /// Overwritten with the smart part's ToString on every workspace change.
        /// </summary>
        private string _activeType = "ThingBuilder";
        private IContextService _contextService;
        public ThingBuilderPresenter()
        {
        }

        protected override void OnViewSet()
        {
            _contextService = WorkItem.Services.Get<IContextService>();
        }

        /// <summary>
        /// The builder stays hidden until a Thing is selected.
        /// </summary>
        public override void OnViewReady()
        {
            if (View.Thing == null)
                View.Show(false);
        }

        public void OnCloseView()
        {
        }

        [EventSubscription("ActiveSmartPartTypeChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
            // Remembers the smart part's text; a document derived from ScreenDocumentBase hands its
            // Thing to the builder.
            _activeType = e.SmartPart.ToString();

            if (e.SmartPart is ScreenDocumentBase)
            {
                // When the document has no Thing, a new one is made for it and shown in the builder.
                if (((ScreenDocumentBase)e.SmartPart).Thing == null)
                {
                    Thing thing = new Thing();
                    ((ScreenDocumentBase)e.SmartPart).Thing = thing;
                    View.Thing = thing;
                    View.Show(true);
                }
                else
                {
                    View.Thing = ((ScreenDocumentBase)e.SmartPart).Thing;
                    View.Show(true);
                }
            }
            else if (_contextService != null && _contextService.GetActiveObject<Thing>() != null)
            {
                // Other documents: the Thing selected in the document now active, if any.
                View.Thing = _contextService.GetActiveObject<Thing>();
                View.Show(true);
            }
        }

        [EventSubscription("RefreshNeeded", ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, System.EventArgs e)
        {
            // The builder's own edits are already in the grid; others (a rename in the Properties
            // grid, a removed field) reload it from the Thing.
            if (sender != this && View.Thing != null)
                View.Thing = View.Thing;
        }

        /// <summary>
        /// A removed Thing leaves the builder.
        /// </summary>
        [EventSubscription(EventTopicNames.RemoveThing, ThreadOption = ThreadOption.UserInterface)]
        public void OnRemoveThing(object sender, EventArgs<Thing> e)
        {
            if (View.Thing == e.Data)
                View.Show(false);
        }

        [EventSubscription("SelectedObjectChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnSelectedObjectChanged(object sender, EventArgs<object> e)
        {
            Thing thing = e.Data as Thing;
            if (thing != null)
            {
                View.Thing = thing;
                View.Show(true);
            }
        }

        /// <summary>
        /// Published when the builder has changed the Thing it shows.
        /// </summary>
        [EventPublication("RefreshNeeded")]
        public event EventHandler<EventArgs<object>> RefreshNeeded;

        /// <summary>
        /// Called by the builder after an edit of the Thing's fields.
        /// </summary>
        public void ThingChanged()
        {
            EventHandler<EventArgs<object>> handler = RefreshNeeded;
            if (handler != null)
            {
                handler(this, new EventArgs<object>(View.Thing));
            }
        }

        /// <summary>
        /// Published when a field of the Thing is chosen in the builder, so that Properties shows
        /// it (key, nullability, validations).
        /// </summary>
        [EventPublication(EventTopicNames.SelectedObjectChanged)]
        public event EventHandler<EventArgs<object>> SelectedObjectChanged;

        /// <summary>
        /// Called by the builder when the current cell moves to a field's row.
        /// </summary>
        public void FieldSelected(Scalar scalar)
        {
            EventHandler<EventArgs<object>> handler = SelectedObjectChanged;
            if (handler != null)
                handler(this, new EventArgs<object>(scalar));
        }

        [EventSubscription("AppSpaceActive", ThreadOption = ThreadOption.UserInterface)]
        public void OnAppSpaceActive(object sender, EventArgs<bool> e)
        {
            // The builder is hidden whenever the AppSpaceActive event arrives, whatever its
            // boolean payload.
            View.Show(false);
        }
    }
}
