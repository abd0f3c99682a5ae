/*
 * Base validation attached to a Scalar: a kind fixed at construction and an optional, settable
 * name. Subclasses such as StringLengthValidation pass their kind to this constructor and add
 * their own settings.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators.Design;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class Validation : IValidation
    {
        private ValidationType _validationType;
        private string _name;

        public Validation(ValidationType validationType)
        {            
            _validationType = validationType;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// No setter, so the kind never changes after construction.
        /// </summary>
        public ValidationType ValidationType
        {            
            get { return _validationType; }
        }
    }
}
