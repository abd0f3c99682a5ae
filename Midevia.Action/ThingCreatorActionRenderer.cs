using System;
using System.Collections.Generic;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Action
{
  /// <summary>
  /// <p>
  /// This class has methods that generate code that runs on the
  /// screen (such as an HTML, ASP.NET, or Windows Forms form) and in
  /// the action engine (typically one or more backend persistence
  /// interaction source code files).
  /// </p>
  /// </summary>
  public class ThingCreatorActionRenderer : ActionRendererBase
  {
    private readonly ThingCreatorActionContext _thingCreatorContext;
    private List<string> _usings;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ThingCreatorActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext)
    {
      // Loaded once at construction; later changes to the action's XML are not picked up by this
      // instance.
      _thingCreatorContext = ContextPersister.LoadThingCreatorContext(_action.XmlActionConfig, _renderContext.Domain);
      _usings = new List<string>();
      // Business object usings come before persistence usings in this list.
      _usings.AddRange(_codeBroker.GetCodeBlock<string>("BusinessObjectUsingStatements"));
      _usings.AddRange(_codeBroker.GetCodeBlock<string>("PersistenceUsingStatements"));
    }

    /// <summary>
    /// Render ASP on screen.
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("ActionASPPageTag")]
    public string RenderToScreen()
    {
      string webTypeToCall = GenericUtils.GetPascalCaseName(_action.Name);
      // Tag prefix "AVF" must match the one registered in RenderHeader. Example: action "order
      // form" with CssId "of1" gives roughly <AVF:OrderForm ID="of1" runat="server" />.
      string aspText = string.Format("<{0}:{1} ID=\"{2}\" runat=\"server\" />{3}", "AVF", webTypeToCall, _action.CssId, Environment.NewLine);
      return aspText;
    }

    /// <summary>
    /// Render ASP using statements.
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("ActionASPCodeBehindUsings")]
    public List<string> GetScreenUsingStatements()
    {
      List<string> usings = new List<string>();
      // Example: namespace "Shop" gives "using Shop.BusinessObjects;".
      usings.Add("using " + _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects;");
      return usings;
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
      return RenderFiles(_renderContext);
    }

    /// <summary>
    /// Render files to be used.
    /// </summary>
    /// <param name="renderContext">render context.</param>
    /// <returns>FileDictionary of code.</returns>
    public FileDictionary<string> RenderFiles(RenderContext renderContext)
    {
      /////////////////////////////////////////////////////////////
      // COMMON DATA
      /////////////////////////////////////////////////////////////

      string pascalActionName = GenericUtils.GetPascalCaseName(_action.Name);
      string codeBehindFile = pascalActionName + Extensions.UserControlCodeBehind;
      string userControlName = pascalActionName + Extensions.UserControl;
        
      // Only the first entry of each PathAbsolute block is used.
      string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[1] { "WebControls" })[0];

      //This user control should exist in the page specified in the 
      //xml configuration file, but we do not have that data available.
      //so at present, we are hardcoding this destination.
      string basePath = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[1] { "Web" })[0];

      // Strips the Web root from the WebControls path to leave a path relative to the site.
      // Example: "C:\Site\Web\Controls" minus "C:\Site\Web" plus "\OrderForm" gives
      // "\Controls\OrderForm".
      string relativePathToPage = path.Replace(basePath, string.Empty) + "\\" + pascalActionName;

      //Get the path, relative from the web folder.
      string pathToControl = GetAscxPath(relativePathToPage);


      // Maps each related Thing to its configured screen. Links whose screen Guid matches no
      // screen are dropped, and a Thing appearing twice would make Add throw.
      Dictionary<Thing, Screen> relatedThingsScreensDictionary = new Dictionary<Thing, Screen>();
      foreach (KeyValuePair<Thing, Guid> kvp in _thingCreatorContext.RelatedThingsScreenLinks)
      {
        foreach (Solvovo.Foundations.FoundationBlocks.Screens.Screen screen in _renderContext.Screens)
        {
          if (screen.Id == kvp.Value)
          {
            relatedThingsScreensDictionary.Add(kvp.Key, screen);
            // Stops at the first screen with a matching Id.
            break;
          }
        }
      }

      /////////////////////////////////////////////////////////////
      // USER CONTROL SCRIPT (.ASCX)
      /////////////////////////////////////////////////////////////

      Dictionary<string, object> ascxMembers = new Dictionary<string, object>();
      // The .ascx template takes the code-behind file name, presumably for its CodeFile attribute.
      ascxMembers.Add("CodeFileName", codeBehindFile);
      ascxMembers.Add("PathToControl", pathToControl);
      ascxMembers.Add("ActionName", GenericUtils.GetCamelCaseName(_action.Name));
      ascxMembers.Add("RootThing", _thingCreatorContext.Thing);
      ascxMembers.Add("BusinessObjectsNamespace", renderContext.BusinessObjectContext.Namespace);
      ascxMembers.Add("RelatedThingsScreens", relatedThingsScreensDictionary);
      ascxMembers.Add("Readonly", _thingCreatorContext.Readonly);
      
      // The path and file name are joined with a backslash; the overview renderer concatenates
      // with none.
      string filePath = string.Format("{0}\\{1}", path, userControlName);
      bool fileWrote = WriteFile(filePath, 
        ProcessTemplate(Templates.ThingCreatorUserControlScript, ascxMembers, new AspNetPrettyPrinter()), RenderFileType.Xml.ToString(), CompileType.Content, true);
      
      // A failed write is ignored and generation carries on.
      if (!fileWrote)
      {
        //Could not write file.
      }

      /////////////////////////////////////////////////////////////
      // CODE BEHIND CODE (.ASCX.CS)
      /////////////////////////////////////////////////////////////

      Dictionary<string, object> codeBehindMembers = new Dictionary<string, object>();
      codeBehindMembers.Add("Domain", renderContext.Domain);
      codeBehindMembers.Add("PathToControl", pathToControl);
      codeBehindMembers.Add("BusinessObjectsNamespace", renderContext.BusinessObjectContext.Namespace);
      codeBehindMembers.Add("RootThing", _thingCreatorContext.Thing);
      codeBehindMembers.Add("Readonly", _thingCreatorContext.Readonly);
      codeBehindMembers.Add("RelatedThingsScreens", relatedThingsScreensDictionary);

      // The variable is reused; it now holds the .ascx.cs path.
      filePath = string.Format("{0}\\{1}", path, codeBehindFile);
      fileWrote = WriteFile(filePath, 
        ProcessTemplate(Templates.ThingCreatorUserControlCode, codeBehindMembers, new CSharpPrettyPrinter(_renderContext.TabStop)), RenderFileType.Xml.ToString(), CompileType.Content, true);

      // A failed write is ignored here too.
      if (!fileWrote)
      {
        //Could not write file.
      }

      return _fileDictionary;
    }

    /// <summary>
    /// Render ASP header.
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("ActionASPPageHeader")]
    public string RenderHeader()
    {
      string pascalActionName = GenericUtils.GetPascalCaseName(_action.Name);
      //Hardcoded control folder.
      string pathToControl = "Controls\\";
      // The Controls folder is fixed here and does not follow the WebControls path used in
      // RenderFiles.
      string completePath = pathToControl + pascalActionName + Extensions.UserControl;
      // TagName equals the Pascal action name so RenderToScreen's tag resolves to this control.
      string aspText = string.Format("<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>", completePath,
                                     pascalActionName,
                                     "AVF");

      return aspText;
    }

    #region Properties
    /// <summary>
    /// Gets/sets property for the FoundationAction.
    /// </summary>
    public FoundationAction Action
    {
      get
      {
        return _action;
      }
      set
      {
        _action = value;
      }
    }
    #endregion

    #region Css Code
    /// <summary>
    /// Css code.
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("CssScreen")]
    public CssBlockList GenerateScreenCssCode()
    {
      CssBlockList csses = new CssBlockList();
      // An id selector ("#") on the action's CssId, giving the control a light grey border
      // and 7px padding.
      csses.Add(new CssBlock(_action.CssId, "\tborder: solid 1px #CCCCCC;\r\n\tpadding:7px;", "#"));
      return csses;
    }

    /// <summary>
    /// Css code.
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("CssGlobal")]
    public CssBlockList GenerateGlobalCssCode()
    {
      CssBlockList csses = new CssBlockList();
      return csses;
    }
    #endregion

    #region Get Sproc name
    /// <summary>
    /// GetSproc Name.
    /// </summary>
    /// <param name="scalarName">Name of class object</param>
    /// <param name="sprocPrefix">Sproc prefix</param>
    /// <returns>The stored procedure name.</returns>
    public static string GetSprocName(string scalarName, string sprocPrefix)
    {
      // Example: scalar "order item" with prefix "usp_" gives "usp_InsertUpdateOrderItem",
      // assuming GetPascalCaseName joins the words.
      return sprocPrefix + "InsertUpdate" + GenericUtils.GetPascalCaseName(scalarName);
    }
    #endregion

    /// <summary>
    /// Gets the path without using the slash character.
    /// </summary>
    /// <param name="normalPath">Path with slah.</param>
    /// <returns>The converted path.</returns>
    private static string GetAscxPath(string normalPath)
    {
      // Example: "\Controls\OrderForm" becomes "_Controls_OrderForm".
      return normalPath.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\", "_");
    }
  
  }
}
