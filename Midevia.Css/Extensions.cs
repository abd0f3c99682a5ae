/*
 * Supplies the ".css" extension that is appended to generated stylesheet paths.
 */
namespace Midevia.Css
{
    public static class Extensions
    {
        public static readonly string Css = ".css";
    }
}
