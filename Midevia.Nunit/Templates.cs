#region usings

using Solvovo.Foundations.FoundationEngine;

#endregion

namespace Midevia.Nunit
{
    /// <summary>
    /// This class encapsulates all templates used by the text-template-based code foundations in this
    /// assembly.
    /// </summary>
    public class Templates : TemplatesBase
    {
        public Templates() : base() { }
        /// <summary>
        /// The static instance is created before the template fields below it, because static
        /// initializers run in textual order and both loads read it.
        /// </summary>
        private static readonly Templates t = new Templates();

        public static readonly string BusinessObjectsTests = LoadTemplateFileNameForGivenTemplateNameFromConfig("BusinessObjectsTests", t);
        public static readonly string ScalarTest = LoadTemplateFileNameForGivenTemplateNameFromConfig("ScalarTest", t);
    }
}
