/*
 * Resolves each page template's file name from configuration once, when the class is first
 * initialized, through TemplatesBase lookups keyed by template name.
 */
using Solvovo.Foundations.FoundationEngine;

namespace Midevia.AspNetPage
{
    public class Templates : TemplatesBase
    {
        public Templates() {}

        /// <summary>
        /// Static initializers run in textual order, so this instance must stay declared before the
        /// fields that pass it to the lookups.
        /// </summary>
        private static readonly Templates t = new Templates();
        public static readonly string MasterPage = TemplatesBase.LoadTemplateFileNameForGivenTemplateNameFromConfig("MasterPage", t);
        public static readonly string AspxPage = TemplatesBase.LoadTemplateFileNameForGivenTemplateNameFromConfig("AspxPage", t);
        public static readonly string AspxPageCodeBehind = TemplatesBase.LoadTemplateFileNameForGivenTemplateNameFromConfig("AspxPageCodeBehind", t);
        public static readonly string PageBase = TemplatesBase.LoadTemplateFileNameForGivenTemplateNameFromConfig("PageBase", t);
    }
}
