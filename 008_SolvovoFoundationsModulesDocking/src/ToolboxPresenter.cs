using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public class ToolboxPresenter : Presenter<IToolbox>
    {
        private Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.IContextService _contextService;
        private System.Type _activeType;

        public ToolboxPresenter()
        {
        }

        public override void OnViewReady()
        {
        }

        public void OnCloseView()
        {
            // Reloads the shape palette from the context service when the view closes; this throws
            // if the service was never set.
            View.AddShapePalette(_contextService.ShapePalette);
        }

        [EventSubscription("ActiveSmartPartTypeChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
        }
    }
}
