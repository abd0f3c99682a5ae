/*
 * Extends IMethodDecorator with a Render step that takes a Thing and a RenderContext.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IRenderableMethodDecorator : IMethodDecorator
    {
        void Render(Thing thing, RenderContext context);
    }
}
