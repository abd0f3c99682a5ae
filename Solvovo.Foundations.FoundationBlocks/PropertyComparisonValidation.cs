/*
 * A PropertyComparison validation naming the other property to compare with and the Enterprise
 * Library ComparisonOperator the comparison must satisfy.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class PropertyComparisonValidation : Validation
    {
        public PropertyComparisonValidation()
            : base(ValidationType.PropertyComparison)
        {
        }

        public string PropertyToCompare { get; set; }
        public ComparisonOperator ComparisonOperator { get; set; }
    }
}
