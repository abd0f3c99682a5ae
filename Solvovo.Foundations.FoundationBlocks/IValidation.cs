/*
 * Exposes the read-only kind of a validation; Validation implements it.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public interface IValidation
    {
        ValidationType ValidationType 
        {
            get;
        }
    }
}
