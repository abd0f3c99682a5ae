/*
 * Generates one NHibernate mapping file per non-validator thing in the domain, then lists those
 * files in a persistence project. GenerateCode fills a property bag from the business object and
 * database contexts, gets the persistence path from the code broker, and renders the
 * NHibernateMapping template once per thing. GetBusinessObjectPersisterProject reads the files
 * recorded in _fileDictionary, so it lists mappings only if GenerateCode has already run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;


using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.NHibernate
{
	public class NHibernateMappingCodeFoundation : TemplateCodeFoundation
	{
		public NHibernateMappingCodeFoundation(CodeBroker codeBroker, RenderContext renderContext) : base(codeBroker, renderContext) 
		{ 
		
		}

		public override FileDictionary<string> GenerateCode()
		{
			Dictionary<string, Object> properties = new Dictionary<string, Object>();
			properties.Add("Namespace", this._renderContext.BusinessObjectContext.Namespace);
			properties.Add("ClassAccessibility", this._renderContext.BusinessObjectContext.ClassAccessibility);
			properties.Add("MemberAccessibility", this._renderContext.BusinessObjectContext.MemberAccessibility);
			properties.Add("MemberPrefix", this._renderContext.BusinessObjectContext.MemberPrefix);
			properties.Add("PropertyAccessibility", this._renderContext.BusinessObjectContext.PropertyAccessibility);
			properties.Add("DatabaseContext", this._renderContext.DatabaseContext);

			string path = _codeBroker.GetCodeBlock<String>("PathAbsolute", "Persistence")[0];
			string mappingsPath = path + "Mappings\\";
			// The {0} placeholder is filled per thing with its Pascal-case name, giving one file
			// per thing under the Mappings folder.
			string fileNameAndPathTemplate = mappingsPath + "{0}.hbm.xml";

			RenderThings(properties, fileNameAndPathTemplate, Templates.NHibernateMapping);

			return this._fileDictionary;
		}

		private void RenderThings(Dictionary<string, Object> properties, string fileNameAndPathTemplate, string templatePath)
		{
			foreach (Thing thing in this._renderContext.Domain.Things)
			{
				if (thing.ThingType != ThingType.Validator)
				{
					// The same dictionary is reused across iterations: the key is added on the
					// first pass and overwritten afterwards, so each render sees only the current
					// thing.
					if (!properties.ContainsKey("RootThing"))
					{
						properties.Add("RootThing", thing);
					}
					else
					{
						properties["RootThing"] = thing;
					}

					// Each mapping is registered for the "Persister" target as an embedded
					// resource.
					this.WriteFile
						(
							String.Format(fileNameAndPathTemplate, GenericUtils.GetPascalCaseName(thing.Name)),
							ProcessTemplate(templatePath, properties),
							"Persister",
							CompileType.EmbeddedResource,
							true
						);
				}
			}
		}

		[CodeBlockProvider("Projects")]
		public Solvovo.Foundations.FoundationEngine.IProjectFile GetBusinessObjectPersisterProject(IProjectFactory factory, Solvovo.Foundations.FoundationEngine.IProjectFile parent)
		{
			IProjectType projectType = factory.GetProjectType(ProjectTypeEnum.AssemblyProject);
			String path = _codeBroker.GetCodeBlock<String>("PathAbsolute", "Persistence")[0];
			IProjectFile projectFile = factory.GetProjectFile(_renderContext.BusinessObjectContext.Namespace + ".Persistence", projectType, parent, path + "BusinessObjects.Persisters", _renderContext.BusinessObjectContext.Namespace + ".Persistence", _renderContext.BusinessObjectContext.Namespace + ".Persistence");

			List<FileInfoExt> fileInfoExts = new List<FileInfoExt>();

			foreach (String key in this._fileDictionary.Keys)
			{
				foreach (FileInfoExt fileWeCareAbout in this._fileDictionary[key].Files)
				{
					fileInfoExts.Add(fileWeCareAbout);
				}
			}

			foreach (FileInfoExt fileInfoExt in fileInfoExts)
			{
				// Removing the persistence root makes the path relative, e.g. path +
				// "Mappings\\Order.hbm.xml" becomes "Mappings\\Order.hbm.xml"; Replace removes
				// every occurrence, not just the prefix.
				String calculatedName = fileInfoExt.FileInfo.FullName.Replace(path, String.Empty);
				projectFile.AddCodeFile(calculatedName, fileInfoExt.CompileType);
			}

			return projectFile;
		}
	}

	public class Templates : TemplatesBase
	{
		public Templates() { }

		private static readonly Templates t = new Templates();

		/// <summary>
		/// Loaded once during type initialization; t is declared first, so static initializers
		/// running in textual order guarantee it is not null here.
		/// </summary>
		public static readonly String NHibernateMapping = TemplatesBase.LoadTemplateFileNameForGivenTemplateNameFromConfig("NHibernateMapping", t);
	}
}
