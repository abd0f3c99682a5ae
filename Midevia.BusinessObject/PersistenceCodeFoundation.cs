/*
 * Generates the persistence layer for each domain thing that is not an external compound type: a
 * persister, a hand-edited persister custom file, a data controller and a factory. GenerateCode
 * runs these in that order, storing the files in _fileDictionary under category keys.
 * GetBusinessObjectPersistersProject then adds the "Persister" and "BusinessObjectFactory" files
 * to a project that depends on the "BusinessObjects" project. Extra code for persisters and data
 * controllers comes from other providers through the code broker, keyed by the thing's Id. Each
 * file name is a format string filled with the thing's Pascal-case name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Utilities.CSharp;

namespace Midevia.BusinessObject {
    public class PersistenceCodeFoundation : TemplateCodeFoundation {
        public PersistenceCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext) {
        }

        [CodeBlockProvider("Projects")]
        public IProjectFile GetBusinessObjectPersistersProject(IProjectFactory factory, IProjectFile parent) {
            IProjectType projectType = factory.GetProjectType(ProjectTypeEnum.AssemblyProject);
            // The project folder is the persistence path plus "BusinessObjects.Persisters", while
            // the files below are named relative to the bare persistence path.
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0] + "BusinessObjects.Persisters";

            // SafeConvert.cs is written here rather than in GenerateCode. It goes under the
            // "Persister" key before the AddCodeFiles calls below, so it is listed alongside the
            // persisters. Its namespace carries ".Persistence", unlike the other templates in this
            // class, which get the bare business object namespace.
            string filename = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0] + "SafeConvert.cs";
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace + ".Persistence");
            WriteFile(filename, ProcessTemplate(Templates.SafeConvert, properties), "Persister", CompileType.Compile, true);

            IProjectFile project = factory.GetProjectFile(_renderContext.BusinessObjectContext.Namespace + ".Persistence", projectType, parent, path, _renderContext.BusinessObjectContext.Namespace + ".Persistence", _renderContext.BusinessObjectContext.Namespace + ".Persistence");
            project.AddReference("System.dll");
            project.AddReference("System.Data.dll");
            project.AddReference("System.Configuration.dll");
            project.AddReference("ReferencedAssemblies\\Microsoft.Practices.EnterpriseLibrary.Common.dll");
            project.AddReference("ReferencedAssemblies\\Microsoft.Practices.EnterpriseLibrary.Data.dll");
            project.AddReference("ReferencedAssemblies\\Microsoft.Practices.ObjectBuilder.dll");
            // Looks up the project named "BusinessObjects", the name BusinessObjectCodeFoundation
            // gives its business object project.
            project.AddProjectDependency(factory.GetProjectFile("BusinessObjects"));
            AddCodeFiles(project, "Persister", _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0]);
            // Factory files sit in a "Factories" subfolder, so their names keep that prefix, for
            // example "Factories\OrderFactory.cs".
            AddCodeFiles(project, "BusinessObjectFactory", _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0]);
            return project;
        }

        public override FileDictionary<string> GenerateCode() {

            // Each of the four steps walks the full thing list on its own.
            GenerateBusinessObjectPersisters();
            GenerateBusinessObjectPersistersCustomCode();
            GenerateBusinessObjectDataControllers();
            GenerateObjectFactories();
            return _fileDictionary;
        }

        #region Generate BusinessObject Persister Classes
        public void GenerateBusinessObjectPersisters() {
            // One dictionary serves every thing. Its keys are added up front with null so the loop
            // can set them by indexer for each thing.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Context", _renderContext.DatabaseContext);
            properties.Add("RootThing", null);
            properties.Add("ClassName", null);
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            properties.Add("AdditionalCode", null);

            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0];
            string FullFileNameAndPath = path + "{0}Persister.cs";

            foreach (Thing thing in _renderContext.Domain.Things) {
                if (thing.ThingType == ThingType.ExternalCompoundType) {
                    continue;
                }
                // AdditionalCode is the CRUD template output followed by the "PersisterCode"
                // blocks contributed for this thing's Id. They are joined into one string before
                // the whole persister is pretty printed.
                StringBuilder sb = new StringBuilder();
                sb.Append(GenerateCrud(thing));
                sb.Append(base.TransformStringListToString(_codeBroker.GetCodeBlock<string>("PersisterCode", thing.Id)));

                properties["AdditionalCode"] = sb.ToString();
                properties["RootThing"] = thing;
                properties["ClassName"] = ClassUtils.GetClassName(thing);

                // A thing whose Pascal-case name is "OrderLine" yields "OrderLinePersister.cs",
                // which is overwritten on each run.
                WriteFile(string.Format(FullFileNameAndPath,
                                        GenericUtils.GetPascalCaseName(thing.Name)),
                          ProcessTemplate(Templates.PersisterBlank, properties, new CSharpPrettyPrinter(_renderContext.TabStop)),
                          RenderFileType.Persister.ToString(),
                          CompileType.Compile,
                          true
                     );
            }
        }
        #endregion

        #region Generate BusinessObject Persister Custom Code Classes
        /// <summary>
        /// Like the business object custom files, these are written with overwrite off, so code
        /// edited by hand survives regeneration.
        /// </summary>
        public void GenerateBusinessObjectPersistersCustomCode() {
            // Same settings as the business object custom file, except that IsPersister is true
            // for the same BusinessObjectCustomCode template.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            properties.Add("ClassAccessibility", _renderContext.BusinessObjectContext.ClassAccessibility);
            properties.Add("MemberAccessibility", _renderContext.BusinessObjectContext.MemberAccessibility);
            properties.Add("MemberPrefix", _renderContext.BusinessObjectContext.MemberPrefix);
            properties.Add("PropertyAccessibility", _renderContext.BusinessObjectContext.PropertyAccessibility);
            properties.Add("CreateGetters", _renderContext.BusinessObjectContext.CreateGetters);
            properties.Add("CreateSetters", _renderContext.BusinessObjectContext.CreateSetters);
            properties.Add("IsPersister", true);
            properties.Add("RootThing", null);

            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0];
            // A thing whose Pascal-case name is "OrderLine" gives "OrderLinePersister.custom.cs"
            // beside its persister.
            string FullFileNameAndPath_CustomCode = path + "{0}Persister.custom.cs";

            foreach (Thing thing in _renderContext.Domain.Things) {
                if (thing.ThingType == ThingType.ExternalCompoundType) {
                    continue;
                }
                properties["RootThing"] = thing;

                WriteFile(string.Format(FullFileNameAndPath_CustomCode,
                                        GenericUtils.GetPascalCaseName(thing.Name)),
                          ProcessTemplate(Templates.BusinessObjectCustomCode, properties, new CSharpPrettyPrinter(_renderContext.TabStop)),
                          RenderFileType.Persister.ToString(),
                          CompileType.Compile,
                          false
                     );
            }
        }
        #endregion

        /// <summary>
        /// Factories receive only the namespace, the class accessibility and the thing.
        /// </summary>
        private void GenerateObjectFactories() {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            properties.Add("ClassAccessibility", _renderContext.BusinessObjectContext.ClassAccessibility);
            properties.Add("RootThing", null);

            // The verbatim string keeps a literal backslash, placing factories in a "Factories"
            // subfolder of the persistence path.
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Persistence")[0] + @"Factories\";
            string FullFileNameAndPath = path + "{0}Factory.cs";

            foreach (Thing thing in _renderContext.Domain.Things) {
                if (thing.ThingType == ThingType.ExternalCompoundType) {
                    continue;
                }
                properties["RootThing"] = thing;

                WriteFile(string.Format(FullFileNameAndPath,
                                        GenericUtils.GetPascalCaseName(thing.Name)),
                          ProcessTemplate(Templates.FactoryObject, properties, new CSharpPrettyPrinter(_renderContext.TabStop)),
                          "BusinessObjectFactory",
                          CompileType.Compile,
                          true
                     );
            }
        }

        #region Generate BusinessObject Data Controller Classes
        /// <summary>
        /// Unlike the other generators, this builds a fresh dictionary for each thing. It holds the
        /// namespace, the "DataControllerCode" blocks for the thing's Id and the thing itself.
        /// Output goes under the "DataControllers" path block.
        /// </summary>
        public void GenerateBusinessObjectDataControllers() {
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "DataControllers")[0];
            string FullFileNameAndPath = path + "{0}.cs";
            foreach (Thing thing in _renderContext.Domain.Things) {
                if (thing.ThingType == ThingType.ExternalCompoundType) {
                    continue;
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(base.TransformStringListToString(_codeBroker.GetCodeBlock<string>("DataControllerCode", thing.Id)));

                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties["Namespace"] = _renderContext.BusinessObjectContext.Namespace;
                properties["AdditionalCode"] = sb.ToString();
                properties["RootThing"] = thing;


                WriteFile(string.Format(FullFileNameAndPath,
                                        GenericUtils.GetPascalCaseName(thing.Name)),
                          ProcessTemplate(Templates.ThingCrudDataController, properties, new CSharpPrettyPrinter(_renderContext.TabStop)),
                          RenderFileType.DataController.ToString(),
                          CompileType.Compile,
                          true
                     );
            }
        }
        #endregion
        #region Stored Procedures

        /// <summary>
        /// Renders the CRUD persister code for one thing using the database context's stored
        /// procedure prefix. No pretty printer is passed; the result is embedded in the persister
        /// template and printed together with it.
        /// </summary>
        private string GenerateCrud(Thing thing) {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("StoredProcedurePrefix", _renderContext.DatabaseContext.StoredProcedurePrefix);
            properties.Add("RootThing", thing);

            return ProcessTemplate(Templates.ThingCrudPersisterCode, properties);
        }
        #endregion

        /// <summary>
        /// Adds the files recorded under fileType with basePath removed from each full name. Does
        /// nothing when no file was recorded under the key.
        /// </summary>
        private void AddCodeFiles(IProjectFile project, string fileType, string basePath) {
            if (!_fileDictionary.ContainsKey(fileType)) {
                return;
            }
            foreach (FileInfoExt fileInfoExt in _fileDictionary[fileType].Files) {
                string fileName = fileInfoExt.FileInfo.FullName.Replace(basePath, string.Empty);
                project.AddCodeFile(fileName, fileInfoExt.CompileType);
            }
        }
    }
}
