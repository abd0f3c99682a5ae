namespace Solvovo.Foundations.FoundationEngine
{
    /// <summary>
    /// Returns its input unchanged.
    /// </summary>
    public class NullPrettyPrinter : IPrettyPrinter
    {
        public string PrettyPrint(string input)
        {
            return input;
        }
    }
}
