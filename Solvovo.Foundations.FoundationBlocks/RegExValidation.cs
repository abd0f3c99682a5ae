/*
 * A Regex validation holding the pattern and its .NET RegexOptions, plus two more strings,
 * ValidString and InvalidString, which are stored as given.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class RegExValidation : Validation
    {
        public RegExValidation()
            : base(ValidationType.Regex)
        {
        }

        public string RegularExpression { get; set; }
        public RegexOptions RegExOptions { get; set; }
        public string ValidString { get; set; }
        public string InvalidString { get; set; }
    }
}
