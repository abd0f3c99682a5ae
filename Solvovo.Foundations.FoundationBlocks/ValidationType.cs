/*
 * Kinds of validation a Validation can carry; StringLengthValidation uses StringLength, and the
 * kind stays fixed once the validation is constructed.
 */
using System;

namespace Solvovo.Foundations.FoundationBlocks
{
    public enum ValidationType
    {
        ContainsCharacters,
        PropertyComparison,
        Range,
        Domain,
        RelativeDateTime,
        TypeConversion,
        EnumConversion,
        DateTimeRange,
        Regex,
        StringLength,
        NotNull,
        OrComparison,
        AndComparison,
        HasDefault,
        ObjectValidator,
        Required
    }
}
