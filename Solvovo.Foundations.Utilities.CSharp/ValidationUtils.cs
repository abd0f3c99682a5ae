using System;
using System.Collections.Generic;
using System.Text;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Utilities.CSharp
{
    /// <summary>
    /// Contains static utility methods used to help in the generation of validation attributes.
    /// </summary>
    public static class ValidationUtils
    {
        /// <summary>
        /// Gets the string validation attribute which is used to apply to the class declaration.
        /// </summary>
        /// <param name="validations">The validations.</param>
        /// <returns></returns>
        public static string GetValidationAttributeString(List<Validation> validations)
        {
            StringBuilder sb = new StringBuilder();

            // go through the list of validation and add them to the string
            foreach (Validation validation in validations)
            {
                // Only the nine validation types below emit an attribute; any other type is
                // skipped, and an empty list yields an empty string.
                switch (validation.ValidationType)
                {
                    case ValidationType.NotNull:
                        sb.AppendLine("\t\t[NotNullValidator()]");
                        break;

                    case ValidationType.OrComparison:
                        sb.AppendLine("\t\t[ValidatorComposition(CompositionType.Or)]");
                        break;

                    case ValidationType.AndComparison:
                        sb.AppendLine("\t\t[ValidatorComposition(CompositionType.And)]");
                        break;

                    case ValidationType.ContainsCharacters:
                        // The "as" casts here and below assume each ValidationType value is always
                        // paired with its matching subclass; a mismatch gives null and a
                        // NullReferenceException on the next line.
                        ContainsCharatersValidation contains = validation as ContainsCharatersValidation;
                        // The character set is placed between quotes without escaping, so a quote
                        // or backslash in it ends up as-is in the generated attribute.
                        sb.AppendFormat("\t\t[ContainsCharactersValidator(\"{0}\", ContainsCharacters.{1})]{2}", contains.CharacterSet,
                            contains.ContainsCharaters, Environment.NewLine);
                        break;

                    case ValidationType.PropertyComparison:
                        PropertyComparisonValidation comparison = validation as PropertyComparisonValidation;
                        // The compared property is turned to Pascal case so the name matches the
                        // property the generator declares, not the raw source name.
                        sb.AppendFormat("\t\t[PropertyComparisonValidator(\"{0}\", ComparisonOperator.{1})]{2}",
                            GenericUtils.GetPascalCaseName(comparison.PropertyToCompare), comparison.ComparisonOperator, Environment.NewLine);
                        break;

                    case ValidationType.StringLength:
                        StringLengthValidation len = validation as StringLengthValidation;
                        // Length bounds go in unquoted, so they must already be valid numeric
                        // literals in the generated code.
                        sb.AppendFormat("\t\t[StringLengthValidator({0}, RangeBoundaryType.{1}, {2}, RangeBoundaryType.{3})]{4}",
                            len.LowerBound, len.LowerBoundaryType, len.UpperBound, len.UpperBoundaryType, Environment.NewLine);
                        break;

                    case ValidationType.Range:
                        RangeValidation range = validation as RangeValidation;
                        // Bounds stay unquoted for any scalar type not listed below, so they must
                        // then read as valid C# expressions.
                        string lower = range.LowerBound;
                        string upper = range.UpperBound;
                        string type = string.Empty;

                        // for these types encapsulate the bounds within quotes
                        if (range.ScalarType == ScalarType.Integer || range.ScalarType == ScalarType.ObjectIdentifier ||
                            range.ScalarType == ScalarType.Decimal || range.ScalarType == ScalarType.Money)
                        {
                            // For these types the bounds become quoted strings, such as 5 becoming
                            // "5", so the generated attribute passes them as text.
                            lower = string.Format("\"{0}\"", lower);
                            upper = string.Format("\"{0}\"", upper);
                        }

                        // if the type is a date...
                        if (range.ScalarType == ScalarType.Date || range.ScalarType == ScalarType.DateTime)
                        {
                            // Dates are reparsed and written in the sortable "s" form, such as
                            // 2000-01-31T00:00:00, which reads the same under any culture; a bound
                            // that fails to parse throws FormatException.
                            lower = string.Format("\"{0}\"", Convert.ToDateTime(lower).ToString("s"));
                            upper = string.Format("\"{0}\"", Convert.ToDateTime(upper).ToString("s"));
                            // The prefix makes the generated name DateTimeRangeValidator; every
                            // other type uses the plain RangeValidator.
                            type = "DateTime";
                        }

                        sb.AppendFormat("\t\t[{0}RangeValidator({1}, RangeBoundaryType.{2}, {3}, RangeBoundaryType.{4})]{5}",
                            type, lower, range.LowerBoundaryType, upper, range.UpperBoundaryType, Environment.NewLine);
                        break;

                    case ValidationType.RelativeDateTime:
                        RelativeRangeValidation relRange = validation as RelativeRangeValidation;
                        // Arguments go in lower bound, unit, boundary type order, then the same
                        // three for the upper bound.
                        sb.AppendFormat("\t\t[RelativeDateTimeValidator({0}, DateTimeUnit.{1}, RangeBoundaryType.{2}, {3}, DateTimeUnit.{4}, RangeBoundaryType.{5})]{6}",
                            relRange.LowerBound, relRange.LowerUnit, relRange.LowerBoundaryType, relRange.UpperBound, relRange.UpperUnit, relRange.UpperBoundaryType,
                            Environment.NewLine);
                        break;

                    case ValidationType.Regex:
                        RegExValidation regEx = validation as RegExValidation;
                        // The pattern is put between quotes without escaping, so a backslash in it
                        // is read as a C# escape in the generated code unless the stored pattern
                        // already doubles it.
                        sb.AppendFormat("\t\t[RegexValidator(\"{0}\", RegexOptions.{1})]{2}", regEx.RegularExpression, regEx.RegExOptions, Environment.NewLine);
                        break;
                }
            }

            // Each attribute above begins with two tabs and ends with a newline; the caller's
            // template supplies the first line's indent and the final line break.
            string validationString = sb.ToString();

            // trim tabs from the front because they mess up intellisense
            validationString = validationString.TrimStart('\t');

            // get the last index of the last new line...we don't want to add anymore at the end because that makes
            // intellisense look funny
            int index = validationString.LastIndexOf(Environment.NewLine);

            // if the new line exists, trim it...
            if (index > 0)
            {
                // Only the final newline is removed. When the result is only one line, such as
                // "[NotNullValidator()]", it is also the only newline, and it is kept when it sits
                // at index 0.
                validationString = validationString.Remove(index);
            }

            return validationString;
        }

        /// <summary>
        /// Gets the validation attribute string that determines whether this object should be validated seperately.
        /// </summary>
        /// <returns></returns>
        public static string GetObjectValidationString()
        {
            return "\t[ObjectValidator()]";
        }

        /// <summary>
        /// Gets the object collection validation string.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        public static string GetObjectCollectionValidationString(string objectType)
        {
            return string.Format("\t[ObjectCollectionValidator(typeof({0}))]", objectType);
        }

        /// <summary>
        /// Gets the call used for validation using the enterprise validation applicaction block.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="tabStops">The tab stops.</param>
        /// <returns></returns>
        public static string GetValidationCallString(string objectName, int tabStops)
        {
            StringBuilder sb = new StringBuilder();

            // add a comment
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "// Validation Using Validation Facade");
            // The extra newline leaves a blank line between the call and the results comment.
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "ValidationResults results = Validation.Validate(" + objectName + ");" +
                Environment.NewLine);

            // add the ending comment
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "// Display Results");

            // add if based on success
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "if (!results.IsValid)");
            // The generated block only holds a placeholder comment, so the generated code compiles
            // but does nothing when validation fails.
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "{");

            // add the logic for the errors
            sb.AppendLine(GenericUtils.GetTabStops(tabStops + 1) + "// handle the errors");
            sb.AppendLine(GenericUtils.GetTabStops(tabStops) + "}");

            // return the string
            return sb.ToString();
        }

        /// <summary>
        /// Gets the validation using string.
        /// </summary>
        /// <returns></returns>
        public static string GetValidationUsingString()
        {
            // These namespaces cover the attribute types and the Validation facade, plus
            // RegexOptions used by RegexValidator.
            return "using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;" + Environment.NewLine +
                "using Microsoft.Practices.EnterpriseLibrary.Validation;" + Environment.NewLine + "using System.Text.RegularExpressions;" +
                Environment.NewLine;
        }

        /// <summary>
        /// Gets the validation control declaration.
        /// </summary>
        /// <param name="scalar">The scalar.</param>
        /// <param name="businessObjectNamespace">The business object namespace.</param>
        /// <returns></returns>
        public static string GetValidationControlDeclaration(Scalar scalar, string businessObjectNamespace)
        {
            StringBuilder sb = new StringBuilder();
            // SourceTypeName is built as namespace + ".BusinessObjects." + class name, so it has
            // to match where the business classes are generated.
            sb.AppendLine(string.Format(
                "<elv:PropertyProxyValidator ID=\"{0}\" runat=\"server\" ControlToValidate=\"{1}\" PropertyName=\"{2}\" SourceTypeName=\"{3}\" Display=\"Dynamic\"  DisplayMode=\"SingleParagraph\"></elv:PropertyProxyValidator>",
                ValidationUtils.GetValidationControlName(scalar), AspNetUtils.GetControlName(scalar, scalar.ParentThing),
                ClassUtils.GetPropertyName(scalar), businessObjectNamespace + ".BusinessObjects." + ClassUtils.GetClassName(scalar.ParentThing)));
            return sb.ToString();
        }

        /// <summary>
        /// Gets the name of the validation control.
        /// </summary>
        /// <param name="scalar">The scalar.</param>
        /// <returns></returns>
        public static string GetValidationControlName(Scalar scalar)
        {
            // Appending "Validator" to the property name gives IDs like "NameValidator", so they
            // stay apart from the input control names.
            return ClassUtils.GetPropertyName(scalar) + "Validator";
        }
    }
}
