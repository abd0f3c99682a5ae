using System;
using System.Collections.Generic;
using System.Xml;
using Syncfusion.Windows.Forms.Diagram;

using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services
{
    /// <summary>
    /// Holds the open project, keyed by Guid per item kind, with matching list views.
    /// </summary>
    public interface IContextService
    {
        /// <summary>
        /// The palette of Thing symbols that the toolbox offers for thing views.
        /// </summary>
        SymbolPalette ShapePalette { get; }

        /// <summary>
        /// The selected object of the active document, if it is a T.
        /// </summary>
        T GetActiveObject<T>();

        XmlDocument AppDocument { get; set; }
        /// <summary>
        /// Returns every app flow currently held, keyed by Guid.
        /// </summary>
        Dictionary<Guid, AppFlowDocumentContainer> GetAppFlows();
        AppFlowDocumentContainer AddAppFlow();
        /// <summary>
        /// Registers an existing flow under the given Guid.
        /// </summary>
        void AddAppFlow(Guid guid, AppFlowDocumentContainer container);

        Dictionary<Guid, ScreenDocumentContainer> Screens { get; }
        List<ScreenDocumentContainer> ScreenList { get; }
        ScreenDocumentContainer AddScreen();
        void AddScreen(ScreenDocumentContainer container);
        /// <summary>
        /// Overloads of Remove are chosen by argument type; each removes from its own collection.
        /// </summary>
        void Remove(ScreenDocumentContainer container);

        ScreenDocumentContainer AddMasterScreen();
        /// <summary>
        /// Reports whether a master screen is in use for the project.
        /// </summary>
        bool UsingMasterScreen { get; }

        Dictionary<ActionClassification, List<ActionType>> GetActionTypes();
        /// <summary>
        /// Gives the action type to use when none is chosen for the classification.
        /// </summary>
        ActionType GetDefaultActionType(ActionClassification classification);
        void AddActionType(ActionType actionType);
        void AddActionTypes(List<ActionType> actionTypes);

        Dictionary<Guid, FoundationAction> Actions { get; }
        List<FoundationAction> ActionList { get; }
        FoundationAction AddAction(FoundationAction action);
        void Remove(FoundationAction action);
        /// <summary>
        /// Supplies a name for a new action, to be passed to AddAction.
        /// </summary>
        string GetNextActionName();

        Dictionary<Guid, Thing> Things { get; }
        List<Thing> ThingList { get; }
        Thing AddThing();
        Thing AddThing(Thing thing);
        void Remove(Thing thing);

        Dictionary<Guid, ThingDocumentContainer> ThingViews { get; }
        List<ThingDocumentContainer> ThingViewList { get; }
        ThingDocumentContainer AddThingView();
        void AddThingView(ThingDocumentContainer container);
        ThingDocumentContainer AddThingView(string thingViewName);
        void Remove(ThingDocumentContainer container);

        List<DataSource> DataSources { get; set; }
        Domain Domain { get; set; }
        Type ActiveSmartPartType { get; }
        AppSpace AppSpace { get; set; }
        bool ApplicationExists { get; set; }
        MetaDataList DatabaseMetaData { get; set; }
        /// <summary>
        /// Tooltips are tracked by string key; IsToolTipHidden reports keys hidden here.
        /// </summary>
        void HideToolTip(string key);
        bool IsToolTipHidden(string key);    
        /// <summary>
        /// Shows every tooltip again.
        /// </summary>
        void ResetToolTips();

        /// <summary>
        /// The active document; ActiveSmartPartType is its type. Setting it brings back the
        /// selection that document had.
        /// </summary>
        object ActiveSmartPart { get; set; }
        /// <summary>
        /// The selected object of the active document (what GetActiveObject returns).
        /// </summary>
        object ActiveObject { get; set; }

        /// <summary>
        /// Forgets the open application (its items, data sources, domain, contexts and hidden
        /// tooltips); the action types stay.
        /// </summary>
        void Clear();
        /// <summary>
        /// The keys of the hidden tooltips (the list itself: clearing it shows them all again).
        /// </summary>
        List<string> HiddenToolTips { get; }

        /// <summary>
        /// The options of the open application (saved in its file; a new application starts from
        /// the user's defaults).
        /// </summary>
        DatabaseContext DatabaseContext { get; set; }
        BusinessObjectContext BusinessObjectContext { get; set; }
        Solvovo.Foundations.FoundationBlocks.Security.SecurityContext SecurityContext { get; set; }
    }
}
