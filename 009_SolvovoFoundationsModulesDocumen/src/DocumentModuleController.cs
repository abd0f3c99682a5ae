using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.DataInterrogator;
using System.Xml.XPath;
using System.Xml.Xsl;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.UI.Forms;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Actions.Contexts;
using Syncfusion.Windows.Forms.Diagram.Utilities;


namespace Solvovo.Foundations.Modules.DocumentModule
{
/// <summary>
/// CAB binds the [CommandHandler] methods here to commands by name, and binds the
/// [EventPublication] and [EventSubscription] members to topics by name. Both names resolve through
/// this module's Constants classes.
/// </summary>
public class DocumentModuleController : WorkItemController
{
///<summary>Fires event ActiveSmartPartTypeChanged.</summary>
[EventPublication(EventTopicNames.ActiveSmartPartTypeChanged)]
public event System.EventHandler<WorkspaceEventArgs> ActiveSmartPartTypeChanged;

///<summary>Fires event ActiveDiagramChanged.</summary>
[EventPublication(EventTopicNames.ActiveDiagramChanged)]
public event System.EventHandler<EventArgs<Syncfusion.Windows.Forms.Diagram.Controls.Diagram>> ActiveDiagramChanged;

///<summary>Fires event AppSpaceActive.</summary>
[EventPublication(EventTopicNames.AppSpaceActive)]
public event System.EventHandler<EventArgs<bool>> AppSpaceActive;

///<summary>Fires event CloseAppSpace.</summary>
[EventPublication(EventTopicNames.CloseAppSpace)]
public event System.EventHandler CloseAppSpace;

///<summary>Fires event RefreshNeeded.</summary>
[EventPublication(EventTopicNames.RefreshNeeded)]
public event System.EventHandler RefreshNeeded;

// context service used to save data between documents
IContextService _contextService;
INameValidationService _nameValidationService;
TabbedMDIWorkspace _workspace;

/// <summary>
/// This list is kept so its menu items can be passed as one group to EnableDisableMenuItems or
/// ShowHideMenuItems.
/// </summary>
List<BarItem> _appSpaceMenuItems;
/// <summary>
/// This list is kept so the print items can be enabled, disabled, shown or hidden together.
/// </summary>
List<BarItem> _printMenuItems;

/// <summary>
/// The type is fully qualified because System.Windows.Forms also declares a ProgressBar, and the
/// short name would be ambiguous.
/// </summary>
private Solvovo.Foundations.UI.Forms.ProgressBar progressBarForm; // splash screen form
IDocument _activeSmartPart;

public DocumentModuleController()
{
}

public override void Run()
{
}

///<summary>Takes action on event ShellShown.</summary>
[EventSubscription(EventTopicNames.ShellShown, ThreadOption.UserInterface)]
public void ShowGettingStarted(Object sender, System.EventArgs e)
{
}

private void start_Closed(object sender, EventArgs e)
{
}

private void ExtendMenu()
{
}

private void AddViews()
{
}

/// <summary>
/// WorkspaceCancelEventArgs lets this handler veto the close by setting Cancel.
/// </summary>
private void ModuleController_SmartPartClosing(object sender, WorkspaceCancelEventArgs e)
{
}

private void ModuleController_SmartPartActivated(object sender, WorkspaceEventArgs e)
{
}

private void CreateFileMenu()
{
}


private void CreatePrintMenu()
{
}

private void CreateWindowMenu()
{
}

private void CreateBuildMenu()
{
}

private void CreateToolsMenu()
{
}

private void CreateHelpMenu()
{
}


/// <summary>
/// CAB calls this one method for five different commands. Anything that tells them apart must come
/// from the arguments.
/// </summary>
[CommandHandler(CommandNames.NewApplication)]
[CommandHandler(CommandNames.CreateNewScreen)]
[CommandHandler(CommandNames.CreateNewThingView)]
[CommandHandler(CommandNames.CreateNewAction)]
[CommandHandler(CommandNames.CreateNewThing)]
public void OnFileNew(System.Object sender, System.EventArgs e)
{
    string commandName = sender is Command ? ((Command)sender).Name : null;
    if (commandName == CommandNames.NewApplication)
        NewApplication(true);
    else if (commandName == CommandNames.CreateNewThing)
        CreateNewThing();
    else if (commandName == CommandNames.CreateNewThingView)
        CreateNewThingView();
    else if (commandName == CommandNames.CreateNewScreen)
        CreateNewScreen();
    else if (commandName == CommandNames.CreateNewAction)
        CreateNewAction();
}

private void CreateNewThing()
{
}

private void CreateNewThingView()
{
}

private void CreateNewScreen()
{
}

private void CreateNewAction()
{
}

/// <summary>
/// Print preview, print and page setup all arrive at this single handler.
/// </summary>
[CommandHandler(CommandNames.PrintPreview)]
[CommandHandler(CommandNames.Print)]
[CommandHandler(CommandNames.PageSetup)]
public void OnPrintDocument(System.Object sender, System.EventArgs e)
{
}

private void NewApplication(bool editDataSources)
{
}

private void AddMasterScreen()
{
}

[CommandHandler(CommandNames.SaveDocumentAs)]
public void OnSaveDocumentAs(System.Object sender, System.EventArgs e)
{
}

/// Save the document associated with the current smart part.
[CommandHandler(CommandNames.SaveDocument)]
public void OnSaveDocument(System.Object sender, System.EventArgs e)
{
}

/// Loads the application file.
[CommandHandler(CommandNames.OpenDocument)]
public void OnOpenDocument(System.Object sender, System.EventArgs e)
{
}

/// <summary>
/// No ThreadOption is given, so this runs on whatever thread publishes OpenFile. Any UI work here
/// relies on that publisher being on the UI thread.
/// </summary>
[EventSubscription(EventTopicNames.OpenFile)]
public void OnOpenApplicationFile(System.Object sender, EventArgs<string> e)
{
}

[CommandHandler(CommandNames.Cascade)]
public void OnWindowCascadeClick(System.Object sender, System.EventArgs e)
{
}

[CommandHandler(CommandNames.TileHorizontal)]
public void OnWindowTileHorizontallyClick(System.Object sender, System.EventArgs e)
{
}

[CommandHandler(CommandNames.TileVertical)]
public void OnWindowTileVerticallyClick(System.Object sender, System.EventArgs e)
{
}

[CommandHandler(CommandNames.Tabbed)]
public void OnTabbedClick(System.Object sender, System.EventArgs e)
{
}

[CommandHandler(CommandNames.DataSources)]
public void OnDataSources(Object sender, EventArgs e)
{
}

private void EditDataSources()
{
}

#region Options menu

[CommandHandler(CommandNames.DatabaseOptions)]
public void OnDatabaseOptions(Object sender, EventArgs e)
{
}

[CommandHandler(CommandNames.BusinessOptions)]
public void OnBusinessOptions(Object sender, EventArgs e)
{
}


private bool ReconfigureAction(FoundationAction action)
{
return true;
}
#endregion


/// <summary>
/// MagicButton is not declared in this module's CommandNames, so it resolves to the inherited
/// infrastructure constant.
/// </summary>
[CommandHandler(CommandNames.MagicButton)]
public void OnMagicButtonClick(Object sender, EventArgs e)
{
}

/// <summary>
/// RunWorkerCompleted is raised on the thread that started the worker when that thread has a
/// synchronization context. From the UI thread it is therefore safe to update forms here.
/// </summary>
void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
{
}


/// <summary>
/// This method is static and has no access to instance state. Input must come through e.Argument,
/// and the result must leave through e.Result.
/// </summary>
static void worker_DoWork(object sender, DoWorkEventArgs e)
{
}

[CommandHandler(CommandNames.CreateCrudActionsAndScreens)]
public void OnCreateCrudActionsAndScreensClick(object sender, EventArgs e)
{
}

[CommandHandler(CommandNames.ResetToolTips)]
public void OnResetToolTips(object sender, EventArgs e)
{
}


#region Help Menu

[CommandHandler(CommandNames.About)]
[CommandHandler(CommandNames.HelpContents)]
public void OnHelpClick(System.Object sender, System.EventArgs e)
{
}

#endregion

[CommandHandler(CommandNames.ImportThings)]
public void OnImportThingsClick(System.Object sender, System.EventArgs e)
{
}

[CommandHandler(CommandNames.SecurityOptions)]
public void OnSecurityOptions(Object sender, EventArgs e)
{
}

#region Event Subscriptions
/// <summary>
/// This controller also publishes AppSpaceActive, so raising it calls back into this subscriber.
/// The subscriber must not raise it again, or the two will loop.
/// </summary>
[EventSubscription(EventTopicNames.AppSpaceActive, ThreadOption.UserInterface)]
public void OnAppSpaceActive(object sender, EventArgs<bool> e)
{
}

/// <summary>
/// ThreadOption.UserInterface delivers this on the UI thread, so a document control can be created
/// here whichever thread fired the topic.
/// </summary>
[EventSubscription(EventTopicNames.CreateAppFlowDocument, ThreadOption.UserInterface)]
public void OnCreateAppFlowDocument(object sender, EventArgs e)
{
}


[EventSubscription(EventTopicNames.CreateThingDocument, ThreadOption.UserInterface)]
public void OnCreateThingDocument(object sender, EventArgs<ThingDocumentContainer> e)
{
}

[EventSubscription(EventTopicNames.CreateScreenDocument, ThreadOption.UserInterface)]
public void OnCreateScreenDocument(object sender, EventArgs<ScreenDocumentContainer> e)
{
}

[EventSubscription(EventTopicNames.RemoveAction, ThreadOption.UserInterface)]
public void OnRemoveAction(object sender, EventArgs<FoundationAction> e)
{

}

[EventSubscription(EventTopicNames.RemoveThing, ThreadOption.UserInterface)]
public void OnRemoveThing(object sender, EventArgs<Thing> e)
{
}

#endregion

/// <summary>
/// Enabling keeps the items visible but greyed out, while ShowHideMenuItems removes them from view.
/// </summary>
private void EnableDisableMenuItems(List<BarItem> barItems, bool enabled)
{
}

private void ShowHideMenuItems(List<BarItem> barItems, bool visible)
{
}

/// <summary>
/// Screen is fully qualified because System.Windows.Forms.Screen would otherwise be picked up by
/// the using directive.
/// </summary>
private List<Solvovo.Foundations.FoundationBlocks.Screens.Screen> GetScreenList()
{
return null;
}

private void MakeFileDisplay(GenerationOutput output)
{
}

private void chooseDbAndTableForm_EditDataSources(object sender, EventArgs e)
{
}

private void AddDatasourceToContextService(DataSource source)
{
}

private void MakeCrudActionsWithUserInput(Domain domain)
{
}

private void ValidateNamesInDomain(Domain domain)
{
}

/// <summary>
/// The shape INameable to INameable matches Converter&lt;INameable, INameable&gt;, so this method
/// can be passed to List&lt;T&gt;.ConvertAll.
/// </summary>
private static INameable INameableConverter(INameable nameable)
{
return null;
}

/// <summary>
/// Renames invalid namables in the given list.
/// </summary>
private void RequestRenameOfInvalidNamables(List<INameable> inNameables)
{
}

/// <summary>
/// Validates the given list of nameables. Returns the ones that are invalid.
/// </summary>
private List<INameable> ValidateNameables(List<INameable> nameables)
{
return null;
}

/// <summary>
/// Makes the CRUD actions for the given list of things.
/// </summary>
private void MakeCrudActionsFromThingList(List<Thing> thingList)
{
}



#region Protected Methods

///<summary>
/// Raises the Active Smart Part Type Changed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnActiveSmartPartTypeChanged(WorkspaceEventArgs e)
{
}

///<summary>
/// Raises the Active Diagram Changed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnActiveDiagramChanged(EventArgs<Syncfusion.Windows.Forms.Diagram.Controls.Diagram> e)
{
}

///<summary>
/// Raises the App Space Active event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnAppSpaceActive(EventArgs<bool> e)
{
}

///<summary>
/// Raises the Close App Space event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnCloseAppSpace(System.EventArgs e)
{
}

///<summary>
/// Raises the View Refresh Needed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnRefreshNeeded(EventArgs<object> e)
{
}
#endregion

} // end class
} // end namespace
