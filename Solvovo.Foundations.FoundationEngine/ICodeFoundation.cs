/*
 * Declares a text formatter contract and the foundation contract whose GenerateCode result
 * FoundationRenderer merges.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.FoundationEngine
{
    public interface IPrettyPrinter
    {
        string PrettyPrint(string input);
    }

    public interface ICodeFoundation
    {
        Solvovo.Foundations.Utilities.General.FileDictionary<string> GenerateCode();
    }
}
