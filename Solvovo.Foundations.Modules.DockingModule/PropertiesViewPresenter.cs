/*
 * Presenter that keeps the properties view showing the right object and checks renames made in it.
 * Three event broker topics reset the view: RefreshNeeded and a change of active document read the
 * active object from the context service, and SelectedObjectChanged shows the object it carries.
 * Each edit the view reports passes through PropertyChanged, which checks a changed Name property
 * with the name validation service, restores the old name if it is refused, and always ends by
 * publishing RefreshNeeded.
 */
using System;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public class PropertiesViewPresenter : Presenter<IPropertiesView>
    {
        private Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.IContextService _contextService;
        private INameValidationService _nameValidationService;

        public PropertiesViewPresenter()
        {
        }

        /// <summary>
        /// Takes the services from the presenter's WorkItem as soon as the view is joined, so the
        /// subscriptions work even before the view loads.
        /// </summary>
        protected override void OnViewSet()
        {
            _contextService = WorkItem.Services.Get<IContextService>();
            _nameValidationService = WorkItem.Services.Get<INameValidationService>();
        }

        /// <summary>
        /// Shows the active document's selected object, if there is one.
        /// </summary>
        public override void OnViewReady()
        {
            // The context service may be absent from the WorkItem, in which case nothing is
            // assigned.
            if (_contextService != null)
                View.SelectedObject = _contextService.GetActiveObject<object>();
        }

        public void OnCloseView()
        {
        }

        /// <summary>
        /// ThreadOption.UserInterface delivers these handlers on the UI thread, where the grid can
        /// be written.
        /// </summary>
        [EventSubscription("RefreshNeeded", ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, System.EventArgs e)
        {
            View.SelectedObject = _contextService.GetActiveObject<object>();
        }

        [EventSubscription("SelectedObjectChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnSelectedObjectChanged(object sender, EventArgs<object> e)
        {
            // The carried object is shown as is; null data empties the grid.
            View.SelectedObject = e.Data;
        }

        [EventSubscription("ActiveSmartPartTypeChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
            // Another document became active: the grid shows its selection, or nothing.
            View.SelectedObject = _contextService != null ? _contextService.GetActiveObject<object>() : null;
        }

        [EventPublication("RefreshNeeded")]
        public event EventHandler<EventArgs<object>> RefreshNeeded;

        public void PropertyChanged(System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // A name that clashes (or is empty or a reserved word) is refused and the old one kept.
            if (_nameValidationService != null && e.ChangedItem != null && e.ChangedItem.PropertyDescriptor != null && e.ChangedItem.PropertyDescriptor.Name == "Name")
            {
                // The old value comes from the view's own record of the row before editing; both
                // values go through "as string", so non-string values arrive as null.
                NameValidationError error = _nameValidationService.CheckNewName(e.OldValue as string, e.ChangedItem.Value as string, View.SelectedObject);
                if (error.HasError)
                {
                    // The old name is written back through the property descriptor onto the object
                    // itself, not only onto the grid row.
                    e.ChangedItem.PropertyDescriptor.SetValue(View.SelectedObject, e.OldValue);
                    Solvovo.Foundations.UI.Forms.AfMessageBox.Show(error.Message, Solvovo.Foundations.UI.Constants.ErrorMessages.NamingError);
                }
            }
            // Published after every reported edit, refused or not, with null data; this calls the
            // one-argument overload below, not the subscription handler above.
            OnRefreshNeeded(new EventArgs<object>(null));

        }

        protected virtual void OnRefreshNeeded(EventArgs<object> e)
        {
            // The delegate is copied to a local so the null check and the call use the same one.
            EventHandler<EventArgs<object>> handler = RefreshNeeded;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
