/*
 * A ContainsCharacters validation holding the character set and the Enterprise Library
 * ContainsCharacters value (Any or All) that decides how the set must appear.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Solvovo.Foundations.FoundationBlocks
{
    public class ContainsCharatersValidation : Validation
    {
        public ContainsCharatersValidation()
            : base(ValidationType.ContainsCharacters)
        {
        }

        public string CharacterSet { get; set; }
        public ContainsCharacters ContainsCharaters { get; set; }
    }
}
