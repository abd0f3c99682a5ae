/*
 * Objects with a settable name, such as Thing, Scalar and Screen.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    public interface INameable
    {
        string Name { get; set; }
    }
}
