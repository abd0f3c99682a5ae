// Stand-in for the validator enumerations of Microsoft Enterprise Library Validation Application
// Block (Microsoft.Practices.EnterpriseLibrary.Validation.Validators); only the names this project uses.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>How a range bound is applied: not checked, included or excluded.</summary>
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    /// <summary>How a property value is compared with another property.</summary>
    public enum ComparisonOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanEqual,
        LessThan,
        LessThanEqual
    }

    /// <summary>Unit of a relative date/time bound; None is the unset value.</summary>
    public enum DateTimeUnit
    {
        None,
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year
    }

    /// <summary>Whether any or all characters of a character set must appear.</summary>
    public enum ContainsCharacters
    {
        Any,
        All
    }
}
