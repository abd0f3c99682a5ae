/*
 * Contract for an explorer that reloads its screens, actions and Things one category at a time,
 * takes one new Thing, action or screen container at a time, and can be shown or hidden.
 */
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public enum NodeType
    {
        ScreenRoot,
        Screen,
        ActionRoot,
        Action,
        ActionType,
        ThingRoot,
        Thing,
        None
    }

    public interface IAppExplorer
    {
        void RefreshScreens();
        void RefreshActions();
        void RefreshThings();

        void AddNew(Thing thing);
        void AddNew(FoundationAction action);
        void AddNew(ScreenDocumentContainer container);

        void Show(bool show);
    }
}
