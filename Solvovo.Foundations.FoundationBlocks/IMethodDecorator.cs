/*
 * Builds a method's name, argument and return type as strings from a Thing.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.FoundationBlocks
{
    public interface IMethodDecorator
    {
        #region Methods

        string GetMethodName(Thing thing);
        string GetMethodArgument(Thing thing);
        string GetMethodReturnType(Thing thing);

        #endregion
    }
}
