/*
 * Resolves the BasicMain template file name from configuration, using a shared StyleSheets
 * instance.
 */
using Solvovo.Foundations.FoundationEngine;

namespace Midevia.Css
{
  public class StyleSheets : TemplatesBase
  {
    /// <summary>
    /// Static initializers run in textual order, so t must stay above BasicMain or the loader would
    /// receive null.
    /// </summary>
    private static readonly StyleSheets t = new StyleSheets();
    public static readonly string BasicMain = LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicMain", t);
  }
}
