namespace Solvovo.Foundations.Infrastructure.Interface.Constants
{
    public class EventTopicNames
    {
        public const string StatusUpdate = "StatusUpdate";

        public const string ActiveDiagramChanged = "ActiveDiagramChanged";

        public const string AppFlowDoubleClick = "AppFlowDoubleClick"; 

        public const string ActiveSmartPartTypeChanged = "ActiveSmartPartTypeChanged";

        public const string NewAppFlow = "NewAppFlow";

        public const string NewThing = "NewThing";

        public const string NewScreen = "NewScreen";

        public const string CreateAppFlowDocument = "CreateAppFlowDocument";

        public const string CreateThingDocument = "CreateThingDocument";
        
        public const string NewThingView = "NewThingView";

        public const string RefreshNeeded = "RefreshNeeded";

        public const string CreateScreenDocument = "CreateScreenDocument";

        public const string NewAction = "NewAction";

        public const string SelectedObjectChanged = "SelectedObjectChanged";

        public const string AppSpaceActive = "AppSpaceActive";

        public const string CloseAppSpace = "CloseAppSpace";

        public const string ShellShown = "ShellShown";

        public const string OpenFile = "OpenFile";

        public const string RemoveAction = "RemoveAction";

        public const string RemoveScreen = "RemoveScreen";

        public const string RemoveThing = "RemoveThing";

    }
}
