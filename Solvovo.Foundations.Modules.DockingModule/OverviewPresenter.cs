using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.DockingModule.Constants;
using Microsoft.Practices.CompositeUI.EventBroker;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// Gives the Overview pane the diagram of the active document.
    /// </summary>
    public class OverviewPresenter : Presenter<IOverview>
    {
        [EventSubscription(EventTopicNames.ActiveDiagramChanged, ThreadOption = ThreadOption.UserInterface)]
        public void OnActiveDiagramChanged(object sender, EventArgs<Diagram> e)
        {
            View.CurrentDiagram = e.Data;
        }

        /// <summary>
        /// With no application open there is no diagram to show.
        /// </summary>
        [EventSubscription(EventTopicNames.AppSpaceActive, ThreadOption = ThreadOption.UserInterface)]
        public void OnAppSpaceActive(object sender, EventArgs<bool> e)
        {
            if (!e.Data)
                View.CurrentDiagram = null;
        }
    }
}
