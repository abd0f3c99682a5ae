/*
 * A Range validation: both bounds are kept as strings next to the ScalarType, and each bound has
 * its own Enterprise Library RangeBoundaryType (Ignore, Inclusive or Exclusive).
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class RangeValidation : Validation
    {
        public RangeValidation()
            : base(ValidationType.Range)
        {
        }

        public string LowerBound { get; set; }
        public string UpperBound { get; set; }
        public RangeBoundaryType LowerBoundaryType { get; set; }
        public RangeBoundaryType UpperBoundaryType { get; set; }
        public ScalarType ScalarType { get; set; }
    }
}
