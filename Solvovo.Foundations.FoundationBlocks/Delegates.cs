/*
 * Callback signatures for reporting progress and for the end of rendering.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    public delegate void UpdateProgressDelegate(double finished, double total, string statusText);

    public delegate void RenderFinished();
}
