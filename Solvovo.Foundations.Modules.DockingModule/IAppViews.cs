/*
 * View contract for app flow and Thing view lists: each refresh takes a whole list, single Thing
 * views are added, and the view shows or hides.
 */
using System.Collections.Generic;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public interface IAppViews
    {
        void RefreshAppFlows(List<AppFlowDocumentContainer> appFlows);
        void RefreshThingViews(List<ThingDocumentContainer> thingViews);

        void AddThingView(ThingDocumentContainer container);

        void Show(bool show);
    }
}
