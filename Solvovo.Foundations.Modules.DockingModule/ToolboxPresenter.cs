using System;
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

        protected override void OnViewSet()
        {
            _contextService = WorkItem.Services.Get<IContextService>();
        }

        /// <summary>
        /// Fills the action groups from the context's action types; nothing shows until a document
        /// is active.
        /// </summary>
        public override void OnViewReady()
        {
            if (_contextService != null)
                View.AddActions(_contextService.GetActionTypes());
            View.ClearShapePalette();
            View.HideAll();
        }

        /// <summary>
        /// An application was opened or closed: its action types may differ.
        /// </summary>
        [EventSubscription("AppSpaceActive", ThreadOption = ThreadOption.UserInterface)]
        public void OnAppSpaceActive(object sender, EventArgs<bool> e)
        {
            if (_contextService != null)
                View.AddActions(_contextService.GetActionTypes());
        }

        [EventSubscription("ActiveSmartPartTypeChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
            // The toolbox shows the groups of the active document's type; a thing view also gets
            // the palette of Thing shapes.
            _activeType = e.SmartPart.GetType();
            View.Show(_activeType.FullName);
            if (_activeType.FullName == Toolbox.ThingDocumentTypeName && _contextService != null)
                View.AddShapePalette(_contextService.ShapePalette);
            else
                View.ClearShapePalette();
        }
    }
}
