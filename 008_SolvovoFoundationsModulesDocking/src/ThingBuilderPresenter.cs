using Solvovo.Foundations.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using THG = Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public class ThingBuilderPresenter : Presenter<IThingBuilder>
    {
        /// <summary>
        /// Overwritten with the smart part's ToString on every workspace change.
        /// </summary>
        private string _activeType = "ThingBuilder";
        public ThingBuilderPresenter()
        {
        }

        public override void OnViewReady()
        {
        }

        public void OnCloseView()
        {
        }

        [EventSubscription("ActiveSmartPartTypeChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
            // Compares the smart part's type name as text; renaming that class stops this branch
            // from running.
            _activeType = e.SmartPart.ToString();

            if (_activeType == "Solvovo.Foundations.UI.ScreenControl")
            {
                // When the document has no Thing, a new one is created but never handed to the
                // view, so the builder keeps its previous contents.
                if (((ScreenDocumentBase)e.SmartPart).Thing == null)
                {
                    THG.Thing thing = new THG.Thing();
                }
                else
                {
                    View.Thing = ((ScreenDocumentBase)e.SmartPart).Thing;
                }
            }
        }

        [EventSubscription("RefreshNeeded", ThreadOption = ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, System.EventArgs e)
        {
        }

        [EventSubscription("SelectedObjectChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnSelectedObjectChanged(object sender, EventArgs<object> e)
        {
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
