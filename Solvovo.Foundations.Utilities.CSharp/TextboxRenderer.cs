/*
 * Renders a scalar as an ASP.NET TextBox tag, choosing single-line or multi-line form from the
 * scalar's size, and reports "txt" as its prefix and Text as its value property.
 */
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public class TextboxRenderer : IRenderControl
    {
        private static readonly string TextboxControlPrefix = "txt";
        private static readonly string TextboxControlValueProperty = "Text";
        private static readonly string Template = @"<asp:TextBox ID=""{0}"" runat=""server"" {1}/>";
        private static readonly string Multiline = "TextMode=\"MultiLine\" ";

        public string ControlPrefix
        {
            get { return TextboxControlPrefix; }
        }

        public string ValueProperty
        {
            get { return TextboxControlValueProperty; }
        }

        public string RenderControl(Scalar scalar, Thing thing)
        {
            string renderAttributes = string.Empty;

            // A size X above 1000 gives a multi-line box 500 wide with 7 rows, 101 to 1000 gives a
            // multi-line box 350 wide, and anything else gives a plain box. For example, X = 255
            // yields TextMode MultiLine with Width 350. Each attribute ends in a space, so the
            // attributes sit before "/>".
            if (scalar.ScalarSize.X > 1000)
            {
                renderAttributes = Multiline;
                renderAttributes += "Width=\"500\" Rows=\"7\" ";
            }
            else if (scalar.ScalarSize.X > 100)
            {
                renderAttributes = Multiline;
                renderAttributes += "Width=\"350\" ";
            }
            return string.Format(Template, AspNetUtils.GetControlName(scalar, thing), renderAttributes);
        }
    }
}
