/*
 * Renders templates through a new TemplateEngine with a property dictionary, optionally passing
 * the output through a pretty printer, and joins line lists into one string. GenerateCode returns
 * the file dictionary held by the base class as it stands.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.TemplateEngine;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.FoundationEngine
{
    public abstract class TemplateCodeFoundation : CodeFoundationBase
    {
        protected TemplateCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext)
        {
        }

        public override FileDictionary<string> GenerateCode()
        {
            // The same dictionary object is returned, so entries added to it earlier are what the
            // caller gets.
            return _fileDictionary;
        }

        /// <summary>
        /// The raw template output passes through the printer; a NullPrettyPrinter leaves it as it
        /// is.
        /// </summary>
        public string ProcessTemplate(string template, Dictionary<string, object> properties, IPrettyPrinter prettyPrinter)
        {
            // A fresh engine is created per call, so no engine state carries over between
            // templates.
            var templateEngine = new TemplateEngine.TemplateEngine();
            return prettyPrinter.PrettyPrint(templateEngine.ProcessTemplate(template, properties));
        }

        public string ProcessTemplate(string template, Dictionary<string, object> properties)
        {
            // Gives the same result as the other overload with a NullPrettyPrinter.
            var templateEngine = new TemplateEngine.TemplateEngine();
            return templateEngine.ProcessTemplate(template, properties);
        }

        /// <summary>
        /// Joins the items with Environment.NewLine and adds no trailing newline. An empty list
        /// gives "".
        /// </summary>
        public string TransformStringListToString(List<string> stringList)
        {
            string returnString = "";
            for (int i = 0; i < stringList.Count; i++)
            {
                // The separator goes before every item but the first, so ["a", "b"] becomes "a",
                // newline, "b".
                returnString += (i == 0) ? "" : System.Environment.NewLine;
                returnString += stringList[i];
            }
            return returnString;
        }
    }
}
