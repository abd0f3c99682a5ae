/*
 * A RelativeDateTime validation: each bound is a whole number in its own DateTimeUnit with its own
 * Enterprise Library RangeBoundaryType, so the lower and upper bounds can use different units.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class RelativeRangeValidation : Validation
    {
        public RelativeRangeValidation()
            : base(ValidationType.RelativeDateTime)
        {
        }

        public int LowerBound { get; set; }
        public int UpperBound { get; set; }
        public DateTimeUnit LowerUnit { get; set; }
        public DateTimeUnit UpperUnit { get; set; }
        public RangeBoundaryType LowerBoundaryType { get; set; }
        public RangeBoundaryType UpperBoundaryType { get; set; }
    }
}
