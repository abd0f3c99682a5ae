/*
 * Declares rendering a Thing's Scalar as control text, plus the control's prefix and
 * value-property names.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IRenderControl
    {
        string ControlPrefix { get; }
        string ValueProperty { get; }
        string RenderControl(Scalar scalar, Thing thing);
    }
}
