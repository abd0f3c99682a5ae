/*
 * Builds NUnit test code for a single scalar from its validations. GetTests runs through the
 * scalar's validations and, for each validation type it lists, calls GenerateCode, which fills the
 * ScalarTest template with the scalar, the validation and the member prefix. Each result is
 * appended as its own line.
 */
#region usings

using System;
using Solvovo.Foundations.FoundationBlocks;
using System.Text;
using Solvovo.Foundations.TemplateEngine;

#endregion

namespace Midevia.Nunit
{
    public static class TestUtils
    {
        #region public methods

        public static string GetTests(Scalar scalar, int tabStops, RenderContext context)
        {
            var tests = new StringBuilder();

            foreach (var validation in scalar.Validations)
            {
                // All listed types render the same template. Validation types not listed add
                // nothing, and a scalar with no validations yields an empty string.
                switch (validation.ValidationType)
                {
                    case ValidationType.StringLength:
                        tests.AppendLine(GenerateCode(Templates.ScalarTest, scalar, validation, context.BusinessObjectContext));
                        break;
                    case ValidationType.NotNull:
                    case ValidationType.Domain:
                    case ValidationType.Range:
                    case ValidationType.ObjectValidator:
                    case ValidationType.RelativeDateTime:
                    case ValidationType.Required:
                        tests.AppendLine(GenerateCode(Templates.ScalarTest, scalar, validation, context.BusinessObjectContext));
                        break;
                }
            }

            return tests.ToString();
        }

        public static string GenerateCode(string template, Scalar scalar, Validation validation, BusinessObjectContext context)
        {
            // These keys are the only values the ScalarTest template receives.
            var values = new System.Collections.Generic.Dictionary<string, object>();
            values.Add("Scalar", scalar);
            values.Add("MemberPrefix", context.MemberPrefix);
            values.Add("Validation", validation);

            // A new engine is created for every validation rendered.
            var engine = new FoundationTemplateEngine();
            return engine.ProcessTemplate(template, values).Output;
        }

        #endregion
    }
}
