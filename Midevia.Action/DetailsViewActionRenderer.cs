/*
 * Generates an ASP.NET user control that shows one record of a thing, plus the markup that places
 * it on a page. The constructor loads the details-view context from the action's XML against the
 * domain. RenderHeader and RenderToScreen give the Register directive and the control tag. Both
 * use the Pascal-case action name under the fixed AVF prefix. GenerateCode writes the .ascx and
 * code-behind files from templates into the WebControls path obtained from the broker.
 * RenderToCodeBehindNotPostBack emits C# that reads the key from the query string and loads the
 * record into the control.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Actions.Contexts;

namespace Midevia.Action
{
	public class DetailsViewActionRenderer : ActionRendererBase
	{
		private readonly DetailsViewActionContext		_detailsViewContext;
		private string 									_basePath;
		public DetailsViewActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext)
		{
			_detailsViewContext = ContextPersister.LoadDetailsViewContext(_action.XmlActionConfig, _renderContext.Domain);
			
			// Empty by default, so RenderHeader leaves the path unchanged until a caller sets
			// BasePath.
			_basePath = String.Empty;
		}

		public string BasePath
		{
			get{ return _basePath;}
			set{ _basePath = value;}
		}

		[CodeBlockProvider("ActionASPPageTag")]
		public string RenderToScreen()
		{
			string tagPrefix = "AVF";
			string userControlName = GenericUtils.GetPascalCaseName(_action.Name);

			string eventHandlers = String.Empty;
			// Event attributes are added only when CreateEvents is set. Save adds the Changed
			// handler and Insert appends the Created handler, so both can appear. For Pascal name
			// "OrderDetails" and class "Order" with Save, this gives
			// OnOrderChanged="OrderDetails_OrderChanged".
			if(_detailsViewContext.CreateEvents)
			{
				if(_detailsViewContext.Buttons.ContainsKey(DetailsViewButtonAction.Save))
				{
					eventHandlers = " On" + ClassUtils.GetClassName(_detailsViewContext.Thing) + "Changed=\"" + GenericUtils.GetPascalCaseName(_action.Name) + "_" + ClassUtils.GetClassName(_detailsViewContext.Thing) + "Changed\"";
				}
				if(_detailsViewContext.Buttons.ContainsKey(DetailsViewButtonAction.Insert))
				{
					eventHandlers += " On" + ClassUtils.GetClassName(_detailsViewContext.Thing) + "Created=\"" + GenericUtils.GetPascalCaseName(_action.Name) + "_" + ClassUtils.GetClassName(_detailsViewContext.Thing) + "Created\"";
				}
			}

			// The same Pascal name serves as tag name and ID, so the tag matches the TagName that
			// RenderHeader registers.
			return String.Format("<{0}:{1} ID=\"{2}\" runat=\"server\"{3}/>{4}", tagPrefix, userControlName, GenericUtils.GetPascalCaseName(_action.Name), eventHandlers, Environment.NewLine);
		}

		public string GetScreenUsingStatements()
		{
			return String.Empty;
		}

		public string RenderToCodeBehindNotPostBack()
		{
			StringBuilder	_results = new StringBuilder();

			// Only the first key of the thing drives the generated lookup.
			Scalar key = _detailsViewContext.Thing.Keys[0];

			string camelCaseThingName = GenericUtils.GetCamelCaseName(_detailsViewContext.Thing.Name);

			string emptyValue = String.Empty;
			string comparator = String.Empty;
			string keyConverter = String.Empty;

			// Only Guid and the six integer types set these three pieces; for Int32 the converter
			// becomes "Int32.Parse" because the enum value formats as its name. For a Guid key on
			// thing "Order", the output declares "Guid orderId = Guid.Empty;", parses the orderId
			// query-string value with new Guid, and loads the record only if orderId !=
			// Guid.Empty.
			switch(key.ScalarType)
			{
				case ScalarType.Guid:
					emptyValue = "Guid.Empty";
					comparator = "!=";
					keyConverter = "new Guid";
					break;
				case ScalarType.Int16:
				case ScalarType.Int32:
				case ScalarType.Int64:
				case ScalarType.UInt16:
				case ScalarType.UInt32:
				case ScalarType.UInt64:
					emptyValue = "0";
					comparator = "!=";
					keyConverter = String.Format("{0}.Parse", key.ScalarType);
					break;
			}

			_results.AppendLine(String.Format("{0}{1} {2}Id = {3};", GenericUtils.GetTabStops(0), key.ScalarType, camelCaseThingName, emptyValue));
			_results.AppendLine();
			_results.AppendLine(String.Format("{0}if(Request.QueryString[\"{1}Id\"] != null)", GenericUtils.GetTabStops(0), camelCaseThingName));
			_results.AppendLine(String.Format("{0}{1}", GenericUtils.GetTabStops(0), "{"));
			_results.AppendLine(String.Format("{0}{1}Id = {2}(Request.QueryString[\"{1}Id\"]);", GenericUtils.GetTabStops(1), camelCaseThingName, keyConverter));
			_results.AppendLine();
			_results.AppendLine(String.Format("{0}{1}", GenericUtils.GetTabStops(0), "}"));
			_results.AppendLine();
			_results.AppendLine(String.Format("{0}if({1}Id {2} {3})", GenericUtils.GetTabStops(0), camelCaseThingName, comparator, emptyValue));
			_results.AppendLine(String.Format("{0}{1}", GenericUtils.GetTabStops(0), "{"));
			_results.AppendLine(String.Format("{0}{1} {2} = {1}DataController.Get({2}Id);", GenericUtils.GetTabStops(1), ClassUtils.GetClassName(_detailsViewContext.Thing),  camelCaseThingName));
			_results.AppendLine();
			_results.AppendLine(String.Format("{0}{1}.Load{2}({3});", GenericUtils.GetTabStops(1), GenericUtils.GetPascalCaseName(_action.Name), ClassUtils.GetClassName(_detailsViewContext.Thing),  camelCaseThingName));
			_results.AppendLine(String.Format("{0}{1}", GenericUtils.GetTabStops(0), "}"));

			return _results.ToString();
		}

		public override FileDictionary<string> GenerateCode()
		{
			string pascalName = GenericUtils.GetPascalCaseName(_action.Name);
			string controlCodeBehindName = pascalName + Extensions.UserControlCodeBehind;
			string userControlAscxName = pascalName + Extensions.UserControl;

			// Each PathAbsolute call takes the first string the broker returns for the named path.
			string urlWebControls = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[]{"WebControls"})[0];
			string urlWeb = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[]{"Web"})[0];
			// Strips the Web root from the controls path and turns separators into underscores;
			// e.g. "C:\Site\Web\Controls" under "C:\Site\Web" with name "OrderDetails" becomes
			// "_Controls_OrderDetails".
			string pathToControl = GetAscxPath(urlWebControls.Replace(urlWeb, String.Empty) + "\\" + pascalName);

			Dictionary<string, object> parms = new Dictionary<string, object>();

			parms.Add("CodeFileName", controlCodeBehindName);
			parms.Add("PathToControl", pathToControl);
			parms.Add("Action", _action);
			parms.Add("ActionContext", _detailsViewContext);
			parms.Add("RootThing", _detailsViewContext.Thing);
			parms.Add("BusinessObjectsNamespace", _renderContext.BusinessObjectContext.Namespace);

			WriteFile(urlWebControls + "\\" + userControlAscxName, ProcessTemplate(Templates.DetailsViewUserControlScript, parms), "UserControl", CompileType.DynamicWeb, true);

			parms = new Dictionary<string, object>();
			parms.Add("Domain", _renderContext.Domain);
			parms.Add("PathToControl", pathToControl);
			parms.Add("BusinessObjectsNamespace", _renderContext.BusinessObjectContext.Namespace);
			parms.Add("RootThing", _detailsViewContext.Thing);
			parms.Add("Action", _action);
			parms.Add("ActionContext", _detailsViewContext);

			// The code-behind passes through a C# pretty printer using the render context's tab
			// stop; the .ascx script does not.
			WriteFile(urlWebControls + "\\" + controlCodeBehindName, ProcessTemplate(Templates.DetailsViewUserControlCode, parms, new CSharpPrettyPrinter(_renderContext.TabStop)), "UserControl", CompileType.DynamicWeb, true);

			return _fileDictionary;
		}

		[CodeBlockProvider("ActionASPPageHeader")]
		public string RenderHeader()
		{
			string userControlName = GenericUtils.GetPascalCaseName(_action.Name);
			// With BasePath "Controls\" the Replace below leaves "OrderDetails.ascx"; with an
			// empty BasePath the path stays "Controls\OrderDetails.ascx".
			string pathToControl = "Controls\\" + userControlName + ".ascx";

			//
			// BasePath as a property is used when created using CodeBroker. BasePath is just too painful
			// when using Foundation Model.
			//
			pathToControl = _basePath.Length > 0 ? pathToControl.Replace(_basePath, String.Empty) : pathToControl;

			return String.Format("<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>", pathToControl, userControlName, "AVF");
		}

      
        
		public FoundationAction Action
		{
			get{ return _action;}
			set{ _action = value;}
		}

		/// <summary>
		/// Unlike GenerateGlobalCssCode, this method carries no CodeBlockProvider attribute. It
		/// yields one id-selector block named after the Pascal action name, with no style text.
		/// </summary>
		public CssBlockList GenerateScreenCssCode()
		{
			CssBlockList styles = new CssBlockList();

			styles.Add(new CssBlock(GenericUtils.GetPascalCaseName(_action.Name), "", "#"));

			return styles;
		}

		/// <summary>
		/// This ensures that the unique code broker will load the css for all included elements
		/// </summary>
		[CodeBlockProvider("CssGlobal")]
		public CssBlockList GenerateGlobalCssCode()
		{
			CssBlockList styles = new CssBlockList();

			// Each class selector takes its style text from Css.CssDefault under the same key,
			// except gridCommandRow input, which reuses the buttonInput style.
			styles.Add(new CssBlock("grid", Css.CssDefault.GetStyle("grid"), "."));
			styles.Add(new CssBlock("gridRowHeader", Css.CssDefault.GetStyle("gridRowHeader"), "."));
			styles.Add(new CssBlock("fieldHeader", Css.CssDefault.GetStyle("fieldHeader"), "."));
			styles.Add(new CssBlock("gridRow", Css.CssDefault.GetStyle("gridRow"), "."));
			styles.Add(new CssBlock("gridItem", Css.CssDefault.GetStyle("gridItem"), "."));
			styles.Add(new CssBlock("gridRowAlternating", Css.CssDefault.GetStyle("gridRowAlternating"), "."));
			styles.Add(new CssBlock("gridRowFooter", Css.CssDefault.GetStyle("gridRowFooter"), "."));
			styles.Add(new CssBlock("gridCommandRow", Css.CssDefault.GetStyle("gridCommandRow"), "."));
			styles.Add(new CssBlock("gridCommandRow input", Css.CssDefault.GetStyle("buttonInput"), "."));

			return styles;
		}

		private static string GetAscxPath(string normalPath)
		{
			// Slashes become backslashes and doubled backslashes collapse, then every backslash
			// becomes an underscore.
			return normalPath.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\", "_");
		}
	}
}
