/*
 * Declares what a renderer for one FoundationAction must supply: text for the screen, its
 * code-behind sections and a header, the screen's using statements, extra files through a
 * RenderContext, and screen-level and global CSS blocks.
 */
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using System.Collections.Generic;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IActionRenderer
    {
        string RenderToScreen(int tabStops);
        List<string> GetScreenUsingStatements();
        string RenderToCodeBehindNotPostBack(int tabStops);
        string RenderToCodeBehindScreenLoad(int tabStops);
        string RenderToScreenCodeBehind(int tabStops);
        void RenderFiles(RenderContext renderContext);

        string RenderHeader();

        FoundationBlocks.Actions.FoundationAction Action { get; set; }
        IRenderer MainRenderer { get; set; }

        CssBlockList GenerateScreenCssCode();
        CssBlockList GenerateGlobalCssCode();
    }
}
