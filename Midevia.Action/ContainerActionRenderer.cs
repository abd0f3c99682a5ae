/*
 * Renders an action that holds other actions. The constructor indexes every action in the render
 * context by Id and loads the container context from the action's XML using that index. It then
 * builds a private broker that holds the paths foundation and one renderer per child action. The
 * page-tag and header providers query that private broker, so child output reaches the page only
 * through this renderer. The tag output is wrapped in a div whose id is the action's CssId, which
 * the CssGlobal block styles.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Actions.Contexts;

namespace Midevia.Action
{
	public class ContainerActionRenderer : ActionRendererBase
	{
		private ContainerActionContext _actionContext;
		private CodeBroker _actionCodeBroker;

		public ContainerActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext)
		{
			Dictionary<Guid, FoundationAction>	existingActions = new Dictionary<Guid, FoundationAction>();

			foreach(FoundationAction existingAction in _renderContext.Actions)
			{
				// Dictionary.Add throws ArgumentException if two actions in the render context
				// share an Id.
				existingActions.Add(existingAction.Id, existingAction);
			}
			_actionContext = ContextPersister.LoadContainerContext(_action.XmlActionConfig, existingActions);
			
			// Children are registered here rather than on the shared broker, so their providers
			// are reached only through RenderToScreen and RenderHeader.
			_actionCodeBroker = new CodeBroker();
			_actionCodeBroker.RegisterCodeFoundation(CodeFoundationBase.LoadCodeFoundation("Midevia.Paths.dll", "PathsCodeFoundation", _actionCodeBroker, _renderContext));
			foreach(FoundationAction childAction in _actionContext.Actions)
			{
				// Each child renderer is registered on the private broker.
				CreateActionRenderer(childAction);
			}
		}

		private void CreateActionRenderer(FoundationAction action)
		{
			string assembly = action.ActionType.AssemblyInfo.RendererAssemblyLocation;
			string type = action.ActionType.AssemblyInfo.RendererType;

			// The assembly and type come from the child's action type, and the constructor
			// receives the child action, the private broker and the shared render context.
			_actionCodeBroker.RegisterCodeFoundation(InstanceCreator.CreateInstance(assembly, type, new object[]{action, _actionCodeBroker, _renderContext}) as ICodeFoundation);
		}

		[CodeBlockProvider("ActionASPPageTag")]
		public string RenderToScreen()
		{
			StringBuilder screen = new StringBuilder();

			// An empty child list still yields the opening and closing div lines.
			screen.AppendLine("<div id=\"" + _action.CssId + "\">");
			screen.Append(TransformStringListToString(_actionCodeBroker.GetCodeBlock<string>("ActionASPPageTag", new object[0])));
			screen.AppendLine("</div>");

			return screen.ToString();
		}

		[CodeBlockProvider("ActionASPPageHeader")]
		public string RenderHeader()
		{
			StringBuilder values = new StringBuilder();

			// The joined child headers are written once; an empty child list gives an empty string.
			if(_actionContext.Actions.Count > 0)
			{
				values.AppendLine(TransformStringListToString(_actionCodeBroker.GetCodeBlock<string>("ActionASPPageHeader", new object[0])));
			}
			return values.ToString();
		}


		public FoundationAction Action
		{
			get { return _action;}
			set { _action = value;}
		}

		[CodeBlockProvider("CssGlobal")]
		public CssBlockList GenerateScreenCssCode()
		{
			CssBlockList styles = new CssBlockList();

			// Uses CssId with the "#" prefix as an id selector, as the div above is given CssId.
			styles.Add(new CssBlock(_action.CssId, 
									"	margin: 20px 0px 10px 0px;\r\n" +
									"	border: solid 1px #CCCCCC;\r\n" +
									"	padding: 10px 10px 10px 10px;\r\n	", 
									"#"));
			
			return styles;
		}
	}
}
