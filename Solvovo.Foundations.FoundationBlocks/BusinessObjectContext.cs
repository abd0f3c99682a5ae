/*
 * Settings bag of code-style options for the generated business objects; it holds strings and
 * flags only, with no checks or defaults.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// Code-style options of the generated business objects.
    /// </summary>
    public class BusinessObjectContext
    {
        public string Namespace { get; set; }
        public string ClassAccessibility { get; set; }
        public string MemberAccessibility { get; set; }
        public string MemberPrefix { get; set; }
        public string PropertyAccessibility { get; set; }
        public bool CreateGetters { get; set; }
        public bool CreateSetters { get; set; }
    }
}
