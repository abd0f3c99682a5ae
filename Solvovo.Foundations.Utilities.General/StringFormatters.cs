namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// Miscellaneous standard formatters.
    /// </summary>
    public static class StringFormatters
    {
        /// <summary>
        /// Passed to Guid.ToString, where "B" gives the braced form,
        /// {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
        /// </summary>
        public const string GuidRegistryFormat = "B";
    }
}
