/*
 * Turns the domain model in the render context into generated C# business object files and
 * describes the two assembly projects that hold them. GenerateCode writes a main file and a custom
 * file per domain thing, plus four fixed utility files, passing each to WriteFile with a category
 * key ("BusinessObject" or "Utility"). The two project providers later list the files found in
 * _fileDictionary under those same keys, so they see generated files only after GenerateCode has
 * run on this instance. Output folders come from the broker's "PathAbsolute" code blocks, and the
 * namespace comes from the business object context.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Utilities.CSharp;

namespace Midevia.BusinessObject {
    public class BusinessObjectCodeFoundation : TemplateCodeFoundation {
        /// <summary>
        /// Using statements offered to other generators. The list starts with the one for the
        /// generated BusinessObjects namespace: for example, namespace "Shop.Sales" gives "using
        /// Shop.Sales.BusinessObjects;".
        /// </summary>
        private List<string> _usings;

        public BusinessObjectCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext) {
            _usings = new List<string>();
            _usings.Add("using " + _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects;");
        }
        /// <summary>
        /// Business objects are written before utilities. The returned dictionary is the same field
        /// that the project providers read in AddCodeFiles.
        /// </summary>
        public override FileDictionary<string> GenerateCode() {
            GenerateBusinessObjects();
            GenerateUtilities();
            return _fileDictionary;
        }
        [CodeBlockProvider("BusinessObjectUsingStatements")]
        public List<string> GetUsingStatements() {
            return _usings;
        }

        [CodeBlockProvider("Projects")]
        public IProjectFile GetBusinessObjectProject(IProjectFactory factory, IProjectFile parent) {
            IProjectType projectType = factory.GetProjectType(ProjectTypeEnum.AssemblyProject);
            // The first "PathAbsolute" block for "BusinessObjects" serves two purposes: it is the
            // folder the files are written to and the base that AddCodeFiles strips from their
            // names. The project itself sits one level deeper, under "BusinessObjects".
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "BusinessObjects")[0];
            IProjectFile project = factory.GetProjectFile("BusinessObjects", projectType, parent, path + "BusinessObjects", _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects", _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects");
            project.AddReference("System.dll");
            project.AddReference("ReferencedAssemblies\\Microsoft.Practices.EnterpriseLibrary.Validation.dll");
            // "BusinessObject" equals RenderFileType.BusinessObject.ToString(), the key
            // RenderThings passes to WriteFile, so both the main and the custom files are listed.
            AddCodeFiles(project, "BusinessObject", path);
            return project;
        }

        [CodeBlockProvider("Projects")]
        public IProjectFile GetUtilitiesProject(IProjectFactory factory, IProjectFile parent) {
            const string Utility = "Utility";
            IProjectType projectType = factory.GetProjectType(ProjectTypeEnum.AssemblyProject);
            // The project folder gets "Utilities" appended. AddCodeFiles below strips only the
            // bare block value, so file names stay relative to the parent folder.
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Utilities")[0] + "Utilities";
            IProjectFile project = factory.GetProjectFile("Utilities", projectType, parent, path, _renderContext.BusinessObjectContext.Namespace, _renderContext.BusinessObjectContext.Namespace + ".Utilities");
            project.AddReference("System.dll");
            AddCodeFiles(project, Utility, _codeBroker.GetCodeBlock<string>("PathAbsolute", "Utilities")[0]);
            return project;
        }

        /// <summary>
        /// Adds every file recorded under fileType to the project, naming each by its full path
        /// with basePath removed. For example, basePath "out\" and file
        /// "out\Factories\OrderFactory.cs" give "Factories\OrderFactory.cs". Returns without adding
        /// anything when the key is absent.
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

        /// <summary>
        /// Shared settings for both templates. IsPersister is false here, while the persistence
        /// generator renders the same custom-code template with true.
        /// </summary>
        private void GenerateBusinessObjects() {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            properties.Add("ClassAccessibility", _renderContext.BusinessObjectContext.ClassAccessibility);
            properties.Add("MemberAccessibility", _renderContext.BusinessObjectContext.MemberAccessibility);
            properties.Add("MemberPrefix", _renderContext.BusinessObjectContext.MemberPrefix);
            properties.Add("PropertyAccessibility", _renderContext.BusinessObjectContext.PropertyAccessibility);
            properties.Add("CreateGetters", _renderContext.BusinessObjectContext.CreateGetters);
            properties.Add("CreateSetters", _renderContext.BusinessObjectContext.CreateSetters);
            properties.Add("IsPersister", false);

            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "BusinessObjects")[0];
            string FullFileNameAndPath = path + "{0}.cs";
            string FullFileNameAndPath_CustomCode = path + "{0}.custom.cs";

            // The main file is rewritten on every run, while the custom file is written with
            // overwrite off so hand edits survive.
            RenderThings(properties, FullFileNameAndPath, Templates.BusinessObject, RenderFileType.BusinessObject, true);
            RenderThings(properties, FullFileNameAndPath_CustomCode, Templates.BusinessObjectCustomCode, RenderFileType.BusinessObject, false);
        }

        /// <summary>
        /// Writes four fixed files with no pretty printer, each under the "Utility" key that
        /// GetUtilitiesProject reads back.
        /// </summary>
        private void GenerateUtilities() {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            string path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Utilities")[0];

            WriteFile(path + "EventArgs.cs", ProcessTemplate(Templates.EventArgs, properties), "Utility", CompileType.Compile, true);
            WriteFile(path + "Error.cs", ProcessTemplate(Templates.Error, properties), "Utility", CompileType.Compile, true);
            WriteFile(path + "ErrorList.cs", ProcessTemplate(Templates.ErrorList, properties), "Utility", CompileType.Compile, true);
            WriteFile(path + "Range.cs", ProcessTemplate(Templates.Range, properties), "Utility", CompileType.Compile, true);
        }

        /// <summary>
        /// Renders templatePath once per domain thing. Each file is named by formatting
        /// fileNameAndPathTemplate with the thing's Pascal-case name; for example, "OrderLine" with
        /// "{0}.custom.cs" gives "OrderLine.custom.cs". overwriteExistingFile is handed on to
        /// WriteFile.
        /// </summary>
        private void RenderThings(Dictionary<string, object> properties,
                                        string fileNameAndPathTemplate,
                                        string templatePath,
                                        RenderFileType fileType,
                                        bool overwriteExistingFile) {
            foreach (Thing thing in _renderContext.Domain.Things) {
                // External compound types get a main business object file but no custom file. The
                // test compares the template path strings loaded in Templates.
                if ((thing.ThingType == ThingType.ExternalCompoundType) && (templatePath == Templates.FactoryObject || templatePath == Templates.BusinessObjectCustomCode))
                    continue;

                // The caller's dictionary is reused for every thing and across both calls from
                // GenerateBusinessObjects, so the key is added once and replaced after that.
                // Calling Add alone would throw on the second thing.
                if (properties.ContainsKey("RootThing")) {
                    properties["RootThing"] = thing;
                }
                else {
                    properties.Add("RootThing", thing);
                }
                WriteFile(string.Format(fileNameAndPathTemplate, GenericUtils.GetPascalCaseName(thing.Name)),
                          ProcessTemplate(templatePath, properties, new CSharpPrettyPrinter(_renderContext.TabStop)),
                          fileType.ToString(),
                          CompileType.Compile,
                          overwriteExistingFile);
            }
        }
    }
}
