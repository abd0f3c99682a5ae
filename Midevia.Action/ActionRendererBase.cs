/*
 * Base type for renderers that generate one action's code, holding that action alongside the
 * broker and context kept by the template foundation.
 */
using System;

using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Midevia.Css;


namespace Midevia.Action
{
    public abstract class ActionRendererBase: TemplateCodeFoundation
    {
        /// <summary>
        /// Derived renderers read its configuration and identifiers while rendering.
        /// </summary>
        protected FoundationAction _action;
        

        public ActionRendererBase(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext): base(codeBroker, renderContext)
        {
            _action = action;
            
        }
    }
}
