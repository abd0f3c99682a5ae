/*
 * Generates a grid user control that lists a thing's records and, when add-new uses a details
 * view, the details-view control as well. The constructor loads the grid context and resolves the
 * grid item scalar. It finds the grid item and add-new screens, and builds an internal
 * details-view renderer from a synthetic action. The header, using and tag providers give the page
 * its Register directive, business-objects using and control tag. GenerateCode writes the grid's
 * .ascx and code-behind, and merges in the details-view files when needed.
 */
using System;
using System.Collections.Generic;

using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Actions.Contexts;

namespace Midevia.Action.Renderers
{
	public class GridActionRenderer : ActionRendererBase
	{
		private GridActionContext				_actionContext;
		private DetailsViewActionRenderer		_detailsViewActionRenderer;
		private DetailsViewActionContext		_detailsViewActionContext;
		private Screen							_gridItemScreen;
		private Scalar							_gridItemAttribute;
		private Screen							_addNewScreen;
		
		public GridActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext)
		{
			// FirstChild is passed here, while the other renderers pass the whole XmlActionConfig.
			_actionContext = ContextPersister.LoadGridContext(action.XmlActionConfig.FirstChild, renderContext.Domain);
			_gridItemAttribute = _actionContext.RootThing.GetScalar(_actionContext.GridItemAttributeId);

			//
			// Create a detailsview context to load to a detailsview action renderer, which will be used to create a
			// usercontrol if advance details view is desired.
			//
			_detailsViewActionContext = new DetailsViewActionContext(_actionContext.RootThing);
			// The synthetic context has Insert and Cancel text buttons with events on but no Save,
			// so the details view's tag carries only the Created handler.
			_detailsViewActionContext.ButtonType = DetailsViewButtonType.Text;
			_detailsViewActionContext.CreateEvents = true;
			_detailsViewActionContext.Buttons.Add(DetailsViewButtonAction.Insert, "Insert");
			_detailsViewActionContext.Buttons.Add(DetailsViewButtonAction.Cancel, "Cancel");
			FoundationAction detailsViewAction = new FoundationAction();
			// The details control's names derive from the grid action name plus "DetailsView".
			detailsViewAction.Name = _action.Name + "DetailsView";
			detailsViewAction.XmlActionConfig =  ContextPersister.PersistDetailsViewContext(_detailsViewActionContext);
			// The details renderer gets a fresh broker holding only the paths foundation, so its
			// PathAbsolute lookups go through that broker rather than the grid's.
			CodeBroker broker = new CodeBroker();
			broker.RegisterCodeFoundation(CodeFoundationBase.LoadCodeFoundation("Midevia.Paths.dll", "PathsCodeFoundation", broker, _renderContext));
			_detailsViewActionRenderer = new DetailsViewActionRenderer(detailsViewAction, broker, _renderContext);
			// With this BasePath, the details renderer's RenderHeader strips "Controls\" and
			// registers just the file name.
			_detailsViewActionRenderer.BasePath = "Controls\\";

			//
			// Loop through the available screens to find the gridItemScreen and the add new screen
			//
			foreach(Screen screen in renderContext.Screens)
			{
				// Both tests run for every screen, so one screen can fill both roles. If several
				// match, the last wins; with no match the field stays null.
				if(screen.Id == _actionContext.GridItemScreenId)
				{
					_gridItemScreen = screen;
				}
				if(screen.Id == _actionContext.AddNewScreenId)
				{
					_addNewScreen = screen;
				}
			}
		}

		[CodeBlockProvider("ActionASPPageHeader")]
		public string RenderHeader()
		{
			string userControlName = GenericUtils.GetPascalCaseName(_action.Name);
			string pathToControl = "Controls\\";
			pathToControl = pathToControl + userControlName + Extensions.UserControl;

			// For Pascal name "Orders" the Src is "Controls\Orders" plus the user-control
			// extension, with TagName "Orders" and TagPrefix "AVF".
			string header = String.Format("<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>", pathToControl, userControlName, "AVF");

			return header;
		}
		
