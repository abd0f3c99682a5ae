/*
 * Creates and caches project files by name, so repeated requests for one name share a single
 * instance. The full GetProjectFile overload builds a VsProjectFile with the stored solution path
 * only on the first request for a name. The one-argument overload only looks the name up and
 * returns null if it is absent. GetProjectType maps the generic project kinds to VsProjectType
 * values.
 */
using System.Collections.Generic;
using System;
using Solvovo.Foundations.FoundationEngine;

namespace Midevia.VisualStudio
{
    public class VsFactory : IProjectFactory 
    {
        /// <summary>
        /// Uses the default case-sensitive string comparer, so "Api" and "api" are separate
        /// projects.
        /// </summary>
        private Dictionary<string, IProjectFile> _projects;
        private string _solutionPath;

        public VsFactory(string solutionPath)
        {
            _projects = new Dictionary<string, IProjectFile>();
            _solutionPath = solutionPath;
        }

        public IProjectFile GetProjectFile(string name)
        {
            if (_projects.ContainsKey(name))
            {
                return _projects[name];
            }

            return null;
        }
        
        public IProjectFile GetProjectFile(string name, IProjectType projectType, IProjectFile parentProject, string path, string rootNamespace, string assemblyName)
        {
            // An existing project is returned unchanged, even when the type, parent, path or names
            // given differ.
            if (_projects.ContainsKey(name))
            {
                return _projects[name];
            }

            IProjectFile projectFile = new VsProjectFile(
                name, 
                projectType, 
                parentProject, 
                _solutionPath, 
                path, 
                rootNamespace, 
                assemblyName);
            _projects.Add(name, projectFile);

            return projectFile;
        }

        public IProjectType GetProjectType(ProjectTypeEnum projectType)
        {
            switch (projectType)
            {
                case ProjectTypeEnum.AssemblyProject:
                    return VsProjectType.CSharpProject;
                case ProjectTypeEnum.DatabaseProject:
                    return VsProjectType.DatabaseProject;
                case ProjectTypeEnum.FolderProject:
                    return VsProjectType.FolderProject;
                case ProjectTypeEnum.WebProject:
                    return VsProjectType.WebProject;
                default:
                    // Any enum value outside the four handled cases is rejected.
                    throw new ArgumentException("Unknown project type!", nameof(projectType));
            }
        }
    }
}
