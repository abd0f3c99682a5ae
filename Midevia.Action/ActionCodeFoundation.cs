using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;


namespace Midevia.Action
{
    /// <summary>
    /// Generates the code of every action through its configured action renderer.
    /// </summary>
    public class ActionCodeFoundation : TemplateCodeFoundation
    {
        #region Private Fields

        private readonly Dictionary<Guid, ActionRendererBase> _actionRenderers;
        private bool _generateCodeFinished;
        private bool _generateCodeInProcess;
        private FileDictionary<string> _allFiles = new FileDictionary<string>();
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ActionCodeFoundation class.
        /// </summary>
        /// <param name="codeBroker">The code broker.</param>
        /// <param name="renderContext">The render context.</param>
        public ActionCodeFoundation(CodeBroker codeBroker, RenderContext renderContext): base(codeBroker, renderContext)
        {
            _actionRenderers = GetActionRenderers();
        }
        #endregion

        public override FileDictionary<string> GenerateCode()
        {
            if (_generateCodeFinished)
                return _allFiles;

            // Reaching here while a run is under way means a renderer asked this foundation for
            // its files again, so the request is circular.
            if (_generateCodeInProcess)
                throw new CircularDependencyException(ExceptionMessages.CircularDependency);

            // The flag is set before rendering so that any re-entrant call during RenderFiles is
            // caught above; it is cleared even when a renderer throws.
            _generateCodeInProcess = true;
            try
            {
                _allFiles = RenderFiles();
            }
            finally
            {
                _generateCodeInProcess = false;
            }
            // Later calls return the cached files instead of rendering again.
            _generateCodeFinished = true;

            return _allFiles;

        }

        private FileDictionary<string> RenderFiles()
        {
            FileDictionary<string> files = new FileDictionary<string>();

            // Each renderer's files are merged into one dictionary, in the order the renderers
            // were stored.
            foreach (ActionRendererBase item in _actionRenderers.Values)
            {
                files.Merge(item.GenerateCode());
            }
            return files;
        }
        /// <summary>
        /// Gets  the action renderes.
        /// </summary>
        private Dictionary<Guid, ActionRendererBase> GetActionRenderers()
        {
            Dictionary<Guid, ActionRendererBase> actionRenderers = new Dictionary<Guid, ActionRendererBase>();

            // Actions whose renderer cannot be created as an ActionRendererBase are skipped, so
            // they produce no files.
            foreach (FoundationAction action in _renderContext.Actions)
            {
                // Get the renderer of the action
                ActionRendererBase actionRenderer = GetActionRenderer(action, _codeBroker, _renderContext);
                if (actionRenderer != null)
                {
                    // The renderers provide code blocks (persister code, procedures, CSS) to the
                    // other foundations.
                    _codeBroker.RegisterCodeFoundation(actionRenderer);
                    // Add throws if two actions share the same Id.
                    actionRenderers.Add(action.Id, actionRenderer);
                }
            }
            return actionRenderers;
        }
        /// <summary>
        /// Gets the action renderer.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="codeBroker">The code broker.</param>
        /// <param name="renderContext">The render context.</param>
        private static ActionRendererBase GetActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext)
        {
            // The renderer assembly location is resolved relative to the folder of this assembly.
            string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" ;
            string rendererPath = currentPath + action.ActionType.AssemblyInfo.RendererAssemblyLocation;
            string rendererType = action.ActionType.AssemblyInfo.RendererType;
            // The three arguments must match the renderer constructor; a result of another type
            // becomes null.
            return InstanceCreator.CreateInstance(rendererPath, rendererType, new object[] { action, codeBroker, renderContext }) as ActionRendererBase;
        }
    }
}