		[CodeBlockProvider("ActionASPCodeBehindUsings")]
		public List<string> GetScreenUsingStatements()
		{
			List<string> usingStatements = new List<string>();

			// Only one using is given: the render context's namespace with ".BusinessObjects"
			// appended.
			usingStatements.Add("using " + _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects;");

			return usingStatements;
		}
		
		[CodeBlockProvider("ActionASPPageTag")]
		public string RenderToScreen()
		{
			string userControlName = GenericUtils.GetPascalCaseName(_action.Name);

			// The tag name is the Pascal action name that RenderHeader registers, but the control
			// ID is the action's CssId.
			string screen = String.Format("<{0}:{1} ID=\"{2}\" runat=\"server\" />{3}", "AVF", userControlName, _action.CssId, Environment.NewLine);
		
			return screen;
		}

		/// <summary>
		/// This ensures that the unique code broker will load the css for all included elements
		/// </summary>
		[CodeBlockProvider("CssGlobal")]
		public CssBlockList GenerateGlobalCssCode()
		{
			CssBlockList styles = new CssBlockList();

			// All are class selectors keyed into Css.CssDefault; gridRowFooter input reuses the
			// buttonInput style.
			styles.Add(new CssBlock("grid", Css.CssDefault.GetStyle("grid"), "."));
			styles.Add(new CssBlock("gridRowHeader", Css.CssDefault.GetStyle("gridRowHeader"), "."));
			styles.Add(new CssBlock("gridRowHeader a:link", Css.CssDefault.GetStyle("gridRowHeader a:link"), "."));
			styles.Add(new CssBlock("gridRowHeader a:visited", Css.CssDefault.GetStyle("gridRowHeader a:visited"), "."));
			styles.Add(new CssBlock("gridRowHeader a:hover", Css.CssDefault.GetStyle("gridRowHeader a:hover"), "."));
			styles.Add(new CssBlock("gridRow", Css.CssDefault.GetStyle("gridRow"), "."));
			styles.Add(new CssBlock("gridItem", Css.CssDefault.GetStyle("gridItem"), "."));
			styles.Add(new CssBlock("gridRowAlternating", Css.CssDefault.GetStyle("gridRowAlternating"), "."));
			styles.Add(new CssBlock("gridRowFooter", Css.CssDefault.GetStyle("gridRowFooter"), "."));
			styles.Add(new CssBlock("gridRowFooter input", Css.CssDefault.GetStyle("buttonInput"), "."));

			return styles;
		}

		public override FileDictionary<string> GenerateCode()
		{
			string pascalName = GenericUtils.GetPascalCaseName(_action.Name);
			string controlCodeBehindName = pascalName + Extensions.UserControlCodeBehind;
			string userControlAscxName = pascalName + Extensions.UserControl;
			
			string urlWebControls = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[]{"WebControls"})[0];
			string urlWeb = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[]{"Web"})[0];
			string pathToControl = GetAscxPath(urlWebControls.Replace(urlWeb, String.Empty) + "\\" + pascalName);

			Dictionary<string, object> parms = new Dictionary<string, object>();

			parms.Add("CodeFileName", controlCodeBehindName);
			parms.Add("PathToControl", pathToControl);
			parms.Add("Action", _action);
			parms.Add("RootThing", _actionContext.RootThing);
			parms.Add("ActionContext", _actionContext);
			parms.Add("AddNewScreen", _addNewScreen);
			parms.Add("GridItemScreen", _gridItemScreen);
			parms.Add("GridItemScalar", _gridItemAttribute);
			// The details renderer object itself is handed to the script template.
			parms.Add("DetailsActionRenderer", _detailsViewActionRenderer);

			WriteFile(urlWebControls + GenericUtils.GetPascalCaseName(_action.Name) + Extensions.UserControl, ProcessTemplate(Templates.GridUserControlScript, parms), 
						"UserControl", CompileType.DynamicWeb, true);

			parms = new Dictionary<string, object>();
			parms.Add("PathToControl", pathToControl);
			parms.Add("Action", _action);
			parms.Add("BusinessObjectsNamespace", _renderContext.BusinessObjectContext.Namespace);
			parms.Add("RootThing", _actionContext.RootThing);
			parms.Add("ActionContext", _actionContext);
			parms.Add("GridItemScreen", _gridItemScreen);
			parms.Add("GridItemScalar", _gridItemAttribute);

			// Only the code-behind is pretty-printed, using the render context's tab stop.
			WriteFile(urlWebControls + GenericUtils.GetPascalCaseName(_action.Name) + Extensions.UserControlCodeBehind, ProcessTemplate(Templates.GridUserControlCode, parms, new CSharpPrettyPrinter(_renderContext.TabStop)), 
						"UserControl", CompileType.DynamicWeb, true);

			// The details-view files are merged in only when add-new is on and set to use the
			// details view; otherwise only the two grid files are returned.
			if(_actionContext.UseAddNew && _actionContext.AddNewUseDetailsView)
			{
				_fileDictionary.Merge(_detailsViewActionRenderer.GenerateCode());
			}

			return _fileDictionary;
		}

		private static string GetAscxPath(string normalPath)
		{
			// Same conversion as in the details-view renderer: e.g. "/Controls/Orders" becomes
			// "_Controls_Orders".
			return normalPath.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\", "_");
		}
	}
}
