/*
 * Feeds the App explorer view lists of the context service's screens, actions and things, and
 * turns the view's Open and Remove requests into event broker publications. The presenter fetches
 * the service when the view is set, then refreshes all three lists when the view is ready, when
 * the app space changes, when a refresh or a new item is announced, and after any removal. Removal
 * is published, not performed here: OnRemoved hears the presenter's own removal topics, records
 * the item in _removed and refreshes, and Listed keeps that item out of every list.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DockingModule.Constants;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// Lists the context's screens, actions and things in the App explorer and publishes what the
    /// user opens or removes there.
    /// </summary>
    public class AppExplorerPresenter : Presenter<IAppExplorer>
    {
        /// <summary>
        /// Null until OnViewSet runs, or when the WorkItem has no such service; the list properties
        /// then return empty lists.
        /// </summary>
        private IContextService _contextService;
        /// <summary>
        /// The item just removed; left out of the lists even if the context still holds it.
        /// </summary>
        private object _removed;

        /// <summary>
        /// Raise skips any of these events that has no subscriber, since its handler is then null.
        /// </summary>
        [EventPublication(EventTopicNames.CreateScreenDocument)]
        public event EventHandler<EventArgs<ScreenDocumentContainer>> CreateScreenDocument;

        [EventPublication(EventTopicNames.SelectedObjectChanged)]
        public event EventHandler<EventArgs<object>> SelectedObjectChanged;

        [EventPublication(EventTopicNames.RemoveScreen)]
        public event EventHandler<EventArgs<ScreenDocumentContainer>> RemoveScreen;

        [EventPublication(EventTopicNames.RemoveAction)]
        public event EventHandler<EventArgs<FoundationAction>> RemoveAction;

        [EventPublication(EventTopicNames.RemoveThing)]
        public event EventHandler<EventArgs<Thing>> RemoveThing;

        protected override void OnViewSet()
        {
            _contextService = WorkItem.Services.Get<IContextService>();
        }

        public override void OnViewReady()
        {
            RefreshAll();
        }

        public List<ScreenDocumentContainer> Screens
        {
            // Each read builds a new list through Listed; without the service the list is empty.
            get { return Listed(_contextService != null ? _contextService.ScreenList : null); }
        }

        public List<FoundationAction> Actions
        {
            get { return Listed(_contextService != null ? _contextService.ActionList : null); }
        }

        public List<Thing> Things
        {
            get { return Listed(_contextService != null ? _contextService.ThingList : null); }
        }

        public void RefreshAll()
        {
            // Each refresh reads its property anew, so each list reflects the context at the
            // moment of that call.
            View.RefreshScreens();
            View.RefreshActions();
            View.RefreshThings();
        }

        /// <summary>
        /// A screen opens in its document; an action or a thing is shown in Properties (and a
        /// thing in the Thing builder).
        /// </summary>
        public void Open(object item)
        {
            // Any other kind of item, and null, publishes nothing.
            if (item is ScreenDocumentContainer)
                Raise(CreateScreenDocument, new EventArgs<ScreenDocumentContainer>((ScreenDocumentContainer)item));
            else if (item is FoundationAction || item is Thing)
                Raise(SelectedObjectChanged, new EventArgs<object>(item));
        }

        /// <summary>
        /// Publishes the removal; the document module takes the item out of the context and the
        /// open documents.
        /// </summary>
        public void Remove(object item)
        {
            // Type tests pick the topic, and an item of no listed type, or null, publishes
            // nothing. The view is refreshed by OnRemoved, which subscribes to these same topics.
            if (item is ScreenDocumentContainer)
                Raise(RemoveScreen, new EventArgs<ScreenDocumentContainer>((ScreenDocumentContainer)item));
            else if (item is FoundationAction)
                Raise(RemoveAction, new EventArgs<FoundationAction>((FoundationAction)item));
            else if (item is Thing)
                Raise(RemoveThing, new EventArgs<Thing>((Thing)item));
        }

        [EventSubscription(EventTopicNames.AppSpaceActive, ThreadOption = ThreadOption.UserInterface)]
        public void OnAppSpaceActive(object sender, EventArgs<bool> e)
        {
            // When the app space is inactive the view is hidden, but its lists are still rebuilt.
            View.Show(e.Data);
            RefreshAll();
        }

        [EventSubscription(EventTopicNames.RefreshNeeded, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.NewScreen, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.NewAction, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.NewThing, ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs e)
        {
            RefreshAll();
        }

        [EventSubscription(EventTopicNames.CreateScreenDocument, ThreadOption = ThreadOption.UserInterface)]
        public void OnCreateScreenDocument(object sender, EventArgs<ScreenDocumentContainer> e)
        {
            // Adds the screen at once, whoever published the topic, including this presenter's own
            // Open; AddNode skips a screen that already has a node.
            if (e.Data != null)
                View.AddNew(e.Data);
        }

        [EventSubscription(EventTopicNames.RemoveScreen, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.RemoveAction, ThreadOption = ThreadOption.UserInterface)]
        [EventSubscription(EventTopicNames.RemoveThing, ThreadOption = ThreadOption.UserInterface)]
        public void OnRemoved(object sender, EventArgs e)
        {
            // Subscribers run in turn, so the context may still hold the item here.
            if (e is EventArgs<ScreenDocumentContainer>)
                _removed = ((EventArgs<ScreenDocumentContainer>)e).Data;
            else if (e is EventArgs<FoundationAction>)
                _removed = ((EventArgs<FoundationAction>)e).Data;
            else if (e is EventArgs<Thing>)
                _removed = ((EventArgs<Thing>)e).Data;
            // Only the latest removed item is remembered: a second removal replaces it, so the
            // first item is listed again if the context still holds it.
            RefreshAll();
        }

        private List<T> Listed<T>(List<T> items)
        {
            // Items are compared by reference, so an equal but distinct object is still listed; a
            // null source list gives an empty result.
            List<T> listed = new List<T>();
            if (items != null)
                foreach (T item in items)
                    if (!ReferenceEquals(item, _removed))
                        listed.Add(item);
            return listed;
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            // A null handler means no subscriber, so nothing is raised.
            if (handler != null)
                handler(this, e);
        }
    }
}
