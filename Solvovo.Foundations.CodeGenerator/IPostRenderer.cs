/*
 * Declares rendering a list of Screens into a FileListSummary, taking action render data in
 * PostRender, listing a Domain's file names by suffix, and exposing the Files summary.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IPostRenderer
    {
        FileListSummary<string> Render(List<Screen> screens);
        void PostRender(RenderDataType<string> actionData);
        List<string> GetFileNames(Domain domain, string suffix);
        FileListSummary<string> Files { get; }
        
    }
}
