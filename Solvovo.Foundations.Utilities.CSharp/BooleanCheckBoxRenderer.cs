/*
 * Renders a boolean scalar as an ASP.NET CheckBox tag for generated markup, and reports "chk" as
 * its control prefix and Checked as the property that holds its value.
 */
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public class BooleanCheckboxRenderer : IRenderControl
    {
        private static readonly string BooleanCheckboxControlPrefix = "chk";
        private static readonly string BooleanCheckboxValueProperty = "Checked";
        private static readonly string Template = @"<asp:CheckBox ID=""{0}"" runat=""server"" />";

        public string ControlPrefix
        {
            get { return BooleanCheckboxControlPrefix; }
        }

        public string ValueProperty
        {
            get { return BooleanCheckboxValueProperty; }
        }

        /// <summary>
        /// Only the ID varies between outputs; the checkbox gets no other attributes, whatever the
        /// scalar's size or type.
        /// </summary>
        public string RenderControl(Scalar scalar, Thing thing)
        {
            return string.Format(Template, AspNetUtils.GetControlName(scalar, thing));
        }
    }
}
