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
_appSpaceMenuItems = new List<BarItem>();
_printMenuItems = new List<BarItem>();
}

/// <summary>
/// Takes the services and the document workspace from the WorkItem, follows the workspace's
/// activation and closing, and builds the menus; the items that need an application stay
/// disabled until one is open, the print items until a diagram document is active.
/// </summary>
public override void Run()
{
_contextService = WorkItem.Services.Get<IContextService>(true);
_nameValidationService = WorkItem.Services.Get<INameValidationService>(true);
_workspace = (TabbedMDIWorkspace)WorkItem.Workspaces[WorkspaceNames.TabbedMdiWorkspace];
_workspace.SmartPartActivated += ModuleController_SmartPartActivated;
_workspace.SmartPartClosing += ModuleController_SmartPartClosing;
ExtendMenu();
AddViews();
EnableDisableMenuItems(_appSpaceMenuItems, _contextService.ApplicationExists);
EnableDisableMenuItems(_printMenuItems, false);
}

///<summary>Takes action on event ShellShown.</summary>
/// <remarks>Shows the getting-started form over the shell unless an application is already
/// open (a file given on the command line is opened before the shell publishes ShellShown).</remarks>
[EventSubscription(EventTopicNames.ShellShown, ThreadOption.UserInterface)]
public void ShowGettingStarted(Object sender, System.EventArgs e)
{
if (_contextService.ApplicationExists)
    return;
GettingStarted start = new GettingStarted();
start.Closed += start_Closed;
start.Show(sender as IWin32Window);
}

/// <summary>
/// Runs the command the user chose on the getting-started form.
/// </summary>
private void start_Closed(object sender, EventArgs e)
{
GettingStarted start = (GettingStarted)sender;
start.Closed -= start_Closed;
if (start.Choice == GettingStartedChoice.NewApplication)
    WorkItem.Commands[CommandNames.NewApplication].Execute();
else if (start.Choice == GettingStartedChoice.OpenFile)
    WorkItem.Commands[CommandNames.OpenDocument].Execute();
}

private void ExtendMenu()
{
CreateFileMenu();
CreateWindowMenu();
CreateBuildMenu();
CreateToolsMenu();
CreateHelpMenu();
}

/// <summary>
/// This module's views are its documents, opened on demand in the tabbed MDI workspace; the
/// docked panes belong to the docking module. No view is shown at start.
/// </summary>
private void AddViews()
{
}

/// <summary>
/// Puts a new item with <paramref name="text"/> under the site and makes its Click fire the
/// command.
/// </summary>
private BarItem AddMenuItem(string siteName, string commandName, string text)
{
BarItem item = new BarItem(text);
WorkItem.UIExtensionSites[siteName].Add(item);
WorkItem.Commands[commandName].AddInvoker(item, "Click");
return item;
}

/// <summary>
/// WorkspaceCancelEventArgs lets this handler veto the close by setting Cancel. Closing a
/// document of a changed application asks to save it; Cancel keeps the document open.
/// </summary>
private void ModuleController_SmartPartClosing(object sender, WorkspaceCancelEventArgs e)
{
if (_closingApplication || !(e.SmartPart is IDocument) || !_contextService.ApplicationExists)
    return;
if (!AskToSaveApplication())
    e.Cancel = true;
}

/// <summary>
/// The activated document becomes the active one: the panes follow its type and diagram, and the
/// print items are enabled while it shows a diagram.
/// </summary>
private void ModuleController_SmartPartActivated(object sender, WorkspaceEventArgs e)
{
_activeSmartPart = e.SmartPart as IDocument;
Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram = _activeSmartPart != null ? _activeSmartPart.Diagram : null;
EnableDisableMenuItems(_printMenuItems, diagram != null);
OnActiveSmartPartTypeChanged(e);
OnActiveDiagramChanged(new EventArgs<Syncfusion.Windows.Forms.Diagram.Controls.Diagram>(diagram));
}

/// <summary>
/// File menu: new items, open, save, the print items, exit; New, Open, Save and Save All also
/// on the file toolbar.
/// </summary>
private void CreateFileMenu()
{
AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.NewApplication, "New " + MenuItemNames.Application + "...");
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.CreateNewThing, "New Thing"));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.CreateNewThingView, "New Thing View"));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.CreateNewScreen, "New " + MenuItemNames.Screen));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.CreateNewAction, "New Action..."));
AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.OpenDocument, "Open...");
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.SaveDocument, "Save"));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.SaveDocumentAs, "Save As..."));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.SaveAll, "Save All"));
CreatePrintMenu();
AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.CloseApplication, "Exit");

AddMenuItem(UIExtensionSiteNames.FileToolbar, CommandNames.NewApplication, "New");
AddMenuItem(UIExtensionSiteNames.FileToolbar, CommandNames.OpenDocument, "Open");
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileToolbar, CommandNames.SaveDocument, "Save"));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileToolbar, CommandNames.SaveAll, "Save All"));
}


private void CreatePrintMenu()
{
_printMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.PageSetup, "Page Setup..."));
_printMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.PrintPreview, "Print Preview..."));
_printMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileMenu, CommandNames.Print, "Print..."));
}

private void CreateWindowMenu()
{
AddMenuItem(UIExtensionSiteNames.WindowMenu, CommandNames.Cascade, "Cascade");
AddMenuItem(UIExtensionSiteNames.WindowMenu, CommandNames.TileHorizontal, "Tile Horizontally");
AddMenuItem(UIExtensionSiteNames.WindowMenu, CommandNames.TileVertical, "Tile Vertically");
AddMenuItem(UIExtensionSiteNames.WindowMenu, CommandNames.Tabbed, "Tabbed");
}

/// <summary>
/// Build menu and the build button of the file toolbar: both run MagicButton.
/// </summary>
private void CreateBuildMenu()
{
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.BuildMenu, CommandNames.MagicButton, "Build Application"));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.FileToolbar, CommandNames.MagicButton, "Build"));
}

