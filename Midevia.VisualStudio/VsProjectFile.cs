#region Imported Namespaces
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
#endregion

namespace Midevia.VisualStudio
{
    /// <summary>
    /// Visual Studio implementation of the IProjectFile interface
    /// </summary>
    /// <remarks>
    /// Name           :  VsProjectFile.cs
    /// Purpose        :  This class is used to represent a Visual Studio Project
    /// Associates     :  IProjectFile
    /// </remarks>
    public class VsProjectFile : IProjectFile
    {
        #region Fields

        /// <summary>
        /// Assigned once in the constructor, but can be overwritten. It is written in upper-case
        /// braced form to the project file, to the solution entry and to dependent projects'
        /// references, so change it before rendering anything.
        /// </summary>
        private Guid _id;
        private IProjectType _projectType;
        /// <summary>
        /// Null means the project sits at the solution root. When set, it is always a folder-type
        /// project.
        /// </summary>
        private IProjectFile _parentFolder = null;
        private List<IProjectFile> _projectDependencies = new List<IProjectFile>();

        private string _name;
        private string _solutionPath;
        private string _path;
        private string _rootNamespace;
        private string _assemblyName;

        /// <summary>
        /// Keyed by the reference string, so adding the same assembly twice keeps the first entry.
        /// </summary>
        private Dictionary<string, Reference> _references = new Dictionary<string, Reference>();
        private Dictionary<string, CodeFile> _codeFiles = new Dictionary<string, CodeFile>();
        private List<string> _resourceFiles = new List<string>();

        /// <summary>
        /// {0} project type id, {1} name, {2} path relative to the solution, {3} project id. Every
        /// project, web or not, opens a WebsiteProperties section that the footer closes.
        /// </summary>
        private static readonly string SolutionProjectHeader
            = "Project(\"{0}\") = \"{1}\", \"{2}\", \"{3}\"" + Environment.NewLine +
            "\tProjectSection(WebsiteProperties) = preProject";
        private static readonly string SolutionProjectFooter
            = "\tEndProjectSection " + Environment.NewLine + "EndProject";
        private static readonly string SolutionNestedLine
            = "\t\t{0} = {1}" + Environment.NewLine;
        /// <summary>
        /// {0} is the dependency list built by GetSolutionFilePortionOfProjectReferences; {1} is
        /// the project name, reused in the virtual, physical and target paths.
        /// </summary>
        private static readonly string SolutionWebProjectLines
            = "\t\tProjectReferences = \"{0}\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.VirtualPath = \"/{1}\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.PhysicalPath = \"Source\\Website\\{1}\\\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.TargetPath = \"PrecompiledWeb\\{1}\\\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.Updateable = \"true\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.ForceOverwrite = \"true\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.FixedNames = \"false\"" + Environment.NewLine +
            "\t\tDebug.AspNetCompiler.Debug = \"True\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.VirtualPath = \"/{1}\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.PhysicalPath = \"Source\\Website\\{1}\\\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.TargetPath = \"PrecompiledWeb\\{1}\\\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.Updateable = \"true\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.ForceOverwrite = \"true\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.FixedNames = \"false\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.Debug = \"False\"" + Environment.NewLine +
            "\t\tVWDPort = \"2171\"" + Environment.NewLine +
            "\t\tVWDDynamicPort = \"true\"" + Environment.NewLine +
            "\t\tVWDVirtualPath = \"/\"" + Environment.NewLine +
            "\t\tDefaultWebSiteLanguage = \"Visual C#\"";
        /// <summary>
        /// Non-web projects still get these two lines inside the WebsiteProperties section.
        /// </summary>
        private static readonly string SolutionOtherProjectLines
            = "\t\tDebug.AspNetCompiler.Debug = \"True\"" + Environment.NewLine +
            "\t\tRelease.AspNetCompiler.Debug = \"False\"";
        private static readonly string ProjectFileXmlNamespace
            = "http://schemas.microsoft.com/developer/msbuild/2003";

        #endregion

        #region Constructors

        public VsProjectFile(string name, IProjectType projectType, string solutionPath, string path, string rootNamespace, string assemblyName)
            : this(name, projectType, null, solutionPath, path, rootNamespace, assemblyName)
        { }

