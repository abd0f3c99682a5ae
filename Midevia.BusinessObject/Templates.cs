/*
 * Resolves each template name to a template file name through configuration once, when the class
 * is first used. The results are exposed as static fields that the generators pass as template
 * paths.
 */
using System;
using Solvovo.Foundations.FoundationEngine;
namespace Midevia.BusinessObject {
    public class Templates : Solvovo.Foundations.FoundationEngine.TemplatesBase {
		/// <summary>
		/// Static initializers run in textual order, so this instance must stay above the fields
		/// that pass it to the loader; if moved below them, they would receive null.
		/// </summary>
		private static readonly Templates templates = new Templates();
        /// <summary>
        /// RenderThings compares these values with string equality, so two names that resolve to
        /// the same file would be treated alike there.
        /// </summary>
        public static readonly string BusinessObject = LoadTemplateFileNameForGivenTemplateNameFromConfig("BusinessObject", templates);
		public static readonly string BusinessObjectCustomCode = LoadTemplateFileNameForGivenTemplateNameFromConfig("BusinessObjectCustomCode", templates);
		public static readonly string FactoryObject = LoadTemplateFileNameForGivenTemplateNameFromConfig("FactoryObject", templates);
		public static readonly string ThingCrudPersisterCode = LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingCrudPersisterCode", templates);
		public static readonly string ThingCrudDataController = LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingCrudDataController", templates);
		public static readonly string PersisterBlank = LoadTemplateFileNameForGivenTemplateNameFromConfig("PersisterBlank", templates);
		public static readonly string SafeConvert = LoadTemplateFileNameForGivenTemplateNameFromConfig("SafeConvert", templates);
		public static readonly string Error = LoadTemplateFileNameForGivenTemplateNameFromConfig("Error", templates);
		public static readonly string ErrorList = LoadTemplateFileNameForGivenTemplateNameFromConfig("ErrorList", templates);
		public static readonly string EventArgs = LoadTemplateFileNameForGivenTemplateNameFromConfig("EventArgs", templates);
		public static readonly string Range = LoadTemplateFileNameForGivenTemplateNameFromConfig("Range", templates);
	}
}
