/*
 * Holds the template strings that the action renderers pass to ProcessTemplate, as static
 * read-only fields. Each field is filled once, when the class initializes, by handing a name key
 * and a shared Templates instance to the inherited lookup.
 */
using Solvovo.Foundations.FoundationEngine;
using System;

namespace Midevia.Action
{
  public class Templates : TemplatesBase
  {
    /// <summary>
    /// Must stay declared above every template field: static initializers run in textual order, so
    /// a field placed earlier would pass a null instance to the lookup.
    /// </summary>
    private static readonly Templates t = new Templates();

    #region Thing Creator Templates.
    /// <summary>
    /// The key passed equals the field's own name; keep the two in step when adding or renaming a
    /// template. ThingCreatorActionRenderer processes this script with AspNetPrettyPrinter and the
    /// code template below with CSharpPrettyPrinter.
    /// </summary>
    public static readonly string ThingCreatorUserControlScript =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingCreatorUserControlScript", t);

    public static readonly string ThingCreatorUserControlCode =
         LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingCreatorUserControlCode", t);
    #endregion

    #region BasicSearch Action Templates
    public static readonly string BasicSearchUserControlScript =
          LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicSearchUserControlScript", t);

    public static readonly string BasicSearchUserControlCode =
          LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicSearchUserControlCode", t);

    public static readonly string BasicSearchPersisterCode =
           LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicSearchPersisterCode", t);

    public static readonly string BasicSearchDataController =
          LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicSearchDataController", t);

    public static readonly string BasicSearchDbScripts =
        LoadTemplateFileNameForGivenTemplateNameFromConfig("BasicSearchDbScripts", t);
    #endregion

    #region DetailsView
    public static readonly string DetailsViewUserControlCode =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("DetailsViewUserControlCode", t);

    public static readonly string DetailsViewUserControlScript =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("DetailsViewUserControlScript", t);
    #endregion

    #region ThingOverview
    /// <summary>
    /// ThingOverviewActionRenderer processes this script without a pretty printer, and the code
    /// template below with CSharpPrettyPrinter at the render context's tab stop.
    /// </summary>
    public static readonly string ThingOverviewUserControlScript =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingOverviewUserControlScript", t);

    public static readonly string ThingOverviewUserControlCode =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingOverviewUserControlCode", t);
    #endregion

    #region GridView
    public static readonly string GridUserControlScript =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("GridUserControlScript", t);

    public static readonly string GridUserControlCode =
      LoadTemplateFileNameForGivenTemplateNameFromConfig("GridUserControlCode", t);
    #endregion


  }
}