        public VsProjectFile(string name, IProjectType projectType, IProjectFile parentProject, string solutionPath, string path, string rootNamespace, string assemblyName)
        {
            _id = Guid.NewGuid();
            _projectType = projectType;
            _name = name;
            _solutionPath = solutionPath;
            // GetExtension reads _projectType, so it must be assigned before this line. Only C#
            // and database projects get an extension; web and folder paths keep the given path
            // unchanged.
            _path = path + GetExtension();
            _rootNamespace = rootNamespace;
            _assemblyName = assemblyName;

            // The setter throws ArgumentException for a parent that is not a folder project, so
            // construction fails. A null parent is skipped here because the setter would
            // dereference it.
            if (parentProject != null)
                ParentFolder = parentProject;

            // Paths are joined by plain concatenation, so solutionPath must end with a backslash:
            // "C:\Gen\" gives "C:\Gen\Lib\".
            if (!Directory.Exists(_solutionPath + @"Lib\"))
                Directory.CreateDirectory(_solutionPath + @"Lib\");
        }

        /// <summary>
        /// Retrieves the extension for the current project type.
        /// </summary>
        private string GetExtension()
        {
            // This compares instances, not Id, because the C# and database types share the same
            // guid.
            return (_projectType == VsProjectType.CSharpProject || _projectType == VsProjectType.DatabaseProject)
                ? Extensions.CSharpProject : string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the project.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id= value; }
        }

        /// <summary>
        /// Gets the project type.
        /// </summary>
        public IProjectType ProjectType
        {
            get { return _projectType; }
        }

        /// <summary>
        /// Gets the parent folder of the project.
        /// </summary>
        /// <exception cref="System.ArgumentException">Only folders may contain folders.</exception>
        public IProjectFile ParentFolder
        {
            get { return _parentFolder; }
            private set
            {
                // Callers must not pass null; the constructor is the only caller and checks for it
                // first.
                if (value.ProjectType != VsProjectType.FolderProject)
                    throw new ArgumentException();

                _parentFolder = value;
            }
        }

        /// <summary>
        /// Gets the full path to the project file.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Gets the root namespace of the project.
        /// </summary>
        public string RootNamespace
        {
            get { return _rootNamespace; }
        }

        /// <summary>
        /// Gets the name of the assembly to be produced by the project.
        /// </summary>
        public string AssemblyName
        {
            get { return _assemblyName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks this project dependent on the specified project.
        /// </summary>
        /// <param name="project">The project to be marked as a dependency</param>
        public void AddProjectDependency(IProjectFile project)
        {
            // Uses default equality, so the same instance is listed only once. Order of addition
            // is the order rendered.
            if (!_projectDependencies.Contains(project))
            {
                _projectDependencies.Add(project);
            }
        }

        /// <summary>
        /// Adds a reference to a project file.
        /// </summary>
        /// <param name="relativePathToFile">The path to the file, relative to the project.</param>
        public void AddReference(string relativePathToFile)
        {
            string name = string.Empty;
            string referenceString = string.Empty;
            string relativeLibPath = string.Empty;
            // Relative paths are resolved against the folder of the assembly that defines this
            // object's type, not against the project.
            string localDirectory = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location) + @"\";

            if (System.IO.Path.HasExtension(relativePathToFile))
            {
                name = System.IO.Path.GetFileNameWithoutExtension(relativePathToFile);
            }
            else
            {
                name = relativePathToFile;
            }

            // Names starting with "System" are treated as framework references. They are not
            // loaded or copied, use the bare name as the Include, and get an empty hint path,
            // which later suppresses HintPath.
            // An assembly that is not shipped beside the designer is referenced by its Lib path
            // only, so the generated project still names it.
            if (!name.StartsWith("System") && !File.Exists(localDirectory + relativePathToFile))
            {
                referenceString = name;
                relativeLibPath = GetRelativeLibPath() + System.IO.Path.GetFileName(relativePathToFile);
            }
            else if (!name.StartsWith("System"))
            {
                // Throws if the file is missing or is not a managed assembly.
                System.Reflection.AssemblyName an = System.Reflection.AssemblyName.GetAssemblyName(localDirectory + relativePathToFile);
                referenceString = string.Format("{0}, processorArchitecture={1}", an.FullName,
                        an.ProcessorArchitecture);
                relativeLibPath = GetRelativeLibPath() + System.IO.Path.GetFileName(relativePathToFile);

                //Copy Dependency to this projects Lib Folder
                File.Copy(localDirectory + relativePathToFile, _solutionPath + @"Lib\" + System.IO.Path.GetFileName(relativePathToFile), true);
            }
            else
                referenceString = name;

            // A duplicate reference string is ignored, but the Lib copy above has already run
            // again and overwritten the file.
            if (!_references.ContainsKey(referenceString))
            {
                _references.Add(referenceString, new Reference(referenceString, relativeLibPath));
            }

            // Web projects also need the binary in a Bin folder beside the project path; only a
            // file found in localDirectory is copied (framework references have none).
            if (_projectType == VsProjectType.WebProject && File.Exists(localDirectory + relativePathToFile))
            {
                string binDirectory = System.IO.Path.GetDirectoryName(_path) + @"\Bin\";
                if (!Directory.Exists(binDirectory))
                    Directory.CreateDirectory(binDirectory);

                File.Copy(localDirectory + relativePathToFile, binDirectory + System.IO.Path.GetFileName(relativePathToFile), true);
            }
        }

        /// <summary>
        /// Retrieves the relative lib path for this project.
        /// </summary>
        private string GetRelativeLibPath()
        {
            string relativePath = string.Empty;
            // Example: solution "C:\Gen\", project "C:\Gen\Source\Data\Data.csproj" leaves
            // "Source\Data\Data.csproj". That has 2 separators, giving "..\..\Lib\". The match is
            // exact and case-sensitive; if the solution path is not a prefix, the count is wrong.
            string path = _path.Replace(_solutionPath, string.Empty);
            // Doubled separators from concatenation would otherwise add extra "..\" steps.
            string cleanedPath = path.Replace(@"\\", @"\");

            int count = (cleanedPath.Split('\\', '/').Length -1);

            for (int i = 0; i < count; i++)
                relativePath += @"..\";

            return relativePath + @"Lib\";
        }

        /// <summary>
        /// Adds a code file to the project.
        /// </summary>
        /// <param name="relativePathToFile">The path to the file, relative to the project.</param>
        /// <param name="compileType">The spedicifed compile type for how to handle this file.</param>
        public void AddCodeFile(string relativePathToFile, CompileType compileType)
        {
            // The first compile type given for a path wins; later calls cannot change it.
            if (!_codeFiles.ContainsKey(relativePathToFile))
            {
                _codeFiles.Add(relativePathToFile, new CodeFile(relativePathToFile, compileType));
            }
        }

        /// <summary>
        /// Adds a resource file intended to be copied at deployment.
        /// </summary>
        /// <param name="relativePathToFile">The path to the file, relative to the project.</param>
        public void AddResourceFile(string relativePathToFile)
        {
            if (!_resourceFiles.Contains(relativePathToFile))
            {
                _resourceFiles.Add(relativePathToFile);
            }
        }

        /// <summary>
        /// Generates the text shared between *.sln and *proj files.
        /// </summary>
        public string RenderSolutionFilePortion()
        {
            StringBuilder sb = new StringBuilder();

            // Both guids use the upper-case braced "B" form, matching the project file and the
            // nested lines.
            sb.AppendLine(string.Format(SolutionProjectHeader,
                _projectType.Id.ToString("B").ToUpper(), _name,
                _path.Replace(_solutionPath, ""), _id.ToString("B").ToUpper()));

            if (_projectType == VsProjectType.WebProject)
            {
                sb.AppendLine(string.Format(SolutionWebProjectLines,
                    GetSolutionFilePortionOfProjectReferences(_projectDependencies), _name));
            }
            else
            {
                sb.AppendLine(SolutionOtherProjectLines);
            }

            sb.AppendLine(SolutionProjectFooter);

            return sb.ToString();
        }

        /// <summary>
        /// Renders the dependent project ids and assembly names for this project.
        /// </summary>
        /// <remarks>
        /// The format is "{project id}|{assembly name};"
        /// </remarks>
        /// <param name="dependencies">The collection of dependent projects.</param>
        private static string GetSolutionFilePortionOfProjectReferences(List<IProjectFile> dependencies)
        {
            // Each entry is "{ID}|AssemblyName;", including a trailing semicolon. An empty list
            // gives an empty string.
            StringBuilder sb = new StringBuilder();

            // The foreach casts every dependency to VsProjectFile, so another IProjectFile
            // implementation throws InvalidCastException.
            foreach (VsProjectFile project in dependencies)
                sb.Append(string.Format("{0}|{1};", project._id.ToString("B").ToUpper(), project._assemblyName));

            return sb.ToString();
        }

        /// <summary>
        /// Renders the project file (*proj) to a string.
        /// </summary>
        public string RenderProjectFile()
        {
            StringWriter sw = new StringWriter(System.Globalization.CultureInfo.CurrentCulture);
            XmlTextWriter writer = new XmlTextWriter(sw);
            writer.Formatting = Formatting.Indented;

            // No XML declaration is written. Child elements are written without a namespace
            // argument, so they stay in this default namespace.
            writer.WriteStartElement("Project", ProjectFileXmlNamespace);
            writer.WriteAttributeString("DefaultTargets", "Build");

            // <PropertyGroup>
            writer.WriteStartElement("PropertyGroup");
            writer.WriteStartElement("Configuration");
            writer.WriteAttributeString("Condition", " '$(Configuration)' == '' ");
            writer.WriteString("Debug");
            writer.WriteEndElement(); // Configuration
            writer.WriteStartElement("Platform");
            writer.WriteAttributeString("Condition", " '$(Platform)' == '' ");
            writer.WriteString("AnyCPU");
            writer.WriteEndElement(); // Platform

            // Database projects differ in five places: ProjectTypeGuids, NoStandardLibraries in
            // place of AppDesignerFolder, EnableUnmanagedDebugging in place of ErrorReport,
            // DebugSymbols in place of DebugType for Release, and the extra SqlServer.targets
            // import.
            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("ProjectTypeGuids");
                writer.WriteString("{c252feb5-a946-4202-b1d4-9916a0590387};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
                writer.WriteEndElement(); // ProjectTypeGuids
            }

            writer.WriteStartElement("ProductVersion");
            writer.WriteString("8.0.50727");
            writer.WriteEndElement(); // ProductVersion
            writer.WriteStartElement("SchemaVersion");
            writer.WriteString("2.0");
            writer.WriteEndElement(); // SchemaVersion
            writer.WriteStartElement("ProjectGuid");
            writer.WriteString(_id.ToString("B").ToUpper());
            writer.WriteEndElement(); // ProjectGuid
            writer.WriteStartElement("OutputType");
            writer.WriteString("Library");
            writer.WriteEndElement(); // OutputType

            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("NoStandardLibraries");
                writer.WriteString("false");
                writer.WriteEndElement(); // NoStandardLibraries
            }
            else
            {
                writer.WriteStartElement("AppDesignerFolder");
                writer.WriteString("Properties");
                writer.WriteEndElement(); // AppDesignerFolder
            }

            writer.WriteStartElement("RootNamespace");
            writer.WriteString(_rootNamespace);
            writer.WriteEndElement(); // RootNamespace
            writer.WriteStartElement("AssemblyName");
            writer.WriteString(_assemblyName);
            writer.WriteEndElement(); // AssemblyName
            writer.WriteEndElement(); // </PropertyGroup>

            writer.WriteStartElement("PropertyGroup");
            // The condition values must match the defaults set above ("Debug", "AnyCPU"), so a
            // build with no configuration picks this group.
            writer.WriteAttributeString("Condition", " '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' ");
            writer.WriteStartElement("DebugSymbols");
            writer.WriteString("true");
            writer.WriteEndElement(); // DebugSymbols
            writer.WriteStartElement("DebugType");
            writer.WriteString("full");
            writer.WriteEndElement(); // DebugType
            writer.WriteStartElement("Optimize");
            writer.WriteString("false");
            writer.WriteEndElement(); // Optimize
            writer.WriteStartElement("OutputPath");
            writer.WriteString(@"bin\Debug\");
            writer.WriteEndElement(); // OutputPath
            writer.WriteStartElement("DefineConstants");
            writer.WriteString("DEBUG;TRACE");
            writer.WriteEndElement(); // DefineConstants

            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("EnableUnmanagedDebugging");
                writer.WriteString("false");
                writer.WriteEndElement(); // EnableUnmanagedDebugging
            }
            else
            {
                writer.WriteStartElement("ErrorReport");
                writer.WriteString("prompt");
                writer.WriteEndElement(); // ErrorReport
            }

            writer.WriteStartElement("WarningLevel");
            writer.WriteString("4");
            writer.WriteEndElement(); // WarningLevel
            writer.WriteEndElement(); // </PropertyGroup>

            writer.WriteStartElement("PropertyGroup");
            writer.WriteAttributeString("Condition", " '$(Configuration)|$(Platform)' == 'Release|AnyCPU' ");

            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("DebugSymbols");
                writer.WriteString("false");
                writer.WriteEndElement(); // DebugSymbols
            }
            else
            {
                writer.WriteStartElement("DebugType");
                writer.WriteString("pdbonly");
                writer.WriteEndElement(); // DebugType
            }

            writer.WriteStartElement("Optimize");
            writer.WriteString("true");
            writer.WriteEndElement(); // Optimize
            writer.WriteStartElement("OutputPath");
            writer.WriteString(@"bin\Release\");
            writer.WriteEndElement(); // OutputPath

            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("EnableUnmanagedDebugging");
                writer.WriteString("false");
                writer.WriteEndElement(); // EnableUnmanagedDebugging
            }
            else
            {
                writer.WriteStartElement("ErrorReport");
                writer.WriteString("prompt");
                writer.WriteEndElement(); // ErrorReport
            }

            writer.WriteStartElement("DefineConstants");
            writer.WriteString("TRACE");
            writer.WriteEndElement(); // DefineConstants
            writer.WriteStartElement("WarningLevel");
            writer.WriteString("4");
            writer.WriteEndElement(); // WarningLevel
            writer.WriteEndElement(); // </PropertyGroup>

            if (_references.Count > 0)
            {
                writer.WriteStartElement("ItemGroup");
                foreach (Reference reference in _references.Values)
                {
                    writer.WriteStartElement("Reference");
                    writer.WriteAttributeString("Include", reference.ReferenceString);
                    // Only non-System references carry a hint path, for example
                    // "..\..\Lib\Foo.dll".
                    if (reference.HintPath.Length > 0)
                    {
                        writer.WriteStartElement("HintPath");
                        writer.WriteString(reference.HintPath);
                        writer.WriteEndElement(); // HintPath
                    }
                    writer.WriteEndElement(); // Reference
                }
                writer.WriteEndElement(); // </ItemGroup>
            }

            if (_codeFiles.Count > 0)
            {
                writer.WriteStartElement("ItemGroup");
                foreach (CodeFile codeFile in _codeFiles.Values)
                {
                    // The element name is the CompileType member name, so those names must be
                    // valid MSBuild item types.
                    writer.WriteStartElement(codeFile.CompileType.ToString());
                    writer.WriteAttributeString("Include", codeFile.RelativePath);

                    // "Entities\Customer.custom.cs" is nested under "Entities\Customer.cs".
                    // Replace removes every ".custom" in the path, not just the first.
                    if (codeFile.RelativePath.Contains(".custom."))
                    {
                        writer.WriteStartElement("DependentUpon");
                        writer.WriteString(codeFile.RelativePath.Replace(".custom", ""));
                        writer.WriteEndElement(); // DependentUpon
                    }

                    writer.WriteEndElement(); // codeFile.CompileType
                }
                writer.WriteEndElement(); // </ItemGroup>
            }

            if (_resourceFiles.Count > 0)
            {
                writer.WriteStartElement("ItemGroup");
                foreach (string resourceFile in _resourceFiles)
                {
                    writer.WriteStartElement("Content");
                    writer.WriteAttributeString("Include", resourceFile);
                    writer.WriteEndElement(); // Content
                }
                writer.WriteEndElement(); // </ItemGroup>
            }

            //Write Dependent Project References
            if (_projectDependencies.Count > 0)
            {
                writer.WriteStartElement("ItemGroup");
                foreach (VsProjectFile dependency in _projectDependencies)
                {
                    writer.WriteStartElement("ProjectReference");
                    // The dependency's path relative to the solution, after the "..\" steps that
                    // lead from this project up to the solution folder (the relative Lib path less
                    // its "Lib\"): for example "..\..\Source\Data\Data.csproj".
                    writer.WriteAttributeString("Include", GetRelativeLibPath().Substring(0, GetRelativeLibPath().Length - 4) + dependency._path.Replace(_solutionPath, string.Empty));
                    writer.WriteStartElement("Project");
                    writer.WriteString(dependency._id.ToString("B").ToUpper());
                    writer.WriteEndElement();//Project
                    writer.WriteStartElement("Name");
                    writer.WriteString(dependency._name);
                    writer.WriteEndElement();//Name
                    writer.WriteEndElement();//ProjectReference
                }
                writer.WriteEndElement(); // </ItemGroup>
            }

            // The C# targets are imported for every project type, after all item groups.
            writer.WriteStartElement("Import");
            writer.WriteAttributeString("Project", @"$(MSBuildBinPath)\Microsoft.CSharp.targets");
            writer.WriteEndElement(); // Import

            if (_projectType == VsProjectType.DatabaseProject)
            {
                writer.WriteStartElement("Import");
                writer.WriteAttributeString("Project", @"$(MSBuildBinPath)\SqlServer.targets");
                writer.WriteEndElement(); // Import
            }

            writer.WriteEndElement(); // </Project>

            // Close ends any open elements and flushes into sw; the StringWriter's text is still
            // readable afterwards.
            writer.Close();

            return sw.ToString();
        }

        /// <summary>
        /// Renders the part of the *sln file that covers nested projects.
        /// </summary>
        public string RenderSolutionFileNestedPortion()
        {
            string line = string.Empty;

            // Top-level projects contribute nothing. Otherwise one "child = parent" line is
            // produced for the nested-projects section.
            if (_parentFolder != null)
            {
                line = string.Format(SolutionNestedLine,
                    _id.ToString("B").ToUpper(), _parentFolder.Id.ToString("B").ToUpper());
            }

            return line;
        }

        #endregion
    }
}
