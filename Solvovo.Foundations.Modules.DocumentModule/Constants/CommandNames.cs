/*
 * Command name strings for this module, added to the inherited infrastructure names. Menu invokers
 * and [CommandHandler] methods find each other only through an exact match of these strings.
 */
namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
public class CommandNames: Solvovo.Foundations.Infrastructure.Interface.Constants.CommandNames
{
public const string CreateNewScreen = "CreateNewScreen";
public const string CreateNewThing = "CreateNewThing";
public const string CreateNewThingView = "CreateNewThingView";
public const string CreateNewAction = "CreateNewAction";



public const string NewApplication = "NewApplication";
public const string SaveDocument = "SaveDocument";
public const string SaveDocumentAs = "SaveDocumentAs";
public const string SaveAll = "SaveAll";
public const string OpenDocument = "OpenDocument";
public const string Cascade = "Cascade";
public const string TileHorizontal = "TileHorizontal";
/// <summary>
/// Raised by documents rather than by the user; the controller keeps its menu item hidden.
/// </summary>
public const string DiagramNodeAdded = "DiagramNodeAdded";
public const string TileVertical = "TileVertical";
public const string Tabbed = "Tabbed";
public const string DatabaseOptions = "DatabaseOptions";
public const string DataSources = "DataSources";
public const string BusinessOptions = "BusinessOptions";
public const string ImportThings = "ImportThings";
public const string CreateCrudActionsAndScreens = "CreateCrudActionsAndScreens";
public const string About = "About";
public const string SecurityOptions = "SecurityOptions";
public const string Print = "Print";
public const string PrintPreview = "PrintPreview";
public const string PageSetup = "PageSetup";
public const string HelpContents = "HelpContents";
public const string ResetToolTips = "ResetToolTips";
}
}
