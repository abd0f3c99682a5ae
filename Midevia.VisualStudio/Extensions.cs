/*
 * Holds the file extensions used for C# project and solution files.
 */
namespace Midevia.VisualStudio
{
    public static class Extensions
    {
        public static readonly string CSharpProject = ".csproj";
        public static readonly string VisualStudioSolution = ".sln";
    }
}
