/*
 * Declares project descriptions: a type identified by a Guid, and a project file that collects
 * code files, references and dependencies on other projects before rendering its text.
 */
using System;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.FoundationEngine
{
    public interface IProjectType
    {
        Guid Id { get; }
    }

    public interface IProjectFile
    {
        IProjectType ProjectType { get; }
        Guid Id { get; }
        string Path { get; }

        void AddCodeFile(string relativePathToFile, CompileType compileType);

        void AddReference(string relativePathToFile);

        void AddProjectDependency(IProjectFile project);

        string RenderProjectFile();
    }
}
