/*
 * File dialog filters, each a description and a pattern joined by a bar, as Windows Forms expects.
 */
namespace Solvovo.Foundations.UI.Constants
{
    public static class FilterStrings
    {
        public const string AppBuilderExpress = "Appbuilder Express files (*.abe)|*.abe";
        public const string AppbuilderAppSpace = "Appbuilder AppSpace files (*.aba)|*.aba";
    }
}
