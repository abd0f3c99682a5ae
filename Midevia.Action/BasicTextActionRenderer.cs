/*
 * Renders a text action as page markup. On the ActionASPPageTag request it loads the text context
 * from the action's XML configuration and returns that text followed by a newline.
 */
using System;

using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Actions.Contexts;

namespace Midevia.Action
{
	public class BasicTextActionRenderer : ActionRendererBase
	{
		public BasicTextActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext) : base(action, codeBroker, renderContext){}

		[CodeBlockProvider("ActionASPPageTag")]
		public string RenderToScreen()
		{
			TextActionContext textActionContext = ContextPersister.LoadTextContext(_action.XmlActionConfig);

			return textActionContext.Text + Environment.NewLine;
		}

		public FileDictionary<string> RenderFiles(RenderContext context)
		{
			// Produces no files; all of this action's output goes into the page tag.
			return new FileDictionary<string>();
		}

		public FoundationAction Action
		{
			get { return _action;}
			set { _action = value;}
		}
	}
}
