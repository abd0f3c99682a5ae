/*
 * Builds the text of a Visual Studio solution file from a list of projects. Callers add projects
 * through AddProject, which skips duplicates and moves web projects to the front, and then call
 * RenderSolutionFile. RenderSolutionFile writes the version header, each project's own portion,
 * and then the Global block. Inside that block, GetGlobalProjectsConfig fills the project
 * configuration section from static line templates, and each project supplies its own
 * nested-projects text. The templates are set once in the static constructor and shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Midevia.VisualStudio
{
    public class VsSolutionFile
    {
        #region File header constants

        /// <summary>
        /// Ends with a newline, so the first project portion appended after it starts on its own
        /// line.
        /// </summary>
        private static readonly string VersionHeader = "Microsoft Visual Studio Solution File, Format Version 9.00" + Environment.NewLine + "# Visual Studio 2005" + Environment.NewLine;
        private static readonly string GlobalHeader = "Global";
        private static readonly string GlobalFooter = "EndGlobal";

        #endregion File header constants

        #region GlobalSection(SolutionConfigurationPlatforms) constants

        /// <summary>
        /// The section constants have no trailing newline; RenderSolutionFile writes them with
        /// AppendLine to end each one.
        /// </summary>
        private static readonly string GlobalSolutionConfigSection = "\tGlobalSection(SolutionConfigurationPlatforms) = preSolution" + Environment.NewLine +
            "\t\tDebug|.NET = Debug|.NET" + Environment.NewLine +
            "\t\tDebug|Any CPU = Debug|Any CPU" + Environment.NewLine +
            "\t\tDebug|Mixed Platforms = Debug|Mixed Platforms" + Environment.NewLine +
            "\t\tRelease|.NET = Release|.NET" + Environment.NewLine +
            "\t\tRelease|Any CPU = Release|Any CPU" + Environment.NewLine +
            "\t\tRelease|Mixed Platforms = Release|Mixed Platforms" + Environment.NewLine +
            "\tEndGlobalSection";

        #endregion GlobalSection(SolutionConfigurationPlatforms) constants

        #region GlobalSection(ProjectConfigurations) constants and variables

        private static readonly string GlobalProjectConfigsHeader = "\tGlobalSection(ProjectConfigurationPlatforms) = postSolution";
        /// <summary>
        /// Line templates whose {0} is replaced by a project id; this set is used for projects that
        /// are neither database, C# nor folder projects.
        /// </summary>
        private static List<string> ProjectConfigurations;
        /// <summary>
        /// Fourteen templates mapping every solution configuration to Any CPU; the four lines
        /// containing "Deploy" are written only for database projects, so C# projects get the other
        /// ten.
        /// </summary>
        private static List<string> DatabaseProjectConfigurations;

        private static readonly string GlobalProjectConfigsFooter = "\tEndGlobalSection";

        #endregion GlobalSection(ProjectConfigurations) constants and variables

        #region GlobalSection(SolutionProperties) constants

        private static readonly string GlobalSolutionPropertiesSection = "\tGlobalSection(SolutionProperties) = preSolution" + Environment.NewLine +
            "\t\tHideSolutionNode = FALSE" + Environment.NewLine +
            "\tEndGlobalSection";

        #endregion GlobalSection(SolutionProperties) constants

        #region GlobalSection(NestedProjects) constants

        private static readonly string GlobalSolutionNestedProjectsHeader = "\tGlobalSection(NestedProjects) = preSolution";
        private static readonly string GlobalSolutionNestedProjectsFooter = "\tEndGlobalSection";

        #endregion GlobalSection(NestedProjects) constants

        #region Instance Members
        /// <summary>
        /// The list order is the order in which projects appear in every section of the rendered
        /// file.
        /// </summary>
        private List<VsProjectFile> _projects;

        /// <summary>
        /// Returns the live list, so adding through it bypasses AddProject's duplicate check and
        /// web-first ordering.
        /// </summary>
        public List<VsProjectFile> Projects
        {
            get { return _projects; }
        }
        #endregion Instance Members

        #region Ctor's

        /// <summary>
        /// Runs once before the first use of the type, so both template lists are filled before any
        /// rendering reads them.
        /// </summary>
        static VsSolutionFile()
        {
            ProjectConfigurations = new List<string>(10) {
                                                                "\t\t{0}.Debug|.NET.ActiveCfg = Debug|.NET",
                                                                "\t\t{0}.Debug|.NET.Build.0 = Debug|.NET",
                                                                "\t\t{0}.Debug|Any CPU.ActiveCfg = Debug|.NET",
                                                                "\t\t{0}.Debug|Mixed Platforms.ActiveCfg = Debug|.NET",
                                                                "\t\t{0}.Debug|Mixed Platforms.Build.0 = Debug|.NET",
                                                                "\t\t{0}.Release|.NET.ActiveCfg = Release|.NET",
                                                                "\t\t{0}.Release|.NET.Build.0 = Release|.NET",
                                                                "\t\t{0}.Release|Any CPU.ActiveCfg = Release|.NET",
                                                                "\t\t{0}.Release|Mixed Platforms.ActiveCfg = Release|.NET",
                                                                "\t\t{0}.Release|Mixed Platforms.Build.0 = Release|.NET" };

            DatabaseProjectConfigurations = new List<string>(14) {
                                                                "\t\t{0}.Debug|.NET.ActiveCfg = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Any CPU.ActiveCfg = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Any CPU.Build.0 = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Any CPU.Deploy.0 = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Mixed Platforms.ActiveCfg = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Mixed Platforms.Build.0 = Debug|Any CPU",
                                                                "\t\t{0}.Debug|Mixed Platforms.Deploy.0 = Debug|Any CPU",
                                                                "\t\t{0}.Release|.NET.ActiveCfg = Release|Any CPU",
                                                                "\t\t{0}.Release|Any CPU.ActiveCfg = Release|Any CPU",
                                                                "\t\t{0}.Release|Any CPU.Build.0 = Release|Any CPU",
                                                                "\t\t{0}.Release|Any CPU.Deploy.0 = Release|Any CPU",
                                                                "\t\t{0}.Release|Mixed Platforms.ActiveCfg = Release|Any CPU",
                                                                "\t\t{0}.Release|Mixed Platforms.Build.0 = Release|Any CPU",
                                                                "\t\t{0}.Release|Mixed Platforms.Deploy.0 = Release|Any CPU" };
        }
        public VsSolutionFile()
        {
            _projects = new List<VsProjectFile>();
        }

        #endregion Ctor's

        #region Instance Methods

        /// <summary>
        /// Duplicates are judged by List.Contains, that is, by the project's Equals. A null project
        /// passes that check and then throws when its ProjectType is read. Because each web project
        /// is inserted at index 0, adding web project A and then web project B yields the order B,
        /// A, followed by the other projects in insertion order.
        /// </summary>
        public void AddProject(VsProjectFile project)
        {
            if (!_projects.Contains(project))
            {
                if (project.ProjectType == VsProjectType.WebProject) // Ensure the website project is the first one so that .NET sorts the files included in the startup open file list.
                    _projects.Insert(0, project);
                else
                    _projects.Add(project);
            }
        }

        /// <summary>
        /// The order of the sections below matches the file layout. Project portions are added with
        /// Append, not AppendLine, so each project's rendered text must carry its own line endings.
        /// </summary>
        public string RenderSolutionFile()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(VersionHeader);

            foreach (VsProjectFile project in _projects)
                sb.Append(project.RenderSolutionFilePortion());

            sb.AppendLine(GlobalHeader);

            sb.AppendLine(GlobalSolutionConfigSection);

            sb.AppendLine(GlobalProjectConfigsHeader);
            // Carries one configuration line per template for each project, in the same order as
            // _projects.
            sb.AppendLine(GetGlobalProjectsConfig());
            sb.AppendLine(GlobalProjectConfigsFooter);

            sb.AppendLine(GlobalSolutionPropertiesSection);

            sb.AppendLine(GlobalSolutionNestedProjectsHeader);

            // These portions are also added with Append, so each project supplies its own line
            // endings for the nested-projects section.
            foreach (VsProjectFile project in _projects)
                sb.Append(project.RenderSolutionFileNestedPortion());

            sb.AppendLine(GlobalSolutionNestedProjectsFooter);
            sb.AppendLine(GlobalFooter);
            return sb.ToString();
        }

        /// <summary>
        /// Formats every chosen template with the project id. Format "B" yields the GUID in braces
        /// with hyphens, and ToUpper turns its hex letters to upper case. Per project, a database
        /// project gets 14 lines, a C# project 10, a folder project none, and any other type 10.
        /// </summary>
        private string GetGlobalProjectsConfig()
        {
            StringBuilder sb = new StringBuilder();

            foreach (VsProjectFile project in _projects)
            {
                // C# projects share the database templates but skip the Deploy lines, because the
                // inner condition keeps a template for a C# project only when it lacks "Deploy".
                if (project.ProjectType == VsProjectType.DatabaseProject || project.ProjectType == VsProjectType.CSharpProject)
                {
                    // Database and C# class library projects build for Any CPU; only database
                    // projects deploy.
                    foreach (string item in DatabaseProjectConfigurations)
                        if (project.ProjectType == VsProjectType.DatabaseProject || !item.Contains("Deploy"))
                        sb.AppendLine(string.Format(item, project.Id.ToString("B").ToUpper()));
                }
                else
                {
                    // Folder projects do not require any project configuration lines.

                    if (project.ProjectType != VsProjectType.FolderProject)
                    {
                        // Every project that is neither a database, a C# nor a folder project gets
                        // these ten lines, that is web projects.
                        foreach (string item in ProjectConfigurations)
                            sb.AppendLine(string.Format(item, project.Id.ToString("B").ToUpper()));
                    }
                }
            }

            // Returns an empty string when there are no projects or only folder projects.
            return sb.ToString();
        }
        #endregion  Instance Methods
    }
}
