/*
 * File extensions used when naming the generated page, master page and code-behind files.
 */
namespace Midevia.AspNetPage
{
    public static class Extensions
    {
        public const string AspScreen = ".aspx";
        public const string AspScreenCodeBehind = ".aspx.cs";
        public const string MasterScreen = ".master";
        public const string MasterScreenCodeBehind = ".master.cs";
    }
}
