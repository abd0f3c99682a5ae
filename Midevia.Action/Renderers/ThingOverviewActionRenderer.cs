using System;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;
using Midevia.Css;
using Midevia.Action;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.Persisters;

namespace Midevia.Action.Renderers
{
  /// <summary>
  /// ThingOverviewActionRenderer
  /// </summary>
  public class ThingOverviewActionRenderer : ActionRendererBase
  {
    private ThingOverviewActionContext _actionContext;


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="action">Foundation action.</param>
    /// <param name="codeBroker">Code Broker.</param>
    /// <param name="renderContext">Render Context.</param>
    public ThingOverviewActionRenderer(Solvovo.Foundations.FoundationBlocks.Actions.FoundationAction action, 
      CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext)
    {
      // Unlike the creator renderer, this passes only the first child node of the XML config.
      _actionContext = ContextPersister.LoadThingOverviewContext(action.XmlActionConfig.FirstChild, renderContext.Domain);
    }

    /// <summary>
    /// Render ASP header.
    /// </summary>
    [CodeBlockProvider("ActionASPPageHeader")]
    public string RenderHeader()
    {
      string pascalActionName = GenericUtils.GetPascalCaseName(_action.Name);
      //Hardcoded control folder.
      string pathToControl = "Controls\\";
      // The fixed Controls folder must match where GenerateCode writes the control for the
      // Register tag to resolve.
      string completePath = pathToControl + pascalActionName + Extensions.UserControl;
      string aspText = string.Format("<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>", completePath,
                                     pascalActionName,
                                     "AVF");
      return aspText;
    }

    /// <summary>
    /// Render ASP on screen.
    /// </summary>
    [CodeBlockProvider("ActionASPPageTag")]
    public string RenderToScreen()
    {
      string webTypeToCall = GenericUtils.GetPascalCaseName(_action.Name);
      // Uses the same "AVF" prefix registered in RenderHeader.
      string aspText = string.Format("<{0}:{1} ID=\"{2}\" runat=\"server\" />{3}", "AVF", webTypeToCall, _action.CssId, Environment.NewLine);
      return aspText;
    }

    /// <summary>
    /// Format Css code.
    /// </summary>
    /// <returns>The global css blocks.</returns>
    [CodeBlockProvider("CssGlobal")]
    public CssBlockList GenerateGlobalCssCode()
    {
      CssBlockList csses = new CssBlockList();
      // Class selectors ("."); the style text is supplied by CssDefault for each name.
      csses.Add(new CssBlock("grid", CssDefault.GetStyle("grid"), "."));
      csses.Add(new CssBlock("gridRowHeader", CssDefault.GetStyle("gridRowHeader"), "."));
      csses.Add(new CssBlock("gridRow", CssDefault.GetStyle("gridRow"), "."));
      csses.Add(new CssBlock("gridItem", CssDefault.GetStyle("gridItem"), "."));
      csses.Add(new CssBlock("gridRowAlternating", CssDefault.GetStyle("gridRowAlternating"), "."));
      csses.Add(new CssBlock("gridRowFooter", CssDefault.GetStyle("gridRowFooter"), "."));
      // Selects input elements inside the footer row and styles them as buttons.
      csses.Add(new CssBlock("gridRowFooter input", CssDefault.GetStyle("buttonInput"), "."));

      return csses;
    }

    /// <summary>
    /// <p>
    /// Generates all of the code to be compiled.
    /// </p>
    /// <p>
    /// Some renderers, such as basic Windows Forms action renderers, might
    /// return an empty FileDictionary because their code is all generated on
    /// the screen.
    /// </p>
    /// <p>
    /// Some renderers, such as database/persister action renderers, might return
    /// source code that must be compiled and dropped on the screen using the
    /// HtmlActionRenderer.RenderToScreen() method above.
    /// </p>
    /// </summary>
    /// <returns>A dictionary of filenames as dictionary "values" and key strings indicating the type of file ("Web", "Persister", "TypedDataSet", "DataController", etc.).  Files created will be all source code files that should be compiled; any that are "excluded" will not be included in the action data structure (could parse project files later...), so they will only exist as source code, not part of any project files, which means they will _not_ be built.</returns>
    public override FileDictionary<string> GenerateCode()
    {
      /////////////////////////////////////////////////////////////
      // COMMON DATA
      /////////////////////////////////////////////////////////////

      string pascalActionName = GenericUtils.GetPascalCaseName(_action.Name);
      string codeBehindFile = pascalActionName + Extensions.UserControlCodeBehind;
      string userControlName = pascalActionName + Extensions.UserControl;

      string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[1] { "WebControls" })[0];

