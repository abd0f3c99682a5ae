/*
 * Generates the web layer of the output solution. On construction it loads child code foundations
 * from the page configuration file and registers them with the shared broker. GenerateCode merges
 * their output into its own file dictionary, then adds web.config and three sorting helper sources
 * built from templates. GetProject builds a web site project whose code files are all files in
 * that dictionary, so GenerateCode must run first or the project gets none.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.WebApp
{
    public class Templates : TemplatesBase
    {
		/// <summary>
		/// Declared before the fields below because static initializers run in textual order, so
		/// this instance already exists when each loader receives it.
		/// </summary>
		private static readonly Templates t = new Templates();

		public static readonly string WebConfig = LoadTemplateFileNameForGivenTemplateNameFromConfig("WebConfig", t);
		public static readonly string SortExpression = LoadTemplateFileNameForGivenTemplateNameFromConfig("SortExpression", t);
		public static readonly string SortDirection = LoadTemplateFileNameForGivenTemplateNameFromConfig("SortDirection", t);
		public static readonly string GenericObjectPropertyComparer = LoadTemplateFileNameForGivenTemplateNameFromConfig("GenericObjectPropertyComparer", t);
    }

    public class WebAppCodeFoundation : TemplateCodeFoundation
    {
        private readonly List<ICodeFoundation> _codeFoundations;

		public WebAppCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
			: base(codeBroker, renderContext)
        {
			// Registering each child with the broker makes its code blocks available to other
			// foundations before any code is generated.
			_codeFoundations = LoadCodeFoundations("PageConfig.xml");
			foreach (var codeFoundation in _codeFoundations)
			{
				_codeBroker.RegisterCodeFoundation(codeFoundation);
			}
        }

        public override FileDictionary<string> GenerateCode()
        {
            foreach (var codeFoundation in _codeFoundations)
            {
                // Child output is merged first, so the dictionary GetProject later walks holds
                // their files as well as this class's own.
                _fileDictionary.Merge(codeFoundation.GenerateCode());
            }

            //Add newly created web config file
            Dictionary<string, object> scriptingVariables = new Dictionary<string, object>();
			scriptingVariables.Add("DataSources", _renderContext.DataSources);

			List<Screen> pagesWithSecurity = new List<Screen>();
			foreach (Screen page in _renderContext.Screens)
			{

				// Only screens with at least one role go to the template; a null role list is
				// skipped rather than dereferenced.
				if (page.Roles != null && page.Roles.Count > 0)
					pagesWithSecurity.Add(page);
			} 
			scriptingVariables.Add("PagesWithSecurity", pagesWithSecurity);
			scriptingVariables.Add("SecurityContext", _renderContext.SecurityContext);

            // Only the first path registered under each key is used.
            var webFolder = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Web")[0];
			var appCodeNamespaceFolder = _codeBroker.GetCodeBlock<string>("PathAbsolute", "AppCode")[0];

            // Joined without a separator, so the Web path must already end in one.
            var webConfigFile = webFolder + "web.config";

			WriteFile(webConfigFile, ProcessTemplate(Templates.WebConfig, scriptingVariables), "WebScreen", CompileType.Resource);

			// The three C# helpers share the web.config variables but, unlike web.config, are run
			// through a pretty printer using the context's tab stop.
			WriteFile(appCodeNamespaceFolder + "SortDirection.cs", ProcessTemplate(Templates.SortDirection, scriptingVariables, new CSharpPrettyPrinter(_renderContext.TabStop)), "WebScreen", CompileType.Resource);
			WriteFile(appCodeNamespaceFolder + "SortExpression.cs", ProcessTemplate(Templates.SortExpression, scriptingVariables, new CSharpPrettyPrinter(_renderContext.TabStop)), "WebScreen", CompileType.Resource);
			WriteFile(appCodeNamespaceFolder + "GenericObjectPropertyComparer.cs", ProcessTemplate(Templates.GenericObjectPropertyComparer, scriptingVariables, new CSharpPrettyPrinter(_renderContext.TabStop)), "WebScreen", CompileType.Resource);

            return _fileDictionary;
        }

		[CodeBlockProvider("Projects")]
        public IProjectFile GetProject(IProjectFactory factory, IProjectFile parent)
        {
			IProjectType projectType = factory.GetProjectType(ProjectTypeEnum.WebProject);
			string directory = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Web")[0];

			IProjectFile webSiteProject = factory.GetProjectFile("Website", projectType, parent, directory, _renderContext.ProjectName, _renderContext.ProjectName);

			webSiteProject.AddReference(@"ReferencedAssemblies\Microsoft.Practices.EnterpriseLibrary.Validation.Integration.AspNet.dll");
			webSiteProject.AddReference(@"ReferencedAssemblies\Microsoft.Practices.EnterpriseLibrary.Validation.dll");

        	webSiteProject.AddProjectDependency(factory.GetProjectFile("BusinessObjects"));
        	// The persistence project name is derived from the namespace, for example "Shop" gives
        	// "Shop.Persistence".
        	webSiteProject.AddProjectDependency(factory.GetProjectFile(_renderContext.BusinessObjectContext.Namespace + ".Persistence"));
        	webSiteProject.AddProjectDependency(factory.GetProjectFile("Utilities"));

			List<FileInfoExt> knownFileInfos = new List<FileInfoExt>();
			foreach (string key in _fileDictionary.Keys)
			{
				foreach (FileInfoExt fileInfo in _fileDictionary[key].Files)
				{
					knownFileInfos.Add(fileInfo);
				}
			}

			// This code manage all the files in the dictionary, to query currently present file.
			foreach (FileInfoExt knownFileInfo in knownFileInfos)
			{
				// Replace removes every occurrence of the Web folder path, so
				// "C:\out\Web\App_Code\X.cs" with directory "C:\out\Web\" becomes "App_Code\X.cs";
				// files outside that folder keep their full path.
				string knownFilePath = knownFileInfo.FileInfo.FullName.Replace(directory, string.Empty);
				{
					webSiteProject.AddCodeFile(knownFilePath, knownFileInfo.CompileType);
				}
			}

            return webSiteProject;
        }
    }
}
