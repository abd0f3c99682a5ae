/*
 * Captions and texts for error message boxes, kept as shared constants.
 */
namespace Solvovo.Foundations.UI.Constants
{
    public static class ErrorMessages
    {
        public const string NamingError = "Naming Error";
        public const string CreateApplicationFirst = "Please create an application first!";
        public const string ErrorsGeneratingFiles = "Errors Generating Files";
    }
}