      //This user control should exist in the page specified in the 
      //xml configuration file, but we do not have that data available.
      //so at present, we are hardcoding this destination.
      string basePath = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[1] { "Web" })[0];

      // Same relative path derivation as the creator renderer.
      string relativePathToPage = path.Replace(basePath, string.Empty) + "\\" + pascalActionName;

      //Get the path, relative from the web folder.
      string pathToControl = GetAscxPath(relativePathToPage);


      Dictionary<Thing, Solvovo.Foundations.FoundationBlocks.Screens.Screen> relatedThingsScreensDictionary = new Dictionary<Thing, Screen>();
      // Unmatched screen links are dropped; a duplicate Thing makes Add throw.
      foreach (KeyValuePair<Thing, Guid> kvp in _actionContext.RelatedThingsScreenLinks)
      {
        foreach (Solvovo.Foundations.FoundationBlocks.Screens.Screen screen in _renderContext.Screens)
        {
          if (screen.Id == kvp.Value)
          {
            relatedThingsScreensDictionary.Add(kvp.Key, screen);
            break;
          }
        }
      }


      /////////////////////////////////////////////////////////////
      // User control script (.ASCX)
      /////////////////////////////////////////////////////////////

      Dictionary<string, object> ascxMembers = new Dictionary<string, object>();
      ascxMembers.Add("Domain", _renderContext.Domain);
      ascxMembers.Add("CodeFileName", codeBehindFile);
      ascxMembers.Add("PathToControl", pathToControl);
      ascxMembers.Add("RelatedThingsScreens", relatedThingsScreensDictionary);
      ascxMembers.Add("Action", _action);
      ascxMembers.Add("RootThing", _actionContext.RootThing);

      // The path is concatenated with no separator, so the WebControls path must end with one. No
      // pretty printer is used for the markup, and the write result is ignored.
      WriteFile(path + 
        GenericUtils.GetPascalCaseName(_action.Name) + 
        Extensions.UserControl, ProcessTemplate(Templates.ThingOverviewUserControlScript, ascxMembers), "UserControl",
                                CompileType.Content, true);

      ///////////////////////////////////////////////////////////////
      // Backing code CODE (.ASCX.CS)
      ///////////////////////////////////////////////////////////////

      Dictionary<string, object> backingCodeMembers = new Dictionary<string, object>();
      backingCodeMembers.Add("Domain", _renderContext.Domain);
      backingCodeMembers.Add("RelatedThingsScreens", relatedThingsScreensDictionary);
      backingCodeMembers.Add("PathToControl", pathToControl);
      backingCodeMembers.Add("BusinessObjectsNamespace", _renderContext.BusinessObjectContext.Namespace);
      backingCodeMembers.Add("RootThing", _actionContext.RootThing);
      
      // The code-behind is written next to the .ascx with the same naming; a failed write is
      // ignored.
      WriteFile(path +
        GenericUtils.GetPascalCaseName(_action.Name) +
        Extensions.UserControlCodeBehind, ProcessTemplate(Templates.ThingOverviewUserControlCode, backingCodeMembers, new CSharpPrettyPrinter(_renderContext.TabStop)), "UserControl",
                                CompileType.Content, true);

      return _fileDictionary;
    }

    private static string GetAscxPath(string normalPath)
    {
      return normalPath.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\", "_");
    }
  }
}
