/*
 * Declares a factory that maps a ProjectTypeEnum value to a project type and builds project files,
 * either by name alone or with type, parent, path, namespace and assembly name.
 */
namespace Solvovo.Foundations.FoundationEngine
{
    public interface IProjectFactory
    {
        IProjectType GetProjectType(ProjectTypeEnum projectType);
        IProjectFile GetProjectFile(string name);
        IProjectFile GetProjectFile(string name, IProjectType projectType, IProjectFile parentProject,
                                    string path, string rootNamespace, string assemblyName);
    }

    public enum ProjectTypeEnum
    {
        AssemblyProject,
        WebProject,
        FolderProject,
        DatabaseProject
    }
}
