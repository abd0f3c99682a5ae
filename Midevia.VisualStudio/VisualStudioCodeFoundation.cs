/*
 * Generates a Visual Studio solution. Project files come from the code broker through a VsFactory,
 * along with a Database folder project and the projects that take it as parent. Every project
 * except folder and web projects gets a rendered AssemblyInfo.cs, which is added to it before its
 * project file is written again. The collected projects are kept in _projectFiles and rendered
 * into one .sln file under the base path. GenerateCode runs these two steps in that order and
 * returns _fileDictionary, from which the written files are also read back.
 */
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using System.Collections.Generic;
using System.Linq;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.VisualStudio
{
    public class VisualStudioCodeFoundation : TemplateCodeFoundation
    {
        /// <summary>
        /// Set only at the end of GenerateProjectFiles; GenerateSolutionFile iterates it.
        /// </summary>
        List<IProjectFile> _projectFiles;
        
        public VisualStudioCodeFoundation(CodeBroker codebroker, RenderContext renderContext):
            base(codebroker, renderContext)
        {
        }

        public override FileDictionary<string> GenerateCode()
        {
            // Must run first: GenerateSolutionFile loops over _projectFiles, which is still null
            // before this call, so its foreach would throw.
            GenerateProjectFiles();
            GenerateSolutionFile();

            return _fileDictionary;
        }

        private void GenerateProjectFiles()
        {
            IProjectFactory projectFactory = new VsFactory(_renderContext.BasePath);
            List<IProjectFile> sourceProjectFiles = _codeBroker.GetCodeBlock<IProjectFile>("Projects", projectFactory, null);
            // Two providers may add files to one project (the factory hands out one instance per
            // name); it is written once.
            sourceProjectFiles = sourceProjectFiles.Distinct().ToList();
            // Takes the first path returned; an empty result throws on the index.
            string dbPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];
            // The factory caches by name, so if "Database" already exists, that instance is
            // returned and the type and path given here are ignored.
            IProjectFile dbProjectFile = projectFactory.GetProjectFile(
                "Database", VsProjectType.FolderProject, null, dbPath, string.Empty, string.Empty);
            
            sourceProjectFiles.Add(dbProjectFile);
            // The Database project is passed as the parent of these projects.
            sourceProjectFiles.AddRange(
                _codeBroker.GetCodeBlock<IProjectFile>("ProjectDatabase", projectFactory, dbProjectFile));

            int i = 0;

            // The foreach casts each entry to VsProjectFile, and any other IProjectFile
            // implementation throws InvalidCastException.
            foreach (VsProjectFile projectFile in sourceProjectFiles)
            {
                string csProjPath = projectFile.Path;

                // Folder and web projects get no AssemblyInfo, and their project file is not
                // rewritten here.
                if (projectFile.ProjectType == VsProjectType.FolderProject ||
                    projectFile.ProjectType == VsProjectType.WebProject)
                {
                }
                else
                {
                    //add assemblyinfofiles to all c# projects
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    values.Add(nameof(projectFile.AssemblyName), projectFile.AssemblyName);

                    // Strips the file name to leave the project folder, e.g.
                    // "C:\Out\App\App.csproj" yields "C:\Out\App\"; a path with no slash gives 0
                    // as the start index and so becomes empty.
                    string assemblyInfoPath = csProjPath.Replace(csProjPath.Substring(csProjPath.LastIndexOfAny(new[] { '\\', '/' }) + 1), "");
                    WriteFile(assemblyInfoPath + @"\Properties\AssemblyInfo.cs", ProcessTemplate(Templates.AssemblyInfo, values), nameof(Templates.AssemblyInfo), CompileType.Compile);
                    // i counts only projects that reached this branch, so it selects the entry
                    // written in this iteration, provided each write adds one entry under this key
                    // in order.
                    FileInfoExt assemblyInfoFile = _fileDictionary[nameof(Templates.AssemblyInfo)].Files[i];
                    i++;

                    // Removing the folder prefix leaves a path relative to the project for its
                    // file list.
                    string assemblyInfoProjectRelPath = assemblyInfoFile.FileInfo.FullName.Replace(assemblyInfoPath, string.Empty);
                    projectFile.AddCodeFile(assemblyInfoProjectRelPath, assemblyInfoFile.CompileType);

                    //rewrite csproj file to project file dictionary with new file additions
                    WriteFile(csProjPath, projectFile.RenderProjectFile(), RenderFileType.VisualStudioProject.ToString(), CompileType.None);
                }
            }

            _projectFiles = sourceProjectFiles;
        }

        private void GenerateSolutionFile()
        {
            VsSolutionFile solutionFile = new VsSolutionFile();
            foreach (IProjectFile projectFile in _projectFiles)
            {
                solutionFile.AddProject(projectFile as VsProjectFile);
            }

            // The parts are joined with no separator, so BasePath must end with one, e.g.
            // "C:\Out\" + "Shop" + ".sln".
            string slnPath = _renderContext.BasePath + _renderContext.ProjectName + Extensions.VisualStudioSolution;
            WriteFile(slnPath, solutionFile.RenderSolutionFile(), RenderFileType.VisualStudioSolution.ToString(), CompileType.None);
        }
    }
}
