/*
 * Renders a navigation action as an HTML anchor whose URL and text come from the action's XML
 * configuration and whose id is its CSS id.
 */
using System;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.Persisters;

namespace Midevia.Action
{
    public class BasicNavigationActionRenderer : ActionRendererBase
    {
        public BasicNavigationActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext)
            : base(action, codeBroker, renderContext)
        {

        }

        [CodeBlockProvider("ActionASPPageTag")]
        public string RenderToScreen()
        {
            NavigationActionContext actionContext = ContextPersister.LoadNavigationContext(_action.XmlActionConfig);
            // For example, Url /home, CssId nav and Text Home yield <a href="/home"
            // id="nav">Home</a> followed by a newline.
            return string.Format("<a href=\"{0}\" id=\"{1}\">{2}</a>" + Environment.NewLine, actionContext.Url, _action.CssId, actionContext.Text);
        }
    }
}
