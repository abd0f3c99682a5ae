/*
 * Builds the App views lists from the context service, taking app flows from GetAppFlows and thing
 * views from ThingViewList, and publishes the document-opening topics when the view asks to open
 * an item, an app flow or the domain. The lists are refreshed when the view is ready, on app space
 * changes, on refresh and new-item topics, and after every CreateAppFlowDocument publication. A
 * thing view is added directly when CreateThingDocument is published.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DockingModule.Constants;
using Solvovo.Foundations.FoundationBlocks;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// Lists the context's app flows and thing views in the App views pane and publishes the
    /// topics that open their documents, or the domain diagram.
    /// </summary>
    public class AppViewsPresenter : Presenter<IAppViews>
    {
        /// <summary>
        /// Taken from the WorkItem's services when the view is set. While it is null, RefreshAll
        /// shows empty branches and OpenDomain publishes a null Domain.
        /// </summary>
        private IContextService _contextService;

        [EventPublication(EventTopicNames.CreateAppFlowDocument)]
        public event EventHandler<EventArgs<AppFlowDocumentContainer>> CreateAppFlowDocument;

        [EventPublication(EventTopicNames.CreateThingDocument)]
        public event EventHandler<EventArgs<ThingDocumentContainer>> CreateThingDocument;

        [EventPublication(EventTopicNames.CreateDomainDocument)]
        public event EventHandler<EventArgs<Domain>> CreateDomainDocument;

        protected override void OnViewSet()
        {
            _contextService = WorkItem.Services.Get<IContextService>();
        }

        public override void OnViewReady()
        {
            RefreshAll();
        }

        public void RefreshAll()
        {
            // The view always receives lists, empty when the service or its collections are
            // missing, so its Fill never sees null.
            List<AppFlowDocumentContainer> appFlows = new List<AppFlowDocumentContainer>();
            List<ThingDocumentContainer> thingViews = new List<ThingDocumentContainer>();
            if (_contextService != null)
            {
                Dictionary<Guid, AppFlowDocumentContainer> flows = _contextService.GetAppFlows();
                if (flows != null)
                    appFlows.AddRange(flows.Values);
                if (_contextService.ThingViewList != null)
                    thingViews.AddRange(_contextService.ThingViewList);
            }
            View.RefreshAppFlows(appFlows);
            View.RefreshThingViews(thingViews);
        }

        public void Open(object container)
        {
            // Each publication checks for a subscriber first; any other container type, or null,
            // does nothing.
            if (container is AppFlowDocumentContainer && CreateAppFlowDocument != null)
                CreateAppFlowDocument(this, new EventArgs<AppFlowDocumentContainer>((AppFlowDocumentContainer)container));
            else if (container is ThingDocumentContainer && CreateThingDocument != null)
                CreateThingDocument(this, new EventArgs<ThingDocumentContainer>((ThingDocumentContainer)container));
        }

        /// <summary>
        /// Opens the application's first app flow, or a new one when it has none.
        /// </summary>
        public void OpenAppFlow()
        {
            if (CreateAppFlowDocument != null)
                CreateAppFlowDocument(this, new EventArgs<AppFlowDocumentContainer>(null));
        }

        public void OpenDomain()
        {
            if (CreateDomainDocument != null)
                CreateDomainDocument(this, new EventArgs<Domain>(_contextService != null ? _contextService.Domain : null));
        }

        [EventSubscription(EventTopicNames.AppSpaceActive, ThreadOption = ThreadOption.UserInterface)]
        public void OnAppSpaceActive(object sender, EventArgs<bool> e)
        {
            View.Show(e.Data);
            RefreshAll();
        }

        [EventSubscription(EventTopicNames.RefreshNeeded, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.NewAppFlow, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.NewThingView, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.CreateAppFlowDocument, ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs e)
        {
            RefreshAll();
        }

        [EventSubscription(EventTopicNames.CreateThingDocument, ThreadOption = ThreadOption.UserInterface)]
        public void OnCreateThingDocument(object sender, EventArgs<ThingDocumentContainer> e)
        {
            // A thing view opened from anywhere is added, and AddThingView skips one that is
            // already listed.
            if (e.Data != null)
                View.AddThingView(e.Data);
        }
    }
}