/// <summary>
/// Tools menu: data sources, options, import, CRUD, tooltips. DiagramNodeAdded is a command the
/// documents fire, not a user action: its item stays hidden.
/// </summary>
private void CreateToolsMenu()
{
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.DataSources, "Data Sources..."));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.DatabaseOptions, "Database Options..."));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.BusinessOptions, "Business Object Options..."));
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.SecurityOptions, "Security Options..."));
AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.ImportThings, "Import Things...");
_appSpaceMenuItems.Add(AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.CreateCrudActionsAndScreens, "Create CRUD Actions and Screens"));
AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.ResetToolTips, "Reset Tooltips");
AddMenuItem(UIExtensionSiteNames.ToolsMenu, CommandNames.DiagramNodeAdded, "Diagram Node Added").Visible = false;
}

private void CreateHelpMenu()
{
AddMenuItem(UIExtensionSiteNames.HelpMenu, CommandNames.HelpContents, "Help Contents");
AddMenuItem(UIExtensionSiteNames.HelpMenu, CommandNames.About, "About...");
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

/// <summary>
/// Adds a Thing to the application and shows it on the active thing view (the first open one,
/// or a new one when none is open).
/// </summary>
private void CreateNewThing()
{
if (!CheckApplicationExists())
    return;
ThingDocument document = _activeSmartPart as ThingDocument;
if (document == null)
    foreach (object smartPart in _workspace.SmartParts)
        if (smartPart is ThingDocument)
        {
            document = (ThingDocument)smartPart;
            break;
        }
if (document == null)
    document = ShowDocument<ThingDocument>(null, delegate { return new ThingDocument(_contextService.AddThingView()); });
else
    _workspace.Activate(document);
document.AddThing(_contextService.AddThing());
}

private void CreateNewThingView()
{
if (!CheckApplicationExists())
    return;
OnCreateThingDocument(this, new EventArgs<ThingDocumentContainer>(_contextService.AddThingView()));
OnRefreshNeeded(new EventArgs<object>(null));
}

private void CreateNewScreen()
{
if (!CheckApplicationExists())
    return;
OnCreateScreenDocument(this, new EventArgs<ScreenDocumentContainer>(_contextService.AddScreen()));
OnRefreshNeeded(new EventArgs<object>(null));
}

/// <summary>
/// New items need an open application; without one the user is told so.
/// </summary>
private bool CheckApplicationExists()
{
if (_contextService.ApplicationExists)
    return true;
AfMessageBox.Show(Solvovo.Foundations.UI.Constants.ErrorMessages.CreateApplicationFirst, Solvovo.Foundations.UI.Constants.Messages.NoApplication, MessageBoxButtons.OK, MessageBoxIcon.Information);
return false;
}

/// <summary>
/// Activates the open document that isFor accepts; otherwise creates one, builds it up in a
/// WorkItem of its own (which joins it to its presenter and ends with the document) and shows it
/// in its own tab.
/// </summary>
private T ShowDocument<T>(Predicate<T> isFor, Func<T> create) where T : Control
{
foreach (object smartPart in _workspace.SmartParts)
    if (smartPart is T && isFor != null && isFor((T)smartPart))
    {
        _workspace.Activate(smartPart);
        return (T)smartPart;
    }
T document = create();
Microsoft.Practices.CompositeUI.WorkItem documentWorkItem = WorkItem.WorkItems.AddNew<Microsoft.Practices.CompositeUI.WorkItem>();
documentWorkItem.Items.Add(document);
document.Disposed += delegate { documentWorkItem.Terminate(); };
_workspace.Show(document);
return document;
}

/// <summary>
/// Asks for an action type, then runs that type's wizard on a new action named by the context
/// service; Finish adds the configured action to the application.
/// </summary>
private void CreateNewAction()
{
    if (!_contextService.ApplicationExists)
    {
        AfMessageBox.Show(Solvovo.Foundations.UI.Constants.ErrorMessages.CreateApplicationFirst, Solvovo.Foundations.UI.Constants.Messages.NoApplication, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
    }
    ActionType actionType;
    using (var form = new ActionSelectionForm(_contextService))
    {
        if (form.ShowDialog() != DialogResult.OK || form.SelectedAction == null)
            return;
        actionType = form.SelectedAction;
    }
    var action = new FoundationAction();
    action.ActionType = actionType;
    action.Name = _contextService.GetNextActionName();
    action.Wizard = Solvovo.Foundations.Actions.Wizards.Factory.ActionWizardFactory.GetActionWizard(action, _contextService, _nameValidationService);
    if (action.Wizard == null || action.Wizard.WizardForm == null)
        return;
    action.Wizard.ActionName = action.Name;
    // The wizard stays with the action (as the action's Wizard), so its form is not disposed.
    if (action.Wizard.WizardForm.ShowDialog() != DialogResult.OK)
        return;
    action.Name = action.Wizard.ActionName;
    action.Configured = true;
    action.IsValid = true;
    action.XmlActionConfig = action.Wizard.SaveActionConfiguration();
    _contextService.AddAction(action);
    OnRefreshNeeded(new EventArgs<object>(action));
}

/// <summary>
/// Print preview, print and page setup all arrive at this single handler.
/// </summary>
[CommandHandler(CommandNames.PrintPreview)]
[CommandHandler(CommandNames.Print)]
[CommandHandler(CommandNames.PageSetup)]
public void OnPrintDocument(System.Object sender, System.EventArgs e)
{
string commandName = sender is Command ? ((Command)sender).Name : null;
Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram = _activeSmartPart != null ? _activeSmartPart.Diagram : null;
if (diagram == null || diagram.IsDisposed)
    return;
if (commandName == CommandNames.PageSetup)
    Solvovo.Foundations.Modules.DocumentModule.Services.DiagramPrinter.PageSetup(diagram);
else if (commandName == CommandNames.PrintPreview)
    Solvovo.Foundations.Modules.DocumentModule.Services.DiagramPrinter.PrintPreview(diagram);
else if (commandName == CommandNames.Print)
    Solvovo.Foundations.Modules.DocumentModule.Services.DiagramPrinter.Print(diagram);
}

// the application as it was last saved, opened or made (to tell whether it changed since)
string _savedApplication;
// set while the application closes its documents itself, after it has asked to save
bool _closingApplication;

/// <summary>
/// Closes the open application (asking to save it when changed) and makes a new one with the
/// user's default options; with editDataSources the data sources dialog follows. Then the master
/// screen is added and the application becomes active.
/// </summary>
private void NewApplication(bool editDataSources)
{
if (!CloseApplicationFile())
    return;
LoadActionTypes();
_contextService.AppSpace = new AppSpace(null);
_contextService.Domain = new Domain("Application");
_contextService.DatabaseContext = Solvovo.Foundations.Persisters.XmlPersister.LoadDatabaseContext(null);
_contextService.BusinessObjectContext = Solvovo.Foundations.Persisters.XmlPersister.LoadBusinessObjectContext(null);
_contextService.SecurityContext = Solvovo.Foundations.Persisters.XmlPersister.LoadSecurityContext(null);
Solvovo.Foundations.Persisters.XmlPersister.LoadToolTips(null, _contextService);
_contextService.ApplicationExists = true;
if (editDataSources)
    EditDataSources();
AddMasterScreen();
_savedApplication = SavedForm();
OnAppSpaceActive(new EventArgs<bool>(true));
OnRefreshNeeded(new EventArgs<object>(null));
}

/// <summary>
/// Adds the master screen of the application and opens it.
/// </summary>
private void AddMasterScreen()
{
OnCreateScreenDocument(this, new EventArgs<ScreenDocumentContainer>(_contextService.AddMasterScreen()));
}

/// <summary>
/// Saves every open document and the application under a new file name; the app flow files
/// follow it to its folder and the application takes the file's name.
/// </summary>
[CommandHandler(CommandNames.SaveDocumentAs)]
public void OnSaveDocumentAs(System.Object sender, System.EventArgs e)
{
if (!CheckApplicationExists())
    return;
SaveOpenDocuments();
SaveApplication(true);
}

/// Save the document associated with the current smart part.
/// <remarks>The active document goes into the application, which is written to its file (the
/// file is asked for when the application has none yet).</remarks>
[CommandHandler(CommandNames.SaveDocument)]
public void OnSaveDocument(System.Object sender, System.EventArgs e)
{
if (!CheckApplicationExists())
    return;
if (_activeSmartPart != null && !((Control)_activeSmartPart).IsDisposed)
    _activeSmartPart.SaveDocument(false, false);
SaveApplication(false);
}

/// <summary>
/// Saves every open document and the application.
/// </summary>
[CommandHandler(CommandNames.SaveAll)]
public void OnSaveAll(System.Object sender, System.EventArgs e)
{
if (!CheckApplicationExists())
    return;
SaveOpenDocuments();
SaveApplication(false);
}

/// Loads the application file.
/// <remarks>The file is chosen in an open dialog.</remarks>
[CommandHandler(CommandNames.OpenDocument)]
public void OnOpenDocument(System.Object sender, System.EventArgs e)
{
using (OpenFileDialog dialog = new OpenFileDialog())
{
    dialog.Filter = Solvovo.Foundations.UI.Constants.FilterStrings.AppbuilderAppSpace + "|" + Solvovo.Foundations.UI.Constants.FilterStrings.AppBuilderExpress;
    if (dialog.ShowDialog() == DialogResult.OK)
        OpenApplicationFile(dialog.FileName);
}
}

/// <summary>
/// No ThreadOption is given, so this runs on whatever thread publishes OpenFile. Any UI work here
/// relies on that publisher being on the UI thread.
/// </summary>
[EventSubscription(EventTopicNames.OpenFile)]
public void OnOpenApplicationFile(System.Object sender, EventArgs<string> e)
{
OpenApplicationFile(e.Data);
}

/// <summary>
/// Closes the open application (asking to save it when changed) and loads the file; the
/// application becomes active and its master (else first) screen opens. A file that cannot be
/// read is reported and leaves no application open.
/// </summary>
private void OpenApplicationFile(string fullPath)
{
if (!CloseApplicationFile())
    return;
LoadActionTypes();
try
{
    Solvovo.Foundations.Persisters.DocumentPersister.LoadAppSpace(System.IO.Path.GetFullPath(fullPath), _contextService);
}
catch (Exception ex)
{
    _contextService.Clear();
    AfMessageBox.Show(fullPath + ": " + ex.Message, "Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
    return;
}
Solvovo.Foundations.Persisters.XmlPersister.LoadToolTips(null, _contextService);
_contextService.ApplicationExists = true;
_savedApplication = SavedForm();
OnAppSpaceActive(new EventArgs<bool>(true));
OnRefreshNeeded(new EventArgs<object>(null));
ScreenDocumentContainer first = _contextService.ScreenList.Find(delegate(ScreenDocumentContainer s) { return s.IsMaster; });
if (first == null && _contextService.ScreenList.Count > 0)
    first = _contextService.ScreenList[0];
if (first != null)
    OnCreateScreenDocument(this, new EventArgs<ScreenDocumentContainer>(first));
}

/// <summary>
/// The program's action types (the action types file beside the program), loaded into the
/// context once.
/// </summary>
private void LoadActionTypes()
{
if (_contextService.GetActionTypes().Count == 0)
    _contextService.AddActionTypes(Solvovo.Foundations.Persisters.XmlPersister.LoadActionTypes(Solvovo.Foundations.Persisters.XmlPersister.ActionTypesPath, null));
}

/// <summary>
/// Asks to save a changed application (Cancel keeps it open), then closes its documents and
/// empties the context. True when no application is open any more.
/// </summary>
private bool CloseApplicationFile()
{
if (!_contextService.ApplicationExists)
    return true;
if (!AskToSaveApplication())
    return false;
_closingApplication = true;
try
{
    foreach (object smartPart in new List<object>(_workspace.SmartParts))
        _workspace.Close(smartPart);
}
finally
{
    _closingApplication = false;
}
_activeSmartPart = null;
OnCloseAppSpace(EventArgs.Empty);
_contextService.Clear();
_savedApplication = null;
OnAppSpaceActive(new EventArgs<bool>(false));
OnRefreshNeeded(new EventArgs<object>(null));
return true;
}

/// <summary>
/// True when the application may be closed: it has not changed since it was saved, or the user
/// saved it or chose not to (then it counts as seen, and is not asked about again).
/// </summary>
private bool AskToSaveApplication()
{
SaveOpenDocuments();
string current = SavedForm();
if (current == _savedApplication)
    return true;
string name = _contextService.Domain != null && _contextService.Domain.Name != null ? _contextService.Domain.Name : "the application";
DialogResult answer = AfMessageBox.Show("Save the changes to " + name + "?", "Save", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
if (answer == DialogResult.Cancel)
    return false;
if (answer == DialogResult.Yes)
    return SaveApplication(false);
_savedApplication = current;
return true;
}

/// <summary>
/// The open documents put what they show into the application.
/// </summary>
private void SaveOpenDocuments()
{
foreach (object smartPart in _workspace.SmartParts)
    if (smartPart is IDocument && !((Control)smartPart).IsDisposed)
        ((IDocument)smartPart).SaveDocument(false, false);
}

/// <summary>
/// Writes the application to its file; the file is asked for with saveAs or when there is none
/// yet. False when the user cancels.
/// </summary>
private bool SaveApplication(bool saveAs)
{
string path = _contextService.AppSpace != null ? _contextService.AppSpace.FullPath : null;
if (saveAs || string.IsNullOrEmpty(path))
{
    using (SaveFileDialog dialog = new SaveFileDialog())
    {
        dialog.Filter = Solvovo.Foundations.UI.Constants.FilterStrings.AppbuilderAppSpace + "|" + Solvovo.Foundations.UI.Constants.FilterStrings.AppBuilderExpress;
        dialog.FileName = string.IsNullOrEmpty(path) ? _contextService.Domain.Name + ".aba" : System.IO.Path.GetFileName(path);
        if (dialog.ShowDialog() != DialogResult.OK)
            return false;
        path = System.IO.Path.GetFullPath(dialog.FileName);
    }
    _contextService.AppSpace = new AppSpace(path);
    _contextService.Domain.Name = System.IO.Path.GetFileNameWithoutExtension(path);
    foreach (AppFlowDocumentContainer flow in _contextService.GetAppFlows().Values)
        flow.FullPath = System.IO.Path.Combine(_contextService.AppSpace.AppSpacePath, System.IO.Path.GetFileName(flow.FullPath));
}
try
{
    Solvovo.Foundations.Persisters.DocumentPersister.PersistAppSpace(path, _contextService);
}
catch (Exception ex)
{
    AfMessageBox.Show(path + ": " + ex.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
    return false;
}
_savedApplication = SavedForm();
OnRefreshNeeded(new EventArgs<object>(null));
return true;
}

/// <summary>
/// The application as its file would hold it.
/// </summary>
private string SavedForm()
{
return Solvovo.Foundations.Persisters.DocumentPersister.PersistAppSpace(_contextService).OuterXml;
}

[CommandHandler(CommandNames.Cascade)]
public void OnWindowCascadeClick(System.Object sender, System.EventArgs e)
{
_workspace.LayoutMdi(MdiLayout.Cascade, false);
}

[CommandHandler(CommandNames.TileHorizontal)]
public void OnWindowTileHorizontallyClick(System.Object sender, System.EventArgs e)
{
_workspace.LayoutMdi(MdiLayout.TileHorizontal, false);
}

[CommandHandler(CommandNames.TileVertical)]
public void OnWindowTileVerticallyClick(System.Object sender, System.EventArgs e)
{
_workspace.LayoutMdi(MdiLayout.TileVertical, false);
}

/// <summary>
/// Back to the tabbed document area: every document maximized under its tab.
/// </summary>
[CommandHandler(CommandNames.Tabbed)]
public void OnTabbedClick(System.Object sender, System.EventArgs e)
{
_workspace.LayoutMdi(MdiLayout.Cascade, true);
}

[CommandHandler(CommandNames.DataSources)]
public void OnDataSources(Object sender, EventArgs e)
{
if (CheckApplicationExists())
    EditDataSources();
}

/// <summary>
/// The data sources dialog on a copy of the application's data sources; OK stores the edited
/// list, Cancel keeps the old one.
/// </summary>
private void EditDataSources()
{
using (DataSourceControl form = new DataSourceControl(new List<DataSource>(_contextService.DataSources)))
{
    if (form.ShowDialog() == DialogResult.OK && form.DataSources != null)
        _contextService.DataSources = form.DataSources;
}
}

#region Options menu

/// <summary>
/// Edits the application's database options; OK stores them (and, when asked, as the defaults
/// of new applications), Cancel keeps the old ones.
/// </summary>
[CommandHandler(CommandNames.DatabaseOptions)]
public void OnDatabaseOptions(Object sender, EventArgs e)
{
    if (!ApplicationOpenForOptions())
        return;
    using (var form = new DatabaseContextForm(_contextService.DatabaseContext))
    {
        if (form.ShowDialog() != DialogResult.OK)
            return;
        _contextService.DatabaseContext = form.GetContext();
        if (form.SetAsDefault)
            Solvovo.Foundations.Persisters.DocumentPersister.PersistDefaultSettings(_contextService.DatabaseContext);
    }
}

/// <summary>
/// Edits the application's business object options, like OnDatabaseOptions.
/// </summary>
[CommandHandler(CommandNames.BusinessOptions)]
public void OnBusinessOptions(Object sender, EventArgs e)
{
    if (!ApplicationOpenForOptions())
        return;
    using (var form = new BusinessObjectContextForm(_contextService.BusinessObjectContext))
    {
        if (form.ShowDialog() != DialogResult.OK)
            return;
        _contextService.BusinessObjectContext = form.GetContext();
        if (form.SetAsDefault)
            Solvovo.Foundations.Persisters.DocumentPersister.PersistDefaultSettings(_contextService.BusinessObjectContext);
    }
}

/// <summary>
/// The options belong to an open application; without one the user is told so.
/// </summary>
private bool ApplicationOpenForOptions()
{
    if (_contextService.ApplicationExists)
        return true;
    AfMessageBox.Show(Solvovo.Foundations.UI.Constants.ErrorMessages.CreateApplicationFirst, Solvovo.Foundations.UI.Constants.Messages.NoApplication, MessageBoxButtons.OK, MessageBoxIcon.Information);
    return false;
}

/// <summary>
/// Opens a new wizard of the action's type loaded with its configuration. OK stores the name and
/// the configuration in the action and returns true; Cancel leaves the action as it was.
/// </summary>
private bool ReconfigureAction(FoundationAction action)
{
    IActionWizard wizard = Solvovo.Foundations.Actions.Wizards.Factory.ActionWizardFactory.GetActionWizard(action, _contextService, _nameValidationService);
    if (wizard == null || wizard.WizardForm == null)
        return false;
    wizard.ActionName = action.Name;
    if (action.XmlActionConfig != null)
        wizard.LoadActionConfiguration(action.XmlActionConfig);
    using (Form wizardForm = wizard.WizardForm)
    {
        if (wizardForm.ShowDialog() != DialogResult.OK)
            return false;
        action.Name = wizard.ActionName;
        action.XmlActionConfig = wizard.SaveActionConfiguration();
        action.Configured = true;
        action.IsValid = true;
    }
    OnRefreshNeeded(new EventArgs<object>(action));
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
if (!_contextService.ApplicationExists || _contextService.Domain == null)
{
    AfMessageBox.Show("Open or create an application before building it.", Solvovo.Foundations.UI.Constants.Messages.NoApplication, MessageBoxButtons.OK, MessageBoxIcon.Information);
    return;
}
ValidateNamesInDomain(_contextService.Domain);

string basePath;
using (FolderBrowserDialog dialog = new FolderBrowserDialog())
{
    dialog.Description = "Folder to write the application to";
    dialog.SelectedPath = _buildBasePath ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    if (dialog.ShowDialog() != DialogResult.OK)
        return;
    _buildBasePath = dialog.SelectedPath;
    basePath = System.IO.Path.GetFullPath(dialog.SelectedPath).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
}

List<DataSource> dataSources = _contextService.DataSources != null && _contextService.DataSources.Count > 0
    ? _contextService.DataSources
    : new List<DataSource> { new DataSource { Server = "localhost", Database = _contextService.Domain.Name.GetPascalCaseName(), WindowsAuth = true } };
RenderContext renderContext = new RenderContext(_contextService.Domain.Name.GetPascalCaseName(), basePath, _contextService.Domain, GetScreenList(),
    _contextService.ActionList, _contextService.BusinessObjectContext, _contextService.DatabaseContext, dataSources, _contextService.SecurityContext);

BackgroundWorker worker = new BackgroundWorker();
worker.WorkerReportsProgress = true;
worker.WorkerSupportsCancellation = true;
worker.DoWork += worker_DoWork;
worker.ProgressChanged += worker_ProgressChanged;
worker.RunWorkerCompleted += worker_RunWorkerCompleted;
progressBarForm = new Solvovo.Foundations.UI.Forms.ProgressBar();
progressBarForm.Cancel += delegate { worker.CancelAsync(); };
_buildOutput = null;
worker.RunWorkerAsync(renderContext);
progressBarForm.ShowDialog();
progressBarForm.Dispose();
progressBarForm = null;
if (_buildOutput != null)
    MakeFileDisplay(_buildOutput);
}

/// <summary>
/// The build folder chosen last, offered again on the next build.
/// </summary>
private static string _buildBasePath;

void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
{
if (progressBarForm != null)
    progressBarForm.UpdateProgress(e.ProgressPercentage, 100, e.UserState as string);
}

/// <summary>
/// RunWorkerCompleted is raised on the thread that started the worker when that thread has a
/// synchronization context. From the UI thread it is therefore safe to update forms here.
/// </summary>
void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
{
GenerationOutput output = e.Error != null
    ? new GenerationOutput(new FileDictionary<string>(), new List<string> { e.Error.ToString() })
    : (GenerationOutput)e.Result;
if (progressBarForm != null && progressBarForm.Visible)
{
    // The list is shown once the progress form's modal loop has ended (a second modal form
    // opened from inside it does not show on Mono).
    progressBarForm.FormClosed += delegate { _buildOutput = output; };
    progressBarForm.Close();
}
else
    MakeFileDisplay(output);
}

/// <summary>
/// The result of the build that just ended, shown when its progress form has closed.
/// </summary>
private GenerationOutput _buildOutput;


/// <summary>
/// This method is static and has no access to instance state. Input must come through e.Argument,
/// and the result must leave through e.Result.
/// </summary>
static void worker_DoWork(object sender, DoWorkEventArgs e)
{
BackgroundWorker worker = (BackgroundWorker)sender;
FoundationRenderer renderer = new FoundationRenderer(new CodeBroker(), (RenderContext)e.Argument);
renderer.UpdateProgress += delegate(double finished, double total, string statusText)
{
    // A cancel asked for on the form stops the render before its next foundation.
    if (worker.CancellationPending)
        renderer.CancelRender_Event(worker, EventArgs.Empty);
    worker.ReportProgress(total <= 0 ? 0 : (int)(finished * 100 / total), statusText);
};
e.Result = renderer.Render();
}

/// <summary>
/// Gives every Thing of the application a grid screen and a create screen.
/// </summary>
[CommandHandler(CommandNames.CreateCrudActionsAndScreens)]
public void OnCreateCrudActionsAndScreensClick(object sender, EventArgs e)
{
    if (!ApplicationOpenForOptions())
        return;
    MakeCrudActionsFromThingList(_contextService.ThingList);
}

/// <summary>
/// Shows every hidden tooltip again, also in the user's saved defaults.
/// </summary>
[CommandHandler(CommandNames.ResetToolTips)]
public void OnResetToolTips(object sender, EventArgs e)
{
_contextService.ResetToolTips();
Solvovo.Foundations.Persisters.DocumentPersister.PersistDefaultSettings(_contextService.HiddenToolTips);
AfMessageBox.Show("All tooltips will be shown again.", "Reset Tooltips", MessageBoxButtons.OK, MessageBoxIcon.Information);
}


#region Help Menu

/// <summary>
/// About shows the about box; Help Contents shows the help file beside the program in a
/// read-only text window, or says that no help is installed when the file is missing.
/// </summary>
[CommandHandler(CommandNames.About)]
[CommandHandler(CommandNames.HelpContents)]
public void OnHelpClick(System.Object sender, System.EventArgs e)
{
string commandName = sender is Command ? ((Command)sender).Name : null;
if (commandName == CommandNames.HelpContents)
{
    string helpFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.txt");
    if (!System.IO.File.Exists(helpFile))
    {
        AfMessageBox.Show("No help is installed.", "Help Contents", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
    }
    Form help = new Form { Text = "Help Contents", Size = new System.Drawing.Size(780, 600), StartPosition = FormStartPosition.CenterScreen };
    TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f), Text = System.IO.File.ReadAllText(helpFile) };
    help.Controls.Add(text);
    help.Show();
    text.Select(0, 0);
    return;
}
using (AboutForm about = new AboutForm())
    about.ShowDialog();
}

#endregion

/// <summary>
/// Imports Things from the tables the user picks in a data source (into a new application when
/// asked or when none is open), keeps the import's metadata, makes thing views of the new Things'
/// relations, opens the first of them and offers the CRUD actions and screens.
/// </summary>
[CommandHandler(CommandNames.ImportThings)]
public void OnImportThingsClick(System.Object sender, System.EventArgs e)
{
using (ChooseDatabaseAndTable chooseDbAndTableForm = new ChooseDatabaseAndTable(_contextService.ApplicationExists, new List<DataSource>(_contextService.DataSources)))
{
    chooseDbAndTableForm.EditDataSources += chooseDbAndTableForm_EditDataSources;
    if (chooseDbAndTableForm.ShowDialog() != DialogResult.OK || chooseDbAndTableForm.DataSource == null || chooseDbAndTableForm.TableNames.Count == 0)
        return;
    DataSource source = chooseDbAndTableForm.DataSource;
    if (chooseDbAndTableForm.CreateNewAppSpace || !_contextService.ApplicationExists)
    {
        Domain oldDomain = _contextService.Domain;
        NewApplication(false);
        if (_contextService.Domain == oldDomain || !_contextService.ApplicationExists)
            return;
    }
    AddDatasourceToContextService(source);
    bool updateExisting = chooseDbAndTableForm.UpdateExistingImports;
    MetaDataList metadata = updateExisting ? _contextService.DatabaseMetaData : new MetaDataList(null);
    Domain domain;
    try
    {
        domain = DataInterrogator.DataInterrogator.MakeDomainFromTables(DataInterrogator.DataInterrogator.GetConnectionString(source), chooseDbAndTableForm.DatabaseName,
            chooseDbAndTableForm.TableNames, chooseDbAndTableForm.GuessRelations, updateExisting, ref metadata);
    }
    catch (Exception ex)
    {
        AfMessageBox.Show(ex.Message, Solvovo.Foundations.UI.Constants.Messages.ErrorAccessingDatabase, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
    }
    if (metadata != _contextService.DatabaseMetaData)
    {
        // a new import of a table takes the place of the one before in the metadata
        List<Solvovo.Foundations.FoundationBlocks.Interfaces.IDatabaseMetaData> kept = _contextService.DatabaseMetaData.GetList();
        foreach (Solvovo.Foundations.FoundationBlocks.Interfaces.IDatabaseMetaData entry in metadata.GetList())
            kept.RemoveAll(delegate(Solvovo.Foundations.FoundationBlocks.Interfaces.IDatabaseMetaData old) { return old.ServerString == entry.ServerString && old.DatabaseName == entry.DatabaseName && old.TableName == entry.TableName && old.Name == entry.Name; });
        kept.AddRange(metadata.GetList());
    }
    Domain newThings = new Domain(domain.Name);
    foreach (Thing thing in domain.Things)
        if (!_contextService.Things.ContainsKey(thing.Id))
            newThings.Things.Add(_contextService.AddThing(thing));
    List<ThingDocumentContainer> views = _contextService.ThingViewList;
    IContextService contextService = _contextService;
    DocumentUtilities.CreateArbitraryLevelThingViews(newThings, chooseDbAndTableForm.MaxDepth, ref contextService);
    ValidateNamesInDomain(domain);
    OnRefreshNeeded(new EventArgs<object>(null));
    ThingDocumentContainer newView = _contextService.ThingViewList.Find(delegate(ThingDocumentContainer view) { return !views.Contains(view); });
    if (newView != null)
        OnCreateThingDocument(this, new EventArgs<ThingDocumentContainer>(newView));
    MakeCrudActionsWithUserInput(newThings);
}
}

/// <summary>
/// Edits the authentication mode, users and roles of the application and the roles of each
/// screen; OK stores them, Cancel keeps the old ones.
/// </summary>
[CommandHandler(CommandNames.SecurityOptions)]
public void OnSecurityOptions(Object sender, EventArgs e)
{
    if (!ApplicationOpenForOptions())
        return;
    using (var form = new SecurityContextForm(_contextService.SecurityContext, _contextService.ScreenList))
    {
        if (form.ShowDialog() != DialogResult.OK)
            return;
        _contextService.SecurityContext = form.GetContext();
        foreach (KeyValuePair<ScreenDocumentContainer, List<Solvovo.Foundations.FoundationBlocks.Security.Role>> screenRoles in form.GetScreenRoles())
            screenRoles.Key.Roles = screenRoles.Value;
        if (form.SetAsDefault)
            Solvovo.Foundations.Persisters.DocumentPersister.PersistDefaultSettings(_contextService.SecurityContext);
    }
}

#region Event Subscriptions
/// <summary>
/// This controller also publishes AppSpaceActive, so raising it calls back into this subscriber.
/// The subscriber must not raise it again, or the two will loop.
/// </summary>
[EventSubscription(EventTopicNames.AppSpaceActive, ThreadOption.UserInterface)]
public void OnAppSpaceActive(object sender, EventArgs<bool> e)
{
EnableDisableMenuItems(_appSpaceMenuItems, e.Data);
if (!e.Data)
    EnableDisableMenuItems(_printMenuItems, false);
}

/// <summary>
/// ThreadOption.UserInterface delivers this on the UI thread, so a document control can be created
/// here whichever thread fired the topic.
/// </summary>
/// <remarks>The flow opened is the one given (EventArgs&lt;AppFlowDocumentContainer&gt;), else the
/// application's first flow, else a new one.</remarks>
[EventSubscription(EventTopicNames.CreateAppFlowDocument, ThreadOption.UserInterface)]
public void OnCreateAppFlowDocument(object sender, EventArgs e)
{
AppFlowDocumentContainer container = e is EventArgs<AppFlowDocumentContainer> ? ((EventArgs<AppFlowDocumentContainer>)e).Data : null;
if (container == null)
    foreach (AppFlowDocumentContainer flow in _contextService.GetAppFlows().Values)
    {
        container = flow;
        break;
    }
if (container == null)
{
    container = _contextService.AddAppFlow();
    OnRefreshNeeded(new EventArgs<object>(container));
}
ShowDocument<AppFlowDocument>(delegate(AppFlowDocument d) { return d.DocumentNamePlusExt == container.DocumentNamePlusExt; }, delegate { return new AppFlowDocument(container); });
}

/// <summary>
/// The topic that opens the domain diagram of the application (published by the App views pane).
/// </summary>
public const string CreateDomainDocumentTopic = "CreateDomainDocument";

/// <summary>
/// Opens the diagram of all Things of the application, once.
/// </summary>
[EventSubscription(CreateDomainDocumentTopic, ThreadOption.UserInterface)]
public void OnCreateDomainDocument(object sender, EventArgs e)
{
string fullPath = _contextService.AppSpace != null ? _contextService.AppSpace.FullPath : null;
ShowDocument<DomainDocument>(delegate(DomainDocument d) { return true; }, delegate { return new DomainDocument(fullPath, Guid.NewGuid(), null); });
}


[EventSubscription(EventTopicNames.CreateThingDocument, ThreadOption.UserInterface)]
public void OnCreateThingDocument(object sender, EventArgs<ThingDocumentContainer> e)
{
ShowDocument<ThingDocument>(delegate(ThingDocument d) { return d.ThingDocumentContainer == e.Data; }, delegate { return new ThingDocument(e.Data); });
}

[EventSubscription(EventTopicNames.CreateScreenDocument, ThreadOption.UserInterface)]
public void OnCreateScreenDocument(object sender, EventArgs<ScreenDocumentContainer> e)
{
ShowDocument<ScreenDocument>(delegate(ScreenDocument d) { return d.ScreenDocumentContainer == e.Data; }, delegate { return new ScreenDocument(e.Data); });
}

/// <summary>
/// The action leaves the application and every open screen (whose container is saved again).
/// </summary>
[EventSubscription(EventTopicNames.RemoveAction, ThreadOption.UserInterface)]
public void OnRemoveAction(object sender, EventArgs<FoundationAction> e)
{
_contextService.Remove(e.Data);
foreach (object smartPart in _workspace.SmartParts)
    if (smartPart is ScreenDocument)
    {
        ((ScreenDocument)smartPart).RefreshActionSymbols();
        ((ScreenDocument)smartPart).SaveDocument(false, false);
    }
OnRefreshNeeded(new EventArgs<object>(e.Data));
}

/// <summary>
/// The Thing leaves the application with every relation to or from it; the open documents drop
/// its symbols.
/// </summary>
[EventSubscription(EventTopicNames.RemoveThing, ThreadOption.UserInterface)]
public void OnRemoveThing(object sender, EventArgs<Thing> e)
{
Thing removed = e.Data;
removed.CleanUpRelatedThings();
_contextService.Remove(removed);
OnRefreshNeeded(new EventArgs<object>(removed));
}

/// <summary>
/// The screen's document closes and the screen leaves the application (and its app flows).
/// </summary>
[EventSubscription(EventTopicNames.RemoveScreen, ThreadOption.UserInterface)]
public void OnRemoveScreen(object sender, EventArgs<ScreenDocumentContainer> e)
{
// The user has confirmed the removal: closing the screen's document asks nothing more.
_closingApplication = true;
foreach (object smartPart in _workspace.SmartParts)
    if (smartPart is ScreenDocument && ((ScreenDocument)smartPart).ScreenDocumentContainer == e.Data)
        _workspace.Close(smartPart);
_closingApplication = false;
_contextService.Remove(e.Data);
OnRefreshNeeded(new EventArgs<object>(e.Data));
}

#endregion

/// <summary>
/// Enabling keeps the items visible but greyed out, while ShowHideMenuItems removes them from view.
/// </summary>
private void EnableDisableMenuItems(List<BarItem> barItems, bool enabled)
{
foreach (BarItem item in barItems)
    item.Enabled = enabled;
}

private void ShowHideMenuItems(List<BarItem> barItems, bool visible)
{
foreach (BarItem item in barItems)
    item.Visible = visible;
}

/// <summary>
/// Screen is fully qualified because System.Windows.Forms.Screen would otherwise be picked up by
/// the using directive.
/// </summary>
private List<Solvovo.Foundations.FoundationBlocks.Screens.Screen> GetScreenList()
{
List<Solvovo.Foundations.FoundationBlocks.Screens.Screen> screens = new List<Solvovo.Foundations.FoundationBlocks.Screens.Screen>();
foreach (ScreenDocumentContainer container in _contextService.ScreenList)
{
    Solvovo.Foundations.FoundationBlocks.Screens.Screen screen = new Solvovo.Foundations.FoundationBlocks.Screens.Screen(container.Name);
    screen.Id = container.Id;
    screen.IsMaster = container.IsMaster;
    screen.Roles = container.Roles;
    // The screen document names its actions by id, in placing order.
    if (container.XmlDocument != null)
    {
        foreach (System.Xml.XmlNode node in container.XmlDocument.SelectNodes("//@*|//text()"))
        {
            Guid id;
            FoundationAction action;
            if (Guid.TryParse(node.Value.Trim(), out id) && _contextService.Actions.TryGetValue(id, out action) && !screen.Actions.Contains(action))
                screen.RegisterAction(action);
        }
    }
    screens.Add(screen);
}
return screens;
}

/// <summary>
/// Lists the files written, by kind, and the errors of the build.
/// </summary>
private void MakeFileDisplay(GenerationOutput output)
{
using (Form form = new Form())
{
    ListBox list = new ListBox();
    list.Dock = DockStyle.Fill;
    list.HorizontalScrollbar = true;
    foreach (string error in output.Errors)
        list.Items.Add("Error: " + error.Split('\n')[0]);
    foreach (KeyValuePair<string, FileListSummary<string>> files in output.Files)
        foreach (FileInfoExt file in files.Value.Files)
            list.Items.Add(files.Key + ": " + file.FileInfo.FullName);
    Label summary = new Label();
    summary.Dock = DockStyle.Top;
    summary.Text = string.Format("{0} files written, {1} errors{2}.", output.Files.FileCount, output.Errors.Count, output.Canceled ? ", build canceled" : "");
    form.Text = Solvovo.Foundations.UI.Constants.Messages.GeneratedFiles;
    form.ClientSize = new System.Drawing.Size(700, 400);
    form.StartPosition = FormStartPosition.CenterParent;
    form.Controls.Add(list);
    form.Controls.Add(summary);
    form.ShowDialog();
}
}

/// <summary>
/// The data sources dialog from the import dialog, which then offers the edited list.
/// </summary>
private void chooseDbAndTableForm_EditDataSources(object sender, EventArgs e)
{
EditDataSources();
((ChooseDatabaseAndTable)sender).DataSources = new List<DataSource>(_contextService.DataSources);
}

/// <summary>
/// Adds the data source to the application's unless one with the same server, database and
/// connection string is there.
/// </summary>
private void AddDatasourceToContextService(DataSource source)
{
if (!_contextService.DataSources.Exists(delegate(DataSource d) { return d.Server == source.Server && d.Database == source.Database && d.ConnectionString == source.ConnectionString; }))
    _contextService.DataSources.Add(source);
}

/// <summary>
/// Offers to make the CRUD actions and screens for the Things of the domain.
/// </summary>
private void MakeCrudActionsWithUserInput(Domain domain)
{
    if (domain == null || domain.Things.Count == 0)
        return;
    if (AfMessageBox.Show(Solvovo.Foundations.UI.Constants.Messages.CreateCRUDActions, Solvovo.Foundations.UI.Constants.Messages.CreateActions, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        MakeCrudActionsFromThingList(domain.Things);
}

/// <summary>
/// Checks the names of the Things, their fields, the screens and the actions, and asks for new
/// names while some are refused.
/// </summary>
private void ValidateNamesInDomain(Domain domain)
{
List<INameable> nameables = domain.Things.ConvertAll<INameable>(INameableConverter);
foreach (Thing thing in domain.Things)
    if (thing.ScalarFields != null)
        foreach (Scalar scalar in thing.ScalarFields.Values)
            nameables.Add(scalar);
nameables.AddRange(_contextService.ScreenList.ConvertAll<INameable>(INameableConverter));
nameables.AddRange(_contextService.ActionList.ConvertAll<INameable>(INameableConverter));
List<INameable> invalid = ValidateNameables(nameables);
if (invalid.Count > 0)
    RequestRenameOfInvalidNameables(invalid);
}

/// <summary>
/// The shape INameable to INameable matches Converter&lt;INameable, INameable&gt;, so this method
/// can be passed to List&lt;T&gt;.ConvertAll.
/// </summary>
private static INameable INameableConverter(INameable nameable)
{
return nameable;
}

/// <summary>
/// Renames invalid nameables in the given list.
/// </summary>
private void RequestRenameOfInvalidNameables(List<INameable> inNameables)
{
List<INameable> invalid = inNameables;
while (invalid.Count > 0)
{
    using (Form form = new Form())
    {
        DataGridView grid = new DataGridView();
        grid.Dock = DockStyle.Fill;
        grid.AutoGenerateColumns = false;
        grid.AllowUserToAddRows = false;
        grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
        grid.DataSource = new BindingSource(invalid, null);
        Label label = new Label { Dock = DockStyle.Top, Height = 40, Text = Solvovo.Foundations.UI.Constants.Messages.ItemNamesConflictWithKeywords + Environment.NewLine + Solvovo.Foundations.UI.Constants.Messages.PleaseRenamePressOk };
        Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        form.Text = Solvovo.Foundations.UI.Constants.Messages.RenameObjects;
        form.ClientSize = new System.Drawing.Size(400, 300);
        form.StartPosition = FormStartPosition.CenterParent;
        form.Controls.Add(grid);
        form.Controls.Add(label);
        form.Controls.Add(ok);
        form.AcceptButton = ok;
        if (form.ShowDialog() != DialogResult.OK)
            return;
        grid.EndEdit();
    }
    invalid = ValidateNameables(invalid);
}
}

/// <summary>
/// Validates the given list of nameables. Returns the ones that are invalid.
/// </summary>
private List<INameable> ValidateNameables(List<INameable> nameables)
{
return nameables.FindAll(delegate(INameable nameable) { return _nameValidationService.CheckNewName(string.Empty, nameable.Name, nameable).HasError; });
}

/// <summary>
/// Makes the CRUD actions for the given list of things.
/// </summary>
private void MakeCrudActionsFromThingList(List<Thing> thingList)
{
    ScreenActionMaker.Create(_contextService, thingList);
    OnRefreshNeeded(new EventArgs<object>(thingList));
}



#region Protected Methods

///<summary>
/// Raises the Active Smart Part Type Changed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnActiveSmartPartTypeChanged(WorkspaceEventArgs e)
{
EventHandler<WorkspaceEventArgs> handler = ActiveSmartPartTypeChanged;
if (handler != null)
    handler(this, e);
}

///<summary>
/// Raises the Active Diagram Changed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnActiveDiagramChanged(EventArgs<Syncfusion.Windows.Forms.Diagram.Controls.Diagram> e)
{
EventHandler<EventArgs<Syncfusion.Windows.Forms.Diagram.Controls.Diagram>> handler = ActiveDiagramChanged;
if (handler != null)
    handler(this, e);
}

///<summary>
/// Raises the App Space Active event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnAppSpaceActive(EventArgs<bool> e)
{
EventHandler<EventArgs<bool>> handler = AppSpaceActive;
if (handler != null)
    handler(this, e);
}

///<summary>
/// Raises the Close App Space event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnCloseAppSpace(System.EventArgs e)
{
EventHandler handler = CloseAppSpace;
if (handler != null)
    handler(this, e);
}

///<summary>
/// Raises the View Refresh Needed event.
///</summary>
///<param name="e">An object that contains the event data.</param>
protected virtual void OnRefreshNeeded(EventArgs<object> e)
{
EventHandler handler = RefreshNeeded;
if (handler != null)
    handler(this, e);
}
#endregion

} // end class
} // end namespace
