/*
 * Resolves the AssemblyInfo template once, when the type initialises; t is declared first so it is
 * non-null when passed.
 */
using Solvovo.Foundations.FoundationEngine;

namespace Midevia.VisualStudio
{
    public class Templates : TemplatesBase
    {
        public Templates()
        {
        }

        private static readonly Templates t = new Templates();

        public static readonly string AssemblyInfo = LoadTemplateFileNameForGivenTemplateNameFromConfig(nameof(AssemblyInfo), t);
    }
}
