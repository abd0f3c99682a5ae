/*
 * Implements the pretty-printer contract for ASP.NET output by returning the input text exactly as
 * given, so no reformatting happens.
 */
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public class AspNetPrettyPrinter : IPrettyPrinter
    {
        #region IPrettyPrinter Members

        public string PrettyPrint(string input)
        {
            return input;
        }

        #endregion
    }
}
