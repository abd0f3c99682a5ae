/*
 * Declares the top-level renderer: Render returns a FileDictionary keyed by RenderFileType, and
 * progress and completion are reported through events.
 */
using System;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IRenderer
    {
        FileDictionary<RenderFileType> Render();
        void AddError(string fileType, string error);
        void CancelRender_Event(object sender, EventArgs e);

        event UpdateProgressDelegate UpdateProgress;
        event RenderFinished RenderFinished;
    }
}
