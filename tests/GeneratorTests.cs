/*
 * Tests the code generator end to end and piece by piece. MakeApplication builds a small model: a
 * Customer with a one-to-many Orders relation to Order, a grid screen and a search screen. The
 * first test renders that model through FoundationRenderer into a fresh temp folder and checks the
 * files written there, then compiles the generated business objects. The other tests each exercise
 * one part on its own: SQL column definitions, a details-view renderer, the search FROM clause,
 * how CodeBroker collects blocks from attributed provider methods, file-name clash numbering in
 * WriteFile, the template engine, and cancelling a render from its progress event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Utilities.SqlServer2K5;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    public class GeneratorTests
    {
        /// <summary>
        /// Every action built here points at the same renderer assembly. The given renderer type
        /// serves as both the ActionType name and the renderer type, and the XML config is attached
        /// as given.
        /// </summary>
        private static FoundationAction MakeAction(string name, string rendererType, System.Xml.XmlDocument config)
        {
            FoundationAction action = new FoundationAction();
            action.Name = name;
            action.ActionType = new ActionType { Name = rendererType, AssemblyInfo = new ActionAssemblyInfo { RendererAssemblyLocation = "Midevia.Action.dll", RendererType = rendererType } };
            action.XmlActionConfig = config;
            return action;
        }

        /// <summary>
        /// Two related Things, a grid screen and a search screen, over the default contexts.
        /// </summary>
        private static RenderContext MakeApplication(string basePath)
        {
            // The domain name and the application name passed to RenderContext are both "Shop",
            // which is why the first test looks for Shop.sln and "Shop Documentation.doc".
            Domain domain = new Domain("Shop");
            Thing customer = new Thing("Customer");
            // The Scalar constructor registers the field on its Thing, so scalars created without
            // being stored still belong to the Thing. The template test relies on this when it
            // loops over ScalarFields.
            customer.AddKey(new Scalar(customer, "Id", ScalarType.Int32, 0));
            Scalar customerName = new Scalar(customer, "Name", ScalarType.String, 50);
            Thing order = new Thing("Order");
            order.AddKey(new Scalar(order, "Order Id", ScalarType.Guid, 0));
            // The two trailing numbers are precision and scale, as the column test shows: decimal
            // arguments 10, 2 render as decimal(10,2).
            Scalar total = new Scalar(order, "Total", ScalarType.Decimal, 18, 2);
            // This relation gives the Customer class its List<Order> Orders member. It also gives
            // Order's table a CustomerId foreign key column, named as Thing name plus key name.
            customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, false);
            // The order matters because other tests read Things[0] as Customer and Things[1] as
            // Order.
            domain.Things.AddRange(new[] { customer, order });

            // The action name "Customer Grid" reaches the page with its space removed, which is
            // what the first test checks as AVF:CustomerGrid.
            FoundationAction grid = MakeAction("Customer Grid", "GridActionRenderer", ContextPersister.PersistGridContext(new GridActionContext { RootThing = customer, UseDeleteColumn = true }));
            // Search and result fields are separate SelectedFields instances that hold the same
            // single field: Customer's Name at position 0.
            SelectedFields searchFields = new SelectedFields(customer);
            searchFields.RootThingScalarFields.Add(0, customerName);
            SelectedFields resultFields = new SelectedFields(customer);
            resultFields.RootThingScalarFields.Add(0, customerName);
            FoundationAction search = MakeAction("Find Customer", "BasicSearchActionRenderer", ContextPersister.PersistSearchContext(
                new SearchActionContext(domain, new SelectableFieldsActionContext(searchFields), new SelectableFieldsActionContext(resultFields))));
            // Each screen holds one action, and its name with spaces removed becomes the page
            // name: Customers.aspx and FindCustomers.aspx.
            Screen customers = new Screen("Customers");
            customers.RegisterAction(grid);
            Screen find = new Screen("Find Customers");
            find.RegisterAction(search);

            // Both screens and both actions are passed to RenderContext. There is one local
            // Windows-auth data source, and forms security with no users or roles.
            return new RenderContext("Shop", basePath, domain, new List<Screen> { customers, find }, new List<FoundationAction> { grid, search },
                XmlPersister.LoadBusinessObjectContext(null), XmlPersister.LoadDatabaseContext(null),
                new List<DataSource> { new DataSource { Server = "localhost", Database = "Shop", WindowsAuth = true } },
                new SecurityContext(SecurityContext.AuthenticationMode.Forms, new List<User>(), new List<Role>()));
        }

        /// <summary>
        /// The folder name is "gen" plus 32 hex digits, so each call gets its own folder. The
        /// trailing separator lets callers append a file name directly, as in folder +
        /// "A.custom.cs".
        /// </summary>
        private static string TempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "gen" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Single throws when there are zero or several matches, so each lookup also asserts that
        /// the file name is unique across the whole output tree.
        /// </summary>
        private static string Find(string basePath, string pattern)
        {
            return Directory.GetFiles(basePath, pattern, SearchOption.AllDirectories).Single();
        }

        [Fact]
        public void RendererWritesTheWholeApplication()
        {
            string basePath = TempFolder();
            RenderContext context = MakeApplication(basePath);
            // The renderer shares one CodeBroker across all foundations. The output carries the
            // errors, the canceled flag and the written files grouped by tag.
            GenerationOutput output = new FoundationRenderer(new CodeBroker(), context).Render();

            Assert.True(output.Errors.Count == 0, string.Join("\n", output.Errors));
            Assert.False(output.Canceled);
            // output.Files is keyed by tag. Each entry lists the written files, and FileInfo gives
            // the path to read back.
            string customerClass = File.ReadAllText(output.Files["BusinessObject"].Files.Single(f => f.FileInfo.Name == "Customer.cs").FileInfo.FullName);
            Assert.Contains("class Customer", customerClass);
            Assert.Contains("public string Name", customerClass);
            Assert.Contains("List<Order> Orders", customerClass);
            // All .sql files are read and the single one containing CREATE TABLE is picked. This
            // fails if no file creates tables or if table creation is split across several files.
            string tables = Directory.GetFiles(basePath, "*.sql", SearchOption.AllDirectories).Select(File.ReadAllText).Single(t => t.Contains("CREATE TABLE"));
            // The \w* lets any word-character prefix stand before the Thing name in the table
            // name.
            Assert.Matches("CREATE TABLE \\[dbo\\]\\.\\[\\w*Customer\\]", tables);
            Assert.Matches("CREATE TABLE \\[dbo\\]\\.\\[\\w*Order\\]", tables);
            Assert.Contains("FOREIGN KEY", tables);
            // CustomerId is the foreign key column on Order's table: the Thing name "Customer"
            // plus its key "Id".
            Assert.Contains("CustomerId", tables);
            string solution = File.ReadAllText(Find(basePath, "Shop.sln"));
            // The names are checked with their surrounding quotes, the way project names appear in
            // a .sln file.
            foreach (string project in new[] { "BusinessObjects", "Utilities", "Website", "BusinessObjects.Tests", "Shop.Database" })
                Assert.Contains("\"" + project + "\"", solution);
            Assert.Contains("AVF:CustomerGrid", File.ReadAllText(Find(basePath, "Customers.aspx")));
            Assert.Contains("FindCustomer", File.ReadAllText(Find(basePath, "FindCustomers.aspx")));
            Assert.Contains("Search", File.ReadAllText(Find(basePath, "Customer.sql")));
            Assert.Contains("sqlcmd", File.ReadAllText(Find(basePath, "CreateDatabase.bat")));
            // The .doc file is opened read-only as an Open XML WordprocessingML package, so its
            // content must be a valid package whatever the extension says.
            using (var document = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(Find(basePath, "Shop Documentation.doc"), false))
                Assert.Contains("Customer", document.MainDocumentPart.Document.InnerText);
            // The stored FileCount must match the number of files summed over all tags.
            Assert.Equal(output.Files.FileCount, output.Files.Values.SelectMany(f => f.Files).Count());

            // The business object classes of a model without validations compile.
            var compiler = new Microsoft.CSharp.CSharpCodeProvider();
            var parameters = new System.CodeDom.Compiler.CompilerParameters { GenerateInMemory = true };
            // All business object files are compiled in one call, so references between the
            // Customer and Order classes resolve against each other.
            var result = compiler.CompileAssemblyFromFile(parameters, output.Files["BusinessObject"].Files.Select(f => f.FileInfo.FullName).ToArray());
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Select(x => x.ToString())));
            Directory.Delete(basePath, true);
        }

        /// <summary>
        /// Key columns keep their sizes, as do the foreign key columns made from them; the keys of
        /// a thing with several keys are no identities.
        /// </summary>
        [Fact]
        public void KeyAndForeignKeyColumnsKeepTheirSizes()
        {
            // One database context serves every column definition call in this test.
            var context = XmlPersister.LoadDatabaseContext(null);
            Thing product = new Thing("Product");
            // Product has a single key, and its column gets an inline CONSTRAINT clause after the
            // type. The decimal keeps (10,2).
            Scalar priceCode = new Scalar(product, "Price Code", ScalarType.Decimal, 10, 2) { Key = true };
            Thing line = new Thing("Line");
            // Line has three keys, so each key column is just typed and NOT NULL, with no identity
            // or constraint.
            Scalar orderNo = new Scalar(line, "Order No", ScalarType.Int32) { Key = true };
            new Scalar(line, "Line No", ScalarType.Int32) { Key = true };
            Scalar sku = new Scalar(line, "Sku", ScalarType.String, 20) { Key = true };
            Thing note = new Thing("Note");
            // The relation makes the Note side carry foreign key columns for every key of Line.
            Relation notes = line.AddRelatedThing(note, "Notes", RelationType.OneToMany, true);

            Assert.StartsWith("PriceCode decimal(10,2) CONSTRAINT ", SqlServerDbUtils.GetTableColumnDefinition(priceCode, context));
            Assert.Equal("OrderNo int NOT NULL", SqlServerDbUtils.GetTableColumnDefinition(orderNo, context));
            Assert.Equal("Sku nvarchar(20) NOT NULL", SqlServerDbUtils.GetTableColumnDefinition(sku, context));
            // Each of Line's keys yields a column named "Line" plus the key name, keeping its type
            // and size. The columns follow key order and are joined by ", ". For example, Sku
            // nvarchar(20) becomes LineSku nvarchar(20).
            Assert.Equal("LineOrderNo int NOT NULL, LineLineNo int NOT NULL, LineSku nvarchar(20) NOT NULL", SqlServerDbUtils.GetTableColumnDefinition(notes, note, context));
        }

        [Fact]
        public void DetailsViewCodeCallsItsControlByTheTagId()
        {
            RenderContext context = MakeApplication(Path.GetTempPath());
            // This is Order, because MakeApplication adds Customer first and Order second.
            Thing order = context.Domain.Things[1];
            FoundationAction action = MakeAction("Edit Order", "DetailsViewActionRenderer", ContextPersister.PersistDetailsViewContext(new DetailsViewActionContext(order)));
            // CssId is set to "orderForm", yet both assertions expect "EditOrder", the action name
            // without its space. The markup ID and the code-behind call must agree on that name.
            action.CssId = "orderForm";
            Midevia.Action.DetailsViewActionRenderer renderer = new Midevia.Action.DetailsViewActionRenderer(action, new CodeBroker(), context);
            Assert.Contains("ID=\"EditOrder\"", renderer.RenderToScreen());
            // The code-behind that runs when the page is not a postback loads the order through
            // the control named EditOrder.
            Assert.Contains("EditOrder.LoadOrder(order);", renderer.RenderToCodeBehindNotPostBack());
        }

        /// <summary>
        /// A Thing reached from both the results and the search fields is joined once; two applied
        /// method decorators of one type still render.
        /// </summary>
        [Fact]
        public void SearchJoinsAThingOnceAndTakesRepeatedDecorators()
        {
            string basePath = TempFolder();
            RenderContext context = MakeApplication(basePath);
            Thing customer = context.Domain.Things[0], order = context.Domain.Things[1];
            // Orders is Customer's only relation, so Single finds it.
            Relation orders = customer.RelatedThings.Values.Single();
            SelectedFields resultFields = new SelectedFields(customer);
            // Both field sets reach Order.Total through the same Orders relation. A FROM clause
            // built naively would join Order once for each set.
            SelectedField resultOrder = new SelectedField(orders);
            resultOrder.ScalarFields.Add(0, order.GetScalar("Total"));
            resultFields.Add(resultOrder, 0);
            SelectedFields searchFields = new SelectedFields(customer);
            SelectedField searchOrder = new SelectedField(orders);
            searchOrder.ScalarFields.Add(0, order.GetScalar("Total"));
            searchFields.Add(searchOrder, 0);
            string from = Midevia.Action.BasicSearchActionRenderer.GetFromStatement(resultFields, searchFields, context.DatabaseContext);
            // Exactly one INNER JOIN means Order is joined once, even though it is reached from
            // both the result fields and the search fields.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(from, "INNER JOIN"));

            SelectedFields nameFields = new SelectedFields(customer);
            nameFields.RootThingScalarFields.Add(0, customer.GetScalar("Name"));
            // The same nameFields instance serves as both the search fields and the result fields.
            SearchActionContext search = new SearchActionContext(context.Domain, new SelectableFieldsActionContext(nameFields), new SelectableFieldsActionContext(nameFields));
            // Two decorators of the same type are applied; rendering must still produce the
            // control file.
            search.AppliedMethods.Add(new Midevia.Action.Get());
            search.AppliedMethods.Add(new Midevia.Action.Get());
            CodeBroker broker = new CodeBroker();
            broker.RegisterCodeFoundation(new Midevia.Paths.PathsCodeFoundation(broker, context));
            FileDictionary<string> files = new Midevia.Action.BasicSearchActionRenderer(MakeAction("Find Name", "BasicSearchActionRenderer", ContextPersister.PersistSearchContext(search)), broker, context).GenerateCode();
            // The control file takes its name from the action "Find Name" with the space removed.
            Assert.Contains(files.Values.SelectMany(f => f.Files), f => f.FileInfo.Name == "FindName.ascx");
            Directory.Delete(basePath, true);
        }

        /// <summary>
        /// A code foundation whose methods are marked with CodeBlockProvider names. The broker
        /// collects their return values by name. Two methods answer "Text": one returns a single
        /// string and the other a List&lt;string&gt;.
        /// </summary>
        private class Provider : CodeFoundationBase
        {
            public Provider(CodeBroker broker) : base(broker, null) { }
            /// <summary>
            /// It returns the files recorded by WriteFile, which the clash test reads back under
            /// its tag.
            /// </summary>
            public override FileDictionary<string> GenerateCode() { return _fileDictionary; }
            [CodeBlockProvider("Text")] public string Text() { return "text"; }
            /// <summary>
            /// Each call creates a new temp folder for the project "P".
            /// </summary>
            [CodeBlockProvider("Project")] public IProjectFile Project() { return new Midevia.VisualStudio.VsProjectFile("P", Midevia.VisualStudio.VsProjectType.CSharpProject, TempFolder(), "P", "P", "P"); }
            /// <summary>
            /// The selector is the "." prefix plus the name "grid", followed by the body.
            /// </summary>
            [CodeBlockProvider("Css")] public CssBlockList Css() { return new CssBlockList { new CssBlock("grid", "\tcolor: red;", ".") }; }
            [CodeBlockProvider("Text")] public List<string> Texts() { return new List<string> { "a", "b" }; }
        }

        [Fact]
        public void BrokerHandsEachProviderResultInItsOwnType()
        {
            CodeBroker broker = new CodeBroker();
            broker.RegisterCodeFoundation(new Provider(broker));
            // The string and the list items are flattened into one sequence: "text", then "a" and
            // "b".
            Assert.Equal(new[] { "text", "a", "b" }, broker.GetCodeBlock<string>("Text"));
            Assert.Equal("P", Path.GetFileNameWithoutExtension(broker.GetCodeBlock<IProjectFile>("Project").Single().Path));
            // A CssBlockList is handed back as one list rather than flattened. The block's
            // ToString puts the selector, the opening brace, the body and the closing brace on
            // separate lines using Environment.NewLine.
            Assert.Equal(".grid" + Environment.NewLine + "{" + Environment.NewLine + "\tcolor: red;" + Environment.NewLine + "}", broker.GetCodeBlock<CssBlockList>("Css").Single().Single().ToString());
            // An unknown block name gives an empty result, not null or an exception.
            Assert.Empty(broker.GetCodeBlock<string>("Unknown"));
        }

        /// <summary>
        /// A second foundation in the same test assembly that also answers "Text".
        /// </summary>
        private class OtherProvider : CodeFoundationBase
        {
            public OtherProvider(CodeBroker broker) : base(broker, null) { }
            public override FileDictionary<string> GenerateCode() { return _fileDictionary; }
            [CodeBlockProvider("Text")] public string Text() { return "other"; }
        }

        /// <summary>
        /// Two foundations of one assembly each give their own blocks, once.
        /// </summary>
        [Fact]
        public void BrokerAsksEachFoundationOfAnAssemblyOnlyForItsOwnBlocks()
        {
            CodeBroker broker = new CodeBroker();
            broker.RegisterCodeFoundation(new Provider(broker));
            broker.RegisterCodeFoundation(new OtherProvider(broker));
            // Four items means Provider's three values are not repeated when OtherProvider is
            // registered, and each foundation contributes only its own methods.
            Assert.Equal(new[] { "text", "a", "b", "other" }, broker.GetCodeBlock<string>("Text"));
        }

        [Fact]
        public void WriteFileRecordsFilesAndNumbersAClashBeforeTheExtension()
        {
            string folder = TempFolder();
            Provider provider = new Provider(new CodeBroker());
            // The arguments are path, content, tag, compile type and a flag; each call here
            // returns true.
            Assert.True(provider.WriteFile(folder + "A.custom.cs", "one", "Code", CompileType.Compile, false));
            // Writing the same content again leaves the file alone and creates no numbered copy,
            // but the write is still recorded.
            Assert.True(provider.WriteFile(folder + "A.custom.cs", "one", "Code", CompileType.Compile, false));
            // Different content under a taken name goes to a numbered file. The number goes before
            // the last extension, so A.custom.cs becomes A.custom1.cs.
            Assert.True(provider.WriteFile(folder + "A.custom.cs", "two", "Code", CompileType.Compile, false));
            Assert.Equal("one", File.ReadAllText(folder + "A.custom.cs"));
            Assert.Equal("two", File.ReadAllText(folder + "A.custom1.cs"));
            // Files are recorded under the "Code" tag in call order, including the repeated name.
            Assert.Equal(new[] { "A.custom.cs", "A.custom.cs", "A.custom1.cs" }, provider.GenerateCode()["Code"].Files.Select(f => f.FileInfo.Name));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TemplateExpandsValuesThroughTheHelpers()
        {
            Thing thing = new Thing("order line");
            new Scalar(thing, "unit price", ScalarType.Decimal, 18, 2);
            var values = new Dictionary<string, object> { { "RootThing", thing } };
            // Helpers are called with space-separated arguments, the loop walks the ScalarFields
            // dictionary through f.Value, and the pipe applies a filter. For example, "order line"
            // becomes OrderLine, and "unit price" of type Decimal becomes "decimal UnitPrice".
            string output = new TemplateEngine.TemplateEngine().ProcessTemplate(
                "{{ ClassUtils.GetClassName RootThing }}:{{ for f in RootThing.ScalarFields }}{{ ClassUtils.GetCSharpVariableType f.Value.ScalarType }} {{ f.Value.Name | GetPascalCaseName }}{{ end }}", values);
            Assert.Equal("OrderLine:decimal UnitPrice", output);
            // Calling a helper with the wrong number of arguments throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new TemplateEngine.TemplateEngine().ProcessTemplate("{{ ClassUtils.GetClassName 1 2 3 }}", values));
        }

        [Fact]
        public void CancelStopsTheRenderBetweenFoundations()
        {
            string basePath = TempFolder();
            FoundationRenderer renderer = new FoundationRenderer(new CodeBroker(), MakeApplication(basePath));
            List<string> steps = new List<string>();
            // The status text ends with the name of the foundation being reported.
            renderer.UpdateProgress += delegate(double finished, double total, string status)
            {
                steps.Add(status);
                // Cancelling as soon as the business object foundation is reported must stop the
                // render before the next foundation starts.
                if (status.EndsWith("BusinessObjectCodeFoundation"))
                    renderer.CancelRender_Event(this, EventArgs.Empty);
            };
            GenerationOutput output = renderer.Render();
            Assert.True(output.Canceled);
            // No progress is reported after the cancel.
            Assert.EndsWith("BusinessObjectCodeFoundation", steps.Last());
            // The business object files that were already written are kept. The missing "Database"
            // tag shows that the database foundation never ran, so it comes after business
            // objects.
            Assert.NotEmpty(output.Files["BusinessObject"].Files);
            Assert.False(output.Files.ContainsKey("Database"));
            Directory.Delete(basePath, true);
        }
    }
}
