using System;
using System.Collections.Generic;
using System.IO;
using Scriban;
using Scriban.Runtime;

namespace Solvovo.Foundations.TemplateEngine
{
    /// <summary>
    /// Renders a template file (or template text) with named values, through Scriban. Members
    /// keep the names they have in C#.
    /// </summary>
    public class TemplateEngine
    {
        public string ProcessTemplate(string templateFile, Dictionary<string, object> properties)
        {
            string text = File.Exists(templateFile) ? File.ReadAllText(templateFile) : templateFile;
            Template template = Template.Parse(text, templateFile);
            if (template.HasErrors)
                throw new InvalidOperationException(templateFile + ": " + string.Join("; ", template.Messages));

            ScriptObject globals = new ScriptObject();
            if (properties != null)
            {
                foreach (KeyValuePair<string, object> property in properties)
                    globals[property.Key] = property.Value;
            }
            TemplateContext context = new TemplateContext();
            context.MemberRenamer = member => member.Name;
            context.PushGlobal(globals);
            return template.Render(context);
        }
    }

    /// <summary>
    /// The result of a rendering.
    /// </summary>
    public class TemplateResult
    {
        public string Output { get; set; }
    }

    /// <summary>
    /// Renders a template and hands back its output in a result.
    /// </summary>
    public class FoundationTemplateEngine
    {
        public TemplateResult ProcessTemplate(string templateFile, Dictionary<string, object> properties)
        {
            return new TemplateResult { Output = new TemplateEngine().ProcessTemplate(templateFile, properties) };
        }
    }
}
