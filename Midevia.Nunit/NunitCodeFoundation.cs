/*
 * Turns the domain model into NUnit test sources and a test project. GenerateCode renders the
 * BusinessObjectsTests template once per non-enumeration thing and writes each result into the
 * shared _fileDictionary. GetBusinessObjectTestsProject, exposed as a "Projects" code block,
 * builds an assembly project that references the NUnit and validation assemblies and depends on
 * the BusinessObjects project. It then adds whatever files GenerateCode stored under the
 * BusinessObjectTest key, so the project only lists test files if generation has already run.
 */
using System.Collections.Generic;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.FoundationEngine;
using System;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Nunit
{
    /// <summary>
    /// This code foundation generates NUnit test classes for the business objects of the domain
    /// </summary>
    public class NunitCodeFoundation : TemplateCodeFoundation
    {
        public NunitCodeFoundation(CodeBroker codeBroker, RenderContext renderContext) : base(codeBroker, renderContext) { }

        public override FileDictionary<string> GenerateCode()
        {
            // These template values are shared by every rendered file; only RootThing changes from
            // one thing to the next.
            var values = new Dictionary<string, object>();
            values.Add("Namespace", _renderContext.BusinessObjectContext.Namespace);
            values.Add("ClassAccessibility", _renderContext.BusinessObjectContext.ClassAccessibility);
            values.Add("MemberAccessibility", _renderContext.BusinessObjectContext.MemberAccessibility);
            values.Add("MemberPrefix", _renderContext.BusinessObjectContext.MemberPrefix);
            values.Add("PropertyAccessibility", _renderContext.BusinessObjectContext.PropertyAccessibility);
            values.Add("CreateGetters", _renderContext.BusinessObjectContext.CreateGetters);
            values.Add("CreateSetters", _renderContext.BusinessObjectContext.CreateSetters);

            values.Add("RenderContext", _renderContext);

            // The {0} placeholder is filled per thing, so a thing whose Pascal-case name is
            // Customer is written to the Tests path as CustomerTests.cs.
            var path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Tests")[0] + "{0}Tests.cs";

            foreach (var thing in _renderContext.Domain.Things)
            {
                if (thing.ThingType != ThingType.Enumeration)
                {
                    // The dictionary is reused across the loop, and a second Add with the same key
                    // would throw, so later iterations overwrite RootThing instead.
                    if (!values.ContainsKey("RootThing"))
                    {
                        values.Add("RootThing", thing);
                    }
                    else
                    {
                        values["RootThing"] = thing;
                    }

                    // The file type string here is the key that GetBusinessObjectTestsProject
                    // later looks up in _fileDictionary.
                    WriteFile(String.Format(path, GenericUtils.GetPascalCaseName(thing.Name)), ProcessTemplate(Templates.BusinessObjectsTests, values, new CSharpPrettyPrinter(_renderContext.TabStop)), RenderFileType.BusinessObjectTest.ToString(), CompileType.Compile, true);
                }
            }

            return _fileDictionary;
        }
        #region projects

        [CodeBlockProvider("Projects")]
        public IProjectFile GetBusinessObjectTestsProject(IProjectFactory factory, IProjectFile parent)
        {
            var projectType = factory.GetProjectType(ProjectTypeEnum.AssemblyProject);

            var path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Tests")[0];

            var projectFile = factory.GetProjectFile("BusinessObjects.Tests", projectType, parent, path + "BusinessObjects.Tests", _renderContext.BusinessObjectContext.Namespace, _renderContext.BusinessObjectContext.Namespace + ".BusinessObjects.Tests");

            projectFile.AddReference("ReferencedAssemblies\\nunit.core.dll");
            projectFile.AddReference("ReferencedAssemblies\\nunit.framework.dll");
            projectFile.AddReference("ReferencedAssemblies\\Microsoft.Practices.EnterpriseLibrary.Validation.dll");
            projectFile.AddReference("System.dll");

            projectFile.AddProjectDependency(factory.GetProjectFile("BusinessObjects"));

            var files = new List<FileInfoExt>();

            // If no test files were generated, because GenerateCode has not run or every thing is
            // an enumeration, the project is returned without code files.
            if (_fileDictionary.ContainsKey("BusinessObjectTest"))
            {
                foreach (FileInfoExt f in _fileDictionary["BusinessObjectTest"].Files)
                {
                    // Removing the absolute Tests path turns each file into a path relative to the
                    // project folder.
                    var relativePath = f.FileInfo.FullName.Replace(path, String.Empty);

                    projectFile.AddCodeFile(relativePath, f.CompileType);
                }
            }

            return projectFile;
        }
        #endregion
    }
}
