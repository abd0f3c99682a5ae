namespace Solvovo.Foundations.FoundationEngine
{
    /// <summary>
    /// Discards its input and always returns an empty string. It does not return the input
    /// unchanged.
    /// </summary>
    public class NullPrettyPrinter : IPrettyPrinter
    {
        public string PrettyPrint(string input)
        {
            return "";
        }
    }
}
