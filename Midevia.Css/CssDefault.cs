/*
 * Maps selector and name constants to default CSS declarations. GetStyle switches on a constant's
 * value and returns its declarations, each tab-indented and separated by CRLF. The generator wraps
 * that text in a CssBlock. Compound constants are built by concatenation, so GridRowHeaderA_Link
 * is "gridRowHeader a:link".
 */
namespace Midevia.Css
{
  public class CssDefault
  {
    public const string Grid = "grid";
    public const string GridRowHeader = "gridRowHeader";
    /// <summary>
    /// Because these concatenations are compile-time constants, they can serve as case labels in
    /// GetStyle.
    /// </summary>
    public const string GridRowHeaderA_Link = GridRowHeader + " a:link";
    public const string GridRowHeaderA_Visited = GridRowHeader + " a:visited";
    public const string GridRowHeaderA_Hover = GridRowHeader + " a:hover";
    public const string GridRow = "gridRow";
    public const string GridItem = "gridItem";
    public const string GridRowAlternating = "gridRowAlternating";
    public const string GridRowFooter = "gridRowFooter";
    public const string GridCommandRow = "gridCommandRow";

    public const string FieldHeader = "fieldHeader";

    public const string A_Link = "a:link";
    public const string A_Visited = "a:visited";
    public const string A_Hover = "a:hover";
    public const string A_Active = "a:active";

    public const string Input = "input";

    public const string Button = "button";
    public const string ButtonInput = "buttonInput";

    public const string Select = "select";

    /// <summary>
    /// Combined with Extensions.Css by the generator, this gives the output file name "Global.css".
    /// </summary>
    public static string StyleSheetName { get { return "Global"; } }

    /// <summary>
    /// Matching is an ordinal, case-sensitive string switch: "a:hover" matches A_Hover, but
    /// "A:hover" falls through to the empty result.
    /// </summary>
    public static string GetStyle(string styleName)
    {
      switch (styleName)
      {
        // Hover and active return the same declarations, so a link looks the same while pointed at
        // and while pressed.
        case CssDefault.A_Hover:
          return
            "\tcolor: Orange;\r\n" +
            "\ttext-decoration: underline;\r\n" +
            "\tfont-weight: normal;";
        case CssDefault.A_Active:
          return
            "\tcolor: Orange;\r\n" +
            "\ttext-decoration: underline;\r\n" +
            "\tfont-weight: normal;";
        case CssDefault.A_Link:
          return
            "\tcolor: #333333;\r\n" +
            "\ttext-decoration: none;\r\n" +
            "\tfont-weight: normal;\r\n" +
            "\twhite-space: nowrap;\r\n" +
            "\tpadding:0px 10px 0px 0px;\r\n" +
            "\tmargin:5px 5px 5px 5px;\r\n" +
            "\ttext-decoration: none;\r\n" +
            "\t";
        case CssDefault.A_Visited:
          return
            "\tcolor: #666666;\r\n" +
            "\ttext-decoration: none;\r\n" +
            "\tfont-weight: normal;\r\n" +
            "\twhite-space: nowrap;\r\n" +
            "\tpadding:0px 10px 0px 0px;\r\n" +
            "\tmargin:5px 5px 5px 5px;\r\n" +
            "\ttext-decoration: none;\r\n" +
            "\t";
        // The button default changes only the border style and leaves fonts and colours to the
        // template or later blocks.
        case CssDefault.Button:
          return
            "\tborder-style:outset;";
        // ButtonInput has its own declarations but is not among the defaults the generator writes,
        // so it appears only if some caller asks for it.
        case CssDefault.ButtonInput:
          return
            "\tpadding:1px 0px;\r\n" +
            "\tfont-family:tahoma, arial;\r\n" +
            "\tfont-size:12px;\r\n" +
            "\tcolor:#000000;\r\n" +
            "\tbackground-color:#F1F4F8;\r\n" +
            "\tborder: outset 1px #637C9E;";
        case CssDefault.FieldHeader:
          return
            "\tpadding-right:15px;\r\n" +
            "\tpadding-left:7px;\r\n" +
            "\tcolor:#45537B;";
        case CssDefault.Grid:
          return
            "\tborder: solid 1px #708BB1;\r\n" +
            "\tmargin-top:15px;";
        case CssDefault.GridCommandRow:
          return
            "\tbackground:#DADEE5;";
        case CssDefault.GridItem:
          return
            "\tpadding:2px 7px;";
        case CssDefault.GridRow:
          return
            "\tbackground:#E2EBF5;";
        case CssDefault.GridRowAlternating:
          return
            "\tbackground:#FFFFFF;";
        // GridRowFooter returns empty text just like an unknown name, so callers cannot tell the
        // two apart from the result.
        case CssDefault.GridRowFooter:
          return string.Empty;
        case CssDefault.GridRowHeader:
          return
            "\tcolor:White;\r\n" +
            "\tbackground:#45537B;";
        case CssDefault.GridRowHeaderA_Link:
          return
            "\tcolor:White;\r\n" +
            "\ttext-decoration: underline;\r\n" +
            "\t";
        case CssDefault.GridRowHeaderA_Visited:
          return
            "\tcolor:White;\r\n" +
            "\ttext-decoration: underline;\r\n" +
            "\t";
        case CssDefault.GridRowHeaderA_Hover:
          return
            "\tcolor:Black;\r\n" +
            "\ttext-decoration: underline;\r\n" +
            "\t";
        case CssDefault.Input:
          return
            "\tpadding:2px 3px 2px 3px;\r\n" +
            "\tfont-size:12px;\r\n" +
            "\tcolor:#000000;\r\n" +
            "\tbackground-color:#F0F0F0;\r\n" +
            "\tborder: inset 1px Grey;";
        case CssDefault.Select:
          return
            "\tpadding:2px 3px 2px 3px;\r\n" +
            "\tfont-family:tahoma, arial;\r\n" +
            "\tfont-size:12px;\r\n" +
            "\tcolor:#000000;\r\n" +
            "\tbackground-color:#F1F4F8;\r\n" +
            "\tborder: inset 1px #637C9E;";
      }
      // Reached for any name without a case, such as null or a misspelt constant.
      return string.Empty;
    }
  }
}
