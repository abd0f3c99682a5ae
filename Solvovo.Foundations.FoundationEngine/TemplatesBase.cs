/*
 * Gives template classes a static helper that resolves a template file name: an app setting holds
 * an XPath expression, which is run against Foundations.xml in the directory of the given
 * instance's assembly.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;

namespace Solvovo.Foundations.FoundationEngine
{
    public abstract class TemplatesBase
    {
        private static readonly Dictionary<string, string> _templateNamesToFileNames;

        protected TemplatesBase()
        {
        }

        static TemplatesBase()
        {
            _templateNamesToFileNames = new Dictionary<string, string>();
        }

        protected static string LoadTemplateFileNameForGivenTemplateNameFromConfig(string appConfigKeyName, object instance)
        {
            // A missing app setting key returns the empty string without reading any file.
            if (ConfigurationManager.AppSettings[appConfigKeyName] != null)
            {
                string assemblyFileName = GetAssemblyFileName(instance);
                string xpath = ConfigurationManager.AppSettings[appConfigKeyName];
                XDocument foundationsConfig = XDocument.Load(Path.GetDirectoryName(assemblyFileName) + @"\Foundations.xml");
                // Only the first matching element's value is returned; with no match the loop ends
                // and the empty string follows.
                foreach (var parameter in foundationsConfig.Document.XPathSelectElements(xpath))
                {
                    return parameter.Value;
                }
            }
            return "";
        }

        private static string GetAssemblyFileName(object instance)
        {
            return instance.GetType().Assembly.Location;
        }
    }
}
