using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Syncfusion.Windows.Forms.Diagram;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;

using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Topics = Solvovo.Foundations.Infrastructure.Interface.Constants.EventTopicNames;

namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services
{
    /// <summary>
    /// The open project. The Things are the Domain's things; every other kind is kept by Guid.
    /// The active document and its selection follow the ActiveSmartPartTypeChanged and
    /// SelectedObjectChanged topics (or are set by the document controller).
    /// </summary>
    public class ContextService : IContextService
    {
        private XmlDocument _appDocument;
        private Dictionary<Guid, AppFlowDocumentContainer> _appFlows = new Dictionary<Guid, AppFlowDocumentContainer>();
        private Dictionary<Guid, ScreenDocumentContainer> _screens = new Dictionary<Guid, ScreenDocumentContainer>();
        private Dictionary<Guid, FoundationAction> _actions = new Dictionary<Guid, FoundationAction>();
        private Dictionary<Guid, ThingDocumentContainer> _thingViews = new Dictionary<Guid, ThingDocumentContainer>();
        private Dictionary<ActionClassification, List<ActionType>> _actionTypes = new Dictionary<ActionClassification, List<ActionType>>();
        private List<DataSource> _dataSources = new List<DataSource>();
        private Domain _domain = new Domain();
        private AppSpace _appSpace;
        private bool _applicationExists;
        private MetaDataList _databaseMetaData = new MetaDataList(null);
        private List<string> _hiddenToolTips = new List<string>();
        private DatabaseContext _databaseContext;
        private BusinessObjectContext _businessObjectContext;
        private SecurityContext _securityContext;

        private object _activeSmartPart;
        // the last selection of each document, so a document shows its own selection when it is active again
        private Dictionary<object, object> _selections = new Dictionary<object, object>();
        private object _activeObject;

        public ContextService()
        {
        }

        #region Active document

        /// <summary>
        /// A new palette on each call (the toolbox disposes the symbols of the palette it is given),
        /// holding the Thing symbol that is dragged onto thing views.
        /// </summary>
        public SymbolPalette ShapePalette
        {
            get
            {
                SymbolPalette palette = new SymbolPalette("Things");
                ThingSymbol symbol = new ThingSymbol();
                symbol.Name = "Thing";
                symbol.LabelText = "Thing";
                palette.AppendChild(symbol);
                return palette;
            }
        }

        public T GetActiveObject<T>()
        {
            return _activeObject is T ? (T)_activeObject : default(T);
        }

        /// <summary>
        /// The selected object of the active document.
        /// </summary>
        public object ActiveObject
        {
            get { return _activeObject; }
            set
            {
                _activeObject = value;
                if (_activeSmartPart != null)
                    _selections[_activeSmartPart] = value;
            }
        }

        /// <summary>
        /// The active document; setting it brings back the selection it had.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return _activeSmartPart; }
            set
            {
                _activeSmartPart = value;
                object selection = null;
                if (value != null)
                    _selections.TryGetValue(value, out selection);
                _activeObject = selection;
            }
        }

        public Type ActiveSmartPartType
        {
            get { return _activeSmartPart == null ? null : _activeSmartPart.GetType(); }
        }

        [EventSubscription(Topics.ActiveSmartPartTypeChanged)]
        public void OnActiveSmartPartTypeChanged(object sender, WorkspaceEventArgs e)
        {
            if (e.SmartPart != _activeSmartPart)
                ActiveSmartPart = e.SmartPart;
        }

        [EventSubscription(Topics.SelectedObjectChanged)]
        public void OnSelectedObjectChanged(object sender, EventArgs<object> e)
        {
            ActiveObject = e.Data;
        }

        #endregion

        public XmlDocument AppDocument
        {
            get { return _appDocument; }
            set { _appDocument = value; }
        }

        #region App flows

        public Dictionary<Guid, AppFlowDocumentContainer> GetAppFlows()
        {
            return _appFlows;
        }

        /// <summary>
        /// A new app flow named AppFlowN, its file in the application's folder.
        /// </summary>
        public AppFlowDocumentContainer AddAppFlow()
        {
            List<string> names = new List<string>();
            foreach (AppFlowDocumentContainer flow in _appFlows.Values)
                names.Add(flow.Name);
            string folder = _appSpace != null && _appSpace.AppSpacePath != null ? _appSpace.AppSpacePath : string.Empty;
            AppFlowDocumentContainer container = new AppFlowDocumentContainer(Path.Combine(folder, NextName("AppFlow", names) + ".xml"));
            AddAppFlow(Guid.NewGuid(), container);
            return container;
        }

        public void AddAppFlow(Guid guid, AppFlowDocumentContainer container)
        {
            container.Id = guid;
            _appFlows[guid] = container;
        }

        #endregion

        #region Screens

        public Dictionary<Guid, ScreenDocumentContainer> Screens
        {
            get { return _screens; }
        }

        public List<ScreenDocumentContainer> ScreenList
        {
            get { return new List<ScreenDocumentContainer>(_screens.Values); }
        }

        /// <summary>
        /// A new screen named ScreenN.
        /// </summary>
        public ScreenDocumentContainer AddScreen()
        {
            List<string> names = new List<string>();
            foreach (ScreenDocumentContainer screen in _screens.Values)
                names.Add(screen.Name);
            ScreenDocumentContainer container = new ScreenDocumentContainer(NextName("Screen", names));
            AddScreen(container);
            return container;
        }

        /// <summary>
        /// Keeps the screen by its Id, giving it one if it has none.
        /// </summary>
        public void AddScreen(ScreenDocumentContainer container)
        {
            if (container.Id == Guid.Empty)
                container.Id = Guid.NewGuid();
            if (container.Roles == null)
                container.Roles = new List<Role>();
            _screens[container.Id] = container;
        }

        public void Remove(ScreenDocumentContainer container)
        {
            _screens.Remove(container.Id);
        }

        /// <summary>
        /// The master screen, made (named Master) when there is none yet.
        /// </summary>
        public ScreenDocumentContainer AddMasterScreen()
        {
            foreach (ScreenDocumentContainer screen in _screens.Values)
                if (screen.IsMaster)
                    return screen;
            List<string> names = new List<string>();
            foreach (ScreenDocumentContainer screen in _screens.Values)
                names.Add(screen.Name);
            string name = names.Contains("Master") ? NextName("Master", names) : "Master";
            ScreenDocumentContainer container = new ScreenDocumentContainer(name);
            container.IsMaster = true;
            AddScreen(container);
            return container;
        }

        public bool UsingMasterScreen
        {
            get
            {
                foreach (ScreenDocumentContainer screen in _screens.Values)
                    if (screen.IsMaster)
                        return true;
                return false;
            }
        }

        #endregion

        #region Action types

        public Dictionary<ActionClassification, List<ActionType>> GetActionTypes()
        {
            return _actionTypes;
        }

        /// <summary>
        /// The first type added for the classification, or null when it has none.
        /// </summary>
        public ActionType GetDefaultActionType(ActionClassification classification)
        {
            List<ActionType> types;
            if (_actionTypes.TryGetValue(classification, out types) && types.Count > 0)
                return types[0];
            return null;
        }

        /// <summary>
        /// Adds the type to its classification; a type of the same name there is replaced.
        /// </summary>
        public void AddActionType(ActionType actionType)
        {
            List<ActionType> types;
            if (!_actionTypes.TryGetValue(actionType.Classification, out types))
            {
                types = new List<ActionType>();
                _actionTypes.Add(actionType.Classification, types);
            }
            int index = types.FindIndex(delegate(ActionType t) { return t.Name == actionType.Name; });
            if (index >= 0)
                types[index] = actionType;
            else
                types.Add(actionType);
        }

        public void AddActionTypes(List<ActionType> actionTypes)
        {
            foreach (ActionType actionType in actionTypes)
                AddActionType(actionType);
        }

        #endregion

        #region Actions

        public Dictionary<Guid, FoundationAction> Actions
        {
            get { return _actions; }
        }

        public List<FoundationAction> ActionList
        {
            get { return new List<FoundationAction>(_actions.Values); }
        }

        /// <summary>
        /// Keeps the action by its Id (replacing a reconfigured one) and returns it.
        /// </summary>
        public FoundationAction AddAction(FoundationAction action)
        {
            _actions[action.Id] = action;
            return action;
        }

        public void Remove(FoundationAction action)
        {
            _actions.Remove(action.Id);
        }

        /// <summary>
        /// ActionN with the lowest N no action holds.
        /// </summary>
        public string GetNextActionName()
        {
            List<string> names = new List<string>();
            foreach (FoundationAction action in _actions.Values)
                names.Add(action.Name);
            return NextName("Action", names);
        }

        #endregion

        #region Things

        /// <summary>
        /// The Domain's things by Id (a new dictionary on each read).
        /// </summary>
        public Dictionary<Guid, Thing> Things
        {
            get
            {
                Dictionary<Guid, Thing> things = new Dictionary<Guid, Thing>();
                foreach (Thing thing in _domain.Things)
                    things[thing.Id] = thing;
                return things;
            }
        }

        public List<Thing> ThingList
        {
            get { return new List<Thing>(_domain.Things); }
        }

        /// <summary>
        /// A new Thing named ThingN, added to the Domain.
        /// </summary>
        public Thing AddThing()
        {
            List<string> names = new List<string>();
            foreach (Thing thing in _domain.Things)
                names.Add(thing.Name);
            return AddThing(new Thing(NextName("Thing", names)));
        }

        public Thing AddThing(Thing thing)
        {
            if (!_domain.Things.Contains(thing))
                _domain.Things.Add(thing);
            return thing;
        }

        /// <summary>
        /// Takes the Thing out of the Domain and drops the relations the other Things had with it.
        /// </summary>
        public void Remove(Thing thing)
        {
            _domain.Things.Remove(thing);
            foreach (Thing other in _domain.Things)
                other.RemoveThingRelation(thing);
        }

        #endregion

        #region Thing views

        public Dictionary<Guid, ThingDocumentContainer> ThingViews
        {
            get { return _thingViews; }
        }

        public List<ThingDocumentContainer> ThingViewList
        {
            get { return new List<ThingDocumentContainer>(_thingViews.Values); }
        }

        /// <summary>
        /// A new thing view named ThingViewN.
        /// </summary>
        public ThingDocumentContainer AddThingView()
        {
            List<string> names = new List<string>();
            foreach (ThingDocumentContainer view in _thingViews.Values)
                names.Add(view.Name);
            return AddThingView(NextName("ThingView", names));
        }

        public void AddThingView(ThingDocumentContainer container)
        {
            if (container.Id == Guid.Empty)
                container.Id = Guid.NewGuid();
            _thingViews[container.Id] = container;
        }

        public ThingDocumentContainer AddThingView(string thingViewName)
        {
            ThingDocumentContainer container = new ThingDocumentContainer(thingViewName);
            AddThingView(container);
            return container;
        }

        public void Remove(ThingDocumentContainer container)
        {
            _thingViews.Remove(container.Id);
        }

        #endregion

        #region Application

        public List<DataSource> DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value ?? new List<DataSource>(); }
        }

        /// <summary>
        /// The model; its Things are the Things of this service.
        /// </summary>
        public Domain Domain
        {
            get { return _domain; }
            set { _domain = value ?? new Domain(); }
        }

        public AppSpace AppSpace
        {
            get { return _appSpace; }
            set { _appSpace = value; }
        }

        public bool ApplicationExists
        {
            get { return _applicationExists; }
            set { _applicationExists = value; }
        }

        public MetaDataList DatabaseMetaData
        {
            get { return _databaseMetaData; }
            set { _databaseMetaData = value ?? new MetaDataList(null); }
        }

        public DatabaseContext DatabaseContext
        {
            get { return _databaseContext; }
            set { _databaseContext = value; }
        }

        public BusinessObjectContext BusinessObjectContext
        {
            get { return _businessObjectContext; }
            set { _businessObjectContext = value; }
        }

        public SecurityContext SecurityContext
        {
            get { return _securityContext; }
            set { _securityContext = value; }
        }

        /// <summary>
        /// Forgets the open application: every collection is emptied and the contexts are dropped;
        /// the action types (the program's, not the application's) stay.
        /// </summary>
        public void Clear()
        {
            _appDocument = null;
            _appFlows.Clear();
            _screens.Clear();
            _actions.Clear();
            _thingViews.Clear();
            _dataSources = new List<DataSource>();
            _domain = new Domain();
            _appSpace = null;
            _applicationExists = false;
            _databaseMetaData = new MetaDataList(null);
            _hiddenToolTips.Clear();
            _databaseContext = null;
            _businessObjectContext = null;
            _securityContext = null;
            _selections.Clear();
            _activeSmartPart = null;
            _activeObject = null;
        }

        #endregion

        #region Tooltips

        public void HideToolTip(string key)
        {
            if (!_hiddenToolTips.Contains(key))
                _hiddenToolTips.Add(key);
        }

        public bool IsToolTipHidden(string key)
        {
            return _hiddenToolTips.Contains(key);
        }

        /// <summary>
        /// The keys of the hidden tooltips, as they are saved with the application.
        /// </summary>
        public List<string> HiddenToolTips
        {
            get { return _hiddenToolTips; }
        }

        /// <summary>
        /// Shows every tooltip again.
        /// </summary>
        public void ResetToolTips()
        {
            _hiddenToolTips.Clear();
        }

        #endregion

        /// <summary>
        /// prefix + the lowest number from 1 that gives a name not in names.
        /// </summary>
        private static string NextName(string prefix, List<string> names)
        {
            int i = 1;
            while (names.Contains(prefix + i))
                i++;
            return prefix + i;
        }
    }
}
