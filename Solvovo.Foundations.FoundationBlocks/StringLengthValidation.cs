/*
 * A StringLength validation carrying the length range a string must fall in. Its kind is fixed
 * through the base constructor. Each bound has an Enterprise Library RangeBoundaryType saying
 * whether it is inclusive, exclusive or ignored.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class StringLengthValidation : Validation
    {
        /// <summary>
        /// Both bounds start at 0, and nothing here checks that the lower bound does not exceed the
        /// upper one.
        /// </summary>
        private int _lowerBound;
        private int _upperBound;
        private RangeBoundaryType _lowerBoundaryType;
        private RangeBoundaryType _upperBoundaryType;

        public StringLengthValidation()
            : base(ValidationType.StringLength)
        {
        }

        public int LowerBound
        {
            get { return _lowerBound; }
            set { _lowerBound = value; }
        }
        
        public int UpperBound
        {
            get { return _upperBound; }
            set { _upperBound = value; }
        }

        public RangeBoundaryType LowerBoundaryType
        {
            get
            {
                return _lowerBoundaryType;
            }
            set
            {
                _lowerBoundaryType = value;
            }
        }

        public RangeBoundaryType UpperBoundaryType
        {
            get
            {
                return _upperBoundaryType;
            }
            set
            {
                _upperBoundaryType = value;
            }
        }        
    }
}
