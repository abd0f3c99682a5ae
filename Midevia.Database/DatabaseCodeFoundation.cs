/*
 * Generates the SQL Server scripts for a domain, plus a batch file to run them, and then describes
 * the output as a database project. GenerateCode runs a fixed sequence of private generators. Each
 * one builds a property dictionary from the render context, fills a template through
 * ProcessTemplate and passes the text to WriteFile under the Database key of the shared
 * _fileDictionary. Paths start from the first "PathAbsolute" code block for "Database", and
 * connection settings come from the first data source. GetDatabaseProject and GenerateBatchFile
 * read back the registered files, so they only see files written before they run.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

#endregion

namespace Midevia.Database
{
    /// <summary>
    /// Code foundation used to generate sql scripts based on the referenced Domain
    /// definition.
    /// </summary>
    public class DatabaseCodeFoundation : TemplateCodeFoundation
    {
        /// <summary>
        /// Hands both collaborators to the base; every generator below reads settings through
        /// _codeBroker and _renderContext.
        /// </summary>
        public DatabaseCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext)
        {

        }
        #region Base Member Overrides

        public override FileDictionary<string> GenerateCode()
        {
            // The order matters only at the end: the batch file must come last, because it lists
            // the database files already registered when it runs.
            GenerateDatabase();

            GenerateBaseDatabaseObjects();

            GenerateAspMembership();

            GenerateUsersAndRoles();
            GenerateStoredProcedures();
            // Runs after every script generator, so the batch file names all of their outputs; it
            // cannot list itself, since its own file is written after the list is collected.
            GenerateBatchFile();

            return _fileDictionary;
        }

        #endregion

        #region Code Block Providers

        /// <summary>
        /// Gives the database project structure to the loader.
        /// </summary>
        /// <param name="factory">The project factory that should be used to create the projects</param>
        /// <param name="parent">The parent project that will reference the code file</param>
        [CodeBlockProviderAttribute("ProjectDatabase")]
        public IProjectFile GetDatabaseProject(IProjectFactory factory, IProjectFile parent)
        {
            // Project name and folder both follow ProjectName + ".Database". With a project named
            // "Shop" and output path "C:\out\", the project is "Shop.Database" in
            // "C:\out\Shop.Database". The output path is concatenated directly, so it must end in
            // a separator.
            IProjectType DatabaseProjectType = factory.GetProjectType(ProjectTypeEnum.DatabaseProject);
            string codeOutputPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];
            IProjectFile databaseProject =
                factory.GetProjectFile(
                   _renderContext.ProjectName + ".Database",
                   DatabaseProjectType,
                   parent,
                   codeOutputPath + _renderContext.ProjectName + ".Database",
                   "Database",
                   "Database"
               );

            // Add code files to project;
            foreach (FileInfoExt fileToProcess in _fileDictionary[RenderFileType.Database.ToString()].Files)
            {
                // Strip root from name
                string csNameForProject = fileToProcess.FileInfo.FullName.Replace(codeOutputPath, string.Empty);
                // Each file is added with a path relative to the output root:
                // "C:\out\Create_Shop.sql" becomes "Create_Shop.sql" once the root is replaced
                // with an empty string.
                databaseProject.AddCodeFile(csNameForProject, fileToProcess.CompileType);
            }

            // Only files registered under the Database key are included, so this reflects whatever
            // the generators had written before the loader called it.
            return databaseProject;
        }

        #endregion

        #region Generation Methods

        private void GenerateDatabase()
        {
            // The folder is the first entry of the returned list and is concatenated without a
            // separator. A folder "C:\out\", prefix "Create_" and domain "Shop" give
            // "C:\out\Create_Shop.sql".
            string fileFolderAbsolute = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];
            string fileName = fileFolderAbsolute + _renderContext.DatabaseContext.SqlDatabaseCreateFilePrefix + _renderContext.Domain.Name + Extensions.SqlFile;
            var properties = new Dictionary<string, object>();
            // Name, file path and sizes come from the first data source and the database context;
            // the template receives them by these key names.
            properties.Add("DatabaseName", _renderContext.DataSources[0].Database);
            properties.Add("DatabasePath", _renderContext.DataSources[0].DatabaseFilePath);
            properties.Add("DatabaseFileSize", _renderContext.DatabaseContext.DatabaseFileSize);
            properties.Add("LogFileSize", _renderContext.DatabaseContext.DatabaseLogFileSize);
            WriteFile(fileName, ProcessTemplate(Templates.SqlServerCreateDatabase, properties), RenderFileType.Database.ToString(), CompileType.None, true);
        }

        private void GenerateBaseDatabaseObjects()
        {
            // The scripts for all four object templates are concatenated into one file. It shares
            // the folder and naming pattern of the create script, but uses the object-files
            // prefix.
            string fileFolderAbsolute = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];
            
            string fileName = fileFolderAbsolute + _renderContext.DatabaseContext.SqlDatabaseCreateDbObjectsFilePrefix + _renderContext.Domain.Name + Extensions.SqlFile;

            // Maps each template file name to its own property set. Every template receives the
            // database context as "Context", and the table and non-join templates also receive the
            // naming prefixes they need.
            var templatewithProperties = new Dictionary<string, Dictionary<string, object>>();

            var tableProperties = new Dictionary<string, object>();
            tableProperties.Add("TablePrefix", _renderContext.DatabaseContext.TablePrefix);
            tableProperties.Add("PrimaryKeyPrefix", _renderContext.DatabaseContext.PrimaryKeyPrefix);
            tableProperties.Add("DatabaseName", _renderContext.DataSources[0].Database);
            tableProperties.Add("Context", _renderContext.DatabaseContext);

            templatewithProperties.Add(Templates.SqlServerTable, tableProperties);

            var joinTableProperties = new Dictionary<string, object>();
            joinTableProperties.Add("Context", _renderContext.DatabaseContext);
            templatewithProperties.Add(Templates.SqlServerJoinTable, joinTableProperties);

            var joinTableRelationshipProperties = new Dictionary<string, object>();
            joinTableRelationshipProperties.Add("Context", _renderContext.DatabaseContext);
            templatewithProperties.Add(Templates.SqlServerJoinTableRelationship, joinTableRelationshipProperties);

            var nonJoinRelationshipProperties = new Dictionary<string, object>();
            nonJoinRelationshipProperties.Add("TablePrefix", _renderContext.DatabaseContext.TablePrefix);
            nonJoinRelationshipProperties.Add("ForeignKeyPrefix", _renderContext.DatabaseContext.ForeignKeyNamePrefix);
            nonJoinRelationshipProperties.Add("FkNameSeparator", _renderContext.DatabaseContext.ForeignKeyNameSeparator);
            nonJoinRelationshipProperties.Add("Context", _renderContext.DatabaseContext);
            templatewithProperties.Add(Templates.SqlServerNonJoinRelationship, nonJoinRelationshipProperties);



            // Collects all template output in memory so that a single file holds tables, join
            // tables and relationships; the writer formats with the current culture.
            using (TextWriter writer = new StringWriter(System.Globalization.CultureInfo.CurrentCulture))
            {
                // Each template is rendered for the whole list of things before the next template
                // starts, so all output from one template sits together in the file.
                foreach (KeyValuePair<string, Dictionary<string, object>> template in templatewithProperties)
                {
                    string templateFile = template.Key;
                    var specificProperties = template.Value;

                    RenderDomainThingsTemplate(writer, templateFile, specificProperties);
                }

                // The literal "Database" is the same key that RenderFileType.Database.ToString()
                // yields elsewhere, so this file is registered with the other scripts.
                WriteFile(fileName, writer.ToString(), "Database", CompileType.None, true);
            }
        }

        private void GenerateUsersAndRoles()
        {
            string fileFolderAbsolute =
            _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];

            // Named like the create script with "_UsersAndRoles" inserted before the extension.
            // The domain name also serves as the application name in the template.
            string fileName = fileFolderAbsolute + _renderContext.DatabaseContext.SqlDatabaseCreateFilePrefix + _renderContext.Domain.Name + "_UsersAndRoles" + Extensions.SqlFile;

            var properties = new Dictionary<string, object>();
            properties.Add("DatabaseName", _renderContext.DataSources[0].Database);
            properties.Add("ApplicationName", _renderContext.Domain.Name);
            properties.Add("Users", _renderContext.SecurityContext.Users);
            properties.Add("Roles", _renderContext.SecurityContext.Roles);
            WriteFile(fileName, ProcessTemplate(Templates.SqlServerUsersAndRoles, properties), RenderFileType.Database.ToString(), CompileType.None, true);
        }

        private void GenerateAspMembership()
        {
            string fileFolderAbsolute =
            _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];

            // Only the database name is passed; the rest of the membership script comes from the
            // template itself.
            string fileName = fileFolderAbsolute + _renderContext.DatabaseContext.SqlDatabaseCreateFilePrefix + _renderContext.Domain.Name + "_AspMembership" + Extensions.SqlFile;

            var properties = new Dictionary<string, object>();
            properties.Add("DatabaseName", _renderContext.DataSources[0].Database);
            WriteFile(fileName, ProcessTemplate(Templates.SqlServerAspMembership, properties), RenderFileType.Database.ToString(), CompileType.None, true);
        }

        private void GenerateStoredProcedures()
        {
            string fileFolderAbsolute =
            _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];

            // One file is produced per thing, except things of type Custom, which get no stored
            // procedure script.
            foreach (Thing thing in _renderContext.Domain.Things)
            {
                if (thing.ThingType != ThingType.Custom)
                {
                    var properties = new Dictionary<string, object>();
                    properties.Add("RootThing", thing);
                    properties.Add("DatabaseName", _renderContext.DataSources[0].Database);
                    properties.Add("DatabaseContext", _renderContext.DatabaseContext);

                    StringBuilder theWholeProcess = new StringBuilder();
                    // The template's CRUD script comes first, followed by any "StoredProcedures"
                    // code blocks that other foundations registered under this thing's id, joined
                    // into one string.
                    theWholeProcess.Append(ProcessTemplate(Templates.ThingCrudDBScripts, properties));
                    theWholeProcess.Append(TransformStringListToString(_codeBroker.GetCodeBlock<string>("StoredProcedures", thing.Id)));


                    // The file is named by the Pascal-case thing name alone, without the prefix, so
                    // a thing named "sales order" gives "SalesOrder.sql".
                    string fileName = fileFolderAbsolute + GenericUtils.GetPascalCaseName(thing.Name) + Extensions.SqlFile;

                    // Two things whose names give the same Pascal-case name resolve to the same
                    // path.
                    WriteFile(fileName, theWholeProcess.ToString(), RenderFileType.Database.ToString(), CompileType.None, true);

                }

            }

        }

        private void GenerateBatchFile()
        {
            //Get a list of the files
            List<FileInfoExt> files = new List<FileInfoExt>();
            // The key is checked first, because with no database files registered the lookup would
            // have nothing to read; the list then stays empty.
            if (_fileDictionary.Files.ContainsKey(RenderFileType.Database.ToString()))
            {
                files.AddRange(_fileDictionary.Files[RenderFileType.Database.ToString()].Files);
            }

            List<string> fileNames = new List<string>();  
            foreach (FileInfoExt fileInfo in files)
            {
                // Only bare file names are passed, so the batch file refers to scripts relative to
                // its own folder.
                fileNames.Add(fileInfo.FileInfo.Name);
            }

            var properties = new Dictionary<string, object>();
            properties.Add("filenames", fileNames);
            properties.Add("server", _renderContext.DataSources[0].Server);
            // The server name and the login switches come from the first data source only.
            properties.Add("loginString", GetLoginString(_renderContext.DataSources[0]));

            string fileFolderAbsolute = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Database")[0];
            // Written to the same folder as the scripts, as "CreateDatabase" with the .bat
            // extension.
            string fileName = fileFolderAbsolute + "CreateDatabase" + Extensions.ScriptFile;


            WriteFile(fileName, ProcessTemplate(Templates.SqlServerBatchFile, properties), RenderFileType.Database.ToString(), CompileType.None, true);
        }

        private static string GetLoginString(DataSource datasource)
        {
            // Windows authentication maps to the trusted-connection switch "-E", and no
            // credentials are emitted.
            if (datasource.WindowsAuth)
            {
                return "-E";
            }
            else
            {
                // Otherwise the user id and password are inserted as given. User "app" with
                // password "pw" yields "-U app -P pw".
                return string.Format(
                    "-U {0} -P {1}",
                    datasource.UserId,
                    datasource.Password);
            }
        }

        /// <summary>
        /// Renders one template once for each qualifying thing and appends each result to the
        /// writer. It sets "RootThing" in the caller's dictionary, so after the call that
        /// dictionary still holds the last thing rendered.
        /// </summary>
        private void RenderDomainThingsTemplate(TextWriter writer, string templateFileName, Dictionary<string, object> properties)
        {
            // Holds the ids of the many-to-many relations already rendered by their parent thing
            // (the join templates write a join table from the parent's side only). It makes sure
            // each join table and its relationships are emitted once per pair.
            List<Guid> joinThingsToSkip = new List<Guid>();
            foreach (Thing currentThing in _renderContext.Domain.Things)
            {
                var render = true;
                // A thing is skipped for the join templates when all of its many-to-many relations
                // have been recorded. This check applies only to those two templates; tables and
                // non-join relationships are rendered for every thing.
                if (GenericUtils.HasManyToMany(currentThing) && (templateFileName == Templates.SqlServerJoinTable || templateFileName == Templates.SqlServerJoinTableRelationship))
                {
                    render = false;
                    // Render is turned back on if any many-to-many relation is still unrecorded. A
                    // thing with no many-to-many relation never enters this check, so it is passed
                    // to the join templates as well.
                    foreach (var relationship in currentThing.RelatedThings.Values)
                    {
                        if (relationship.RelationType == RelationType.ManyToMany && !joinThingsToSkip.Contains(relationship.Id))
                        {
                            render = true;
                        }
                    }
                }

                if (render)
                {
                    // Adds the key on first use and overwrites it afterwards, so one dictionary
                    // serves every thing in the loop.
                    if (!properties.ContainsKey("RootThing"))
                        properties.Add("RootThing", currentThing);
                    else
                        properties["RootThing"] = currentThing;

                    writer.Write(ProcessTemplate(templateFileName, properties));
                }


                // The ids of the relations this thing owns are recorded after it renders.
                if (GenericUtils.HasManyToMany(currentThing) && (templateFileName == Templates.SqlServerJoinTable || templateFileName == Templates.SqlServerJoinTableRelationship))
                {
                    foreach (var relationship in currentThing.RelatedThings.Values)
                    {
                        // Only relations whose parent is this thing are recorded, and only when it
                        // rendered. The child side of the pair then finds the id and does not emit
                        // the join a second time.
                        if (render && relationship.RelationType == RelationType.ManyToMany && relationship.ParentThing == currentThing)
                        {
                            joinThingsToSkip.Add(relationship.Id);
                        }
                    }
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Resolves each template's file name from configuration once, when the class is first used.
    /// </summary>
    public class Templates : TemplatesBase
    {
        /// <summary>
        /// Static initializers run in textual order, so this instance must stay above the fields
        /// below. Moving it lower would pass null to every loader call.
        /// </summary>
        private static readonly Templates t = new Templates();

        public static readonly string SqlServerCreateDatabase = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerCreateDatabase", t);
        public static readonly string SqlServerJoinTable = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerJoinTable", t);
        public static readonly string SqlServerJoinTableRelationship = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerJoinTableRelationship", t);
        public static readonly string SqlServerNonJoinRelationship = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerNonJoinRelationship", t);
        public static readonly string SqlServerTable = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerTable", t);
        public static readonly string SqlServerBatchFile = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerBatchFile", t);
        public static readonly string ThingCrudDBScripts = LoadTemplateFileNameForGivenTemplateNameFromConfig("ThingCrudDBScripts", t);
        public static readonly string SqlServerUsersAndRoles = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerUsersAndRoles", t);
        public static readonly string SqlServerAspMembership = LoadTemplateFileNameForGivenTemplateNameFromConfig("SqlServerAspMembership", t);
    }


    /// <summary>
    /// File suffixes appended to generated names: .sql for scripts and .bat for the batch file.
    /// </summary>
    public static class Extensions
    {
        public const string SqlFile = ".sql";
        public const string ScriptFile = ".bat";
    }
}
