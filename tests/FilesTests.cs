/*
 * Checks that an application survives being written by the persisters and read back. A sample
 * application is built in a ContextService, saved to an .aba file in a temp folder made for the
 * test, and loaded into a fresh context; the two are then compared by their XML and by object
 * identity. Other tests persist each action context on its own, match the action types data
 * against the renderer assembly, and check the messages for wrong root elements. The last two
 * drive the document module on a UI thread, answering its dialogs and message boxes automatically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Interfaces;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.UI.Forms;
using Xunit;
using CommandNames = Solvovo.Foundations.Modules.DocumentModule.Constants.CommandNames;
using ContextService = Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.ContextService;
using NameValidationService = Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.NameValidationService;

using static Solvovo.Foundations.Tests.Ui;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Application files, action contexts and the action types data through the persisters.
    /// </summary>
    [Collection("DefaultSettingsFile")]
    public class FilesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own folder. The
        /// "N" format gives 32 hex digits with no hyphens, which keeps the folder name plain.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "files-" + Guid.NewGuid().ToString("N"));

        public FilesTests()
        {
            Directory.CreateDirectory(_folder);
            // DefaultSettingsFile is static, so this redirect affects all code that reads it. The
            // Collection attribute stops tests in the same collection from running at the same
            // time and changing it. The path is new, so no user defaults exist until a test writes
            // them.
            DocumentPersister.DefaultSettingsFile = Path.Combine(_folder, "DefaultSettings.xml");
        }

        public void Dispose()
        {
            // The recursive delete removes the .aba files and the defaults file the test wrote.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Holds only the action types read from ActionTypesPath; the grouping dictionary is null,
        /// so none is filled. Both the saving side and the loading side start from this, so both
        /// have the same action types.
        /// </summary>
        private static ContextService NewContext()
        {
            ContextService context = new ContextService();
            context.AddActionTypes(XmlPersister.LoadActionTypes(XmlPersister.ActionTypesPath, null));
            return context;
        }

        /// <summary>
        /// Customer 1-n Order, each with scalars carrying keys, sizes and validations; a grid action
        /// on the master screen; a thing view of both; an app flow; options, users and roles.
        /// </summary>
        private static ContextService MakeApplication()
        {
            ContextService context = NewContext();
            context.Domain = new Domain("Shop");
            Thing customer = context.AddThing(new Thing("Customer"));
            // Order is created as ThingType.Custom, while Customer uses the default constructor,
            // so both kinds are written.
            Thing order = context.AddThing(new Thing("Order", ThingType.Custom));
            // Id is the only key; after loading, the test expects Keys to hold exactly this
            // scalar.
            Scalar id = new Scalar(customer, "Id", ScalarType.Int32) { Key = true };
            Scalar name = new Scalar(customer, "Name", ScalarType.String, 50) { Nullable = true };
            // Each kind of validation is added once so that each is written. Their order matters:
            // after loading, index 1 must still be the RegExValidation.
            name.Validations.Add(new StringLengthValidation { LowerBound = 1, UpperBound = 50, UpperBoundaryType = RangeBoundaryType.Exclusive });
            name.Validations.Add(new RegExValidation { RegularExpression = "^[A-Z]", RegExOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline, ValidString = "Ann" });
            name.Validations.Add(new ContainsCharatersValidation { CharacterSet = "<>", ContainsCharaters = ContainsCharacters.All });
            Scalar total = new Scalar(order, "Total", ScalarType.Decimal, 10, 2);
            total.Validations.Add(new RangeValidation { LowerBound = "0", UpperBound = "99.5", ScalarType = ScalarType.Decimal });
            total.Validations.Add(new PropertyComparisonValidation { PropertyToCompare = "Max", ComparisonOperator = ComparisonOperator.LessThan });
            // The scalar is not kept in a variable. Passing order to the constructor attaches it,
            // which is the same thing the Id/Name check on customer relies on.
            new Scalar(order, "Placed", ScalarType.DateTime).Validations.Add(new RelativeRangeValidation { LowerBound = -2, LowerUnit = DateTimeUnit.Day, UpperUnit = DateTimeUnit.Year });
            // The relation has two ends. After loading, the same Relation object must be reachable
            // from the customer and from the order.
            Relation orders = customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, true);

            // Both contexts come from their loaders with a null element, meaning no saved settings
            // are read.
            context.DatabaseContext = XmlPersister.LoadDatabaseContext(null);
            context.BusinessObjectContext = XmlPersister.LoadBusinessObjectContext(null);
            // A single admin Role object is shared by the user, the roles list and the master
            // screen. After loading, Assert.Same checks that these are again one object.
            Role admin = new Role("Admin");
            context.SecurityContext = new SecurityContext(SecurityContext.AuthenticationMode.Forms,
                new List<User> { new User("ann", new List<Role> { admin }) }, new List<Role> { admin, new Role("Guest") });
            // Every DataSource field is set so that each one is written.
            context.DataSources.Add(new DataSource { Server = "db", Database = "shop", UserId = "sa", Password = "pw", CreateNew = true, DatabaseFilePath = "/data" });
            // The metadata refers to customer by reference; after loading, it must refer to the
            // loaded customer.
            context.DatabaseMetaData = new MetaDataList(new List<IDatabaseMetaData> { new DatabaseMetaData { Name = "Customer", TableName = "Customer", BusinessObject = customer } });
            context.HideToolTip("toolbox");

            ScreenDocumentContainer master = context.AddMasterScreen();
            master.Roles.Add(admin);
            // The Grid type is picked by name from the CreateAndEditOrView group; First throws if
            // it is missing. The action config holds the grid context, which refers to the
            // customer, the Id attribute and the master screen by their ids.
            FoundationAction grid = context.AddAction(new FoundationAction { Name = "Customers", IsValid = true,
                ActionType = context.GetActionTypes()[ActionClassification.CreateAndEditOrView].First(t => t.Name == "Grid"),
                XmlActionConfig = ContextPersister.PersistGridContext(new GridActionContext { RootThing = customer, GridItemAttributeId = id.Id, GridItemScreenId = master.Id }) });
            // Marked as content and pinned at (200, 100); both values are checked after loading.
            ActionSymbol actionSymbol = new ActionSymbol { Action = grid, LabelText = grid.Name, IsContent = true, PinPoint = new PointF(200, 100) };
            DocumentPersister.Persist(master, new NodeCollection { actionSymbol }, false, false, context);

            ThingDocumentContainer view = context.AddThingView("Orders");
            ThingSymbol customerSymbol = Helpers.MakeThingSymbolFromThing(customer);
            ThingSymbol orderSymbol = Helpers.MakeThingSymbolFromThing(order);
            customerSymbol.PinPoint = new PointF(100, 100);
            orderSymbol.PinPoint = new PointF(300, 250);
            // Two thing symbols and a connector for the orders relation. The order symbol is the
            // second node, so after loading it is symbols[1] at (300, 250).
            DocumentPersister.Persist(view, new NodeCollection { customerSymbol, orderSymbol, new RelationConnector(customerSymbol, orderSymbol, orders) }, false, false, context);

            // The app flow refers to the master screen only by its id.
            context.AddAppFlow().XmlDocument = Helpers.MakeXmlDoc("<AppFlow><Screen Id='" + master.Id + "' /></AppFlow>");
            return context;
        }

        [Fact]
        public void ApplicationLoadsBackEqualFromItsFile()
        {
            ContextService saved = MakeApplication();
            string path = Path.Combine(_folder, "Shop.aba");
            // Writes the whole application to Shop.aba; the fresh context then reads it back.
            DocumentPersister.PersistAppSpace(path, saved);
            ContextService loaded = NewContext();
            DocumentPersister.LoadAppSpace(path, loaded);

            // The overload without a path returns the XmlDocument. Equal XML for the saved and the
            // loaded context means everything written was read back and written again the same
            // way.
            Assert.Equal(DocumentPersister.PersistAppSpace(saved).OuterXml, DocumentPersister.PersistAppSpace(loaded).OuterXml);
            Assert.Equal(saved.ThingList, loaded.ThingList);
            // The things are expected in the order they were added: Customer first, then Order.
            Thing customer = loaded.ThingList[0], order = loaded.ThingList[1];
            Assert.Equal(new[] { "Id", "Name" }, customer.GetScalarFields().Select(s => s.Name));
            Assert.Equal(new List<Scalar> { customer.GetScalar("Id") }, customer.Keys);
            Assert.Equal(50, customer.GetScalar("Name").ScalarSize.X);
            Assert.IsType<RegExValidation>(customer.GetScalar("Name").Validations[1]);
            Relation relation = customer.RelatedThings.Values.Single();
            // The relation found from the customer must be the very object the order holds under
            // the same id.
            Assert.Same(relation, order.RelatedThings[relation.Id]);
            Assert.Same(order, relation.ChildThing);
            Assert.Same(customer, loaded.DatabaseMetaData.GetList()[0].BusinessObject);
            User ann = loaded.SecurityContext.Users[0];
            Assert.Same(loaded.SecurityContext.Roles[0], ann.Roles[0]);
            // ScreenList[0] is the master screen; its role must be the admin object from the
            // security context.
            Assert.Same(loaded.SecurityContext.Roles[0], loaded.ScreenList[0].Roles[0]);
            Assert.True(loaded.IsToolTipHidden("toolbox"));

            FoundationAction grid = loaded.ActionList.Single();
            Assert.Equal("Midevia.Action.Renderers.GridActionRenderer", grid.ActionType.AssemblyInfo.RendererType);
            // The grid context inside the loaded action must resolve RootThing to the loaded
            // customer, not just to a Thing with the same name.
            Assert.Same(customer, ContextPersister.LoadGridContext(grid.XmlActionConfig.FirstChild, loaded.Domain).RootThing);
            // The action symbol is rebuilt from the master screen's document and must point at the
            // loaded action object.
            ActionSymbol actionSymbol = (ActionSymbol)DocumentPersister.LoadActionSymbols(loaded.ScreenList[0], loaded).Single();
            Assert.Same(grid, actionSymbol.Action);
            Assert.True(actionSymbol.IsContent);
            Assert.Equal(new PointF(200, 100), actionSymbol.PinPoint);
            NodeCollection symbols = DocumentPersister.LoadThingSymbols(loaded.ThingViewList[0], loaded);
            Assert.Equal(new[] { customer, order }, symbols.Cast<ThingSymbol>().Select(s => s.Thing));
            Assert.Equal(new PointF(300, 250), symbols[1].PinPoint);
        }

        [Fact]
        public void MissingPartsLoadEmptyAndOptionsComeFromTheUsersDefaults()
        {
            // Three writes go to the defaults file. The third DatabaseContext replaces the first
            // as a whole, so TablePrefix becomes "t_" and StoredProcedurePrefix ends up null
            // rather than "sp". The tooltip list from the second write stays.
            DocumentPersister.PersistDefaultSettings(new DatabaseContext { TablePrefix = "tbl", StoredProcedurePrefix = "sp" });
            DocumentPersister.PersistDefaultSettings(new List<string> { "grid" });
            DocumentPersister.PersistDefaultSettings(new DatabaseContext { TablePrefix = "t_" });
            ContextService context = new ContextService();
            // A null element makes LoadToolTips read the hidden tooltips from the defaults file.
            XmlPersister.LoadToolTips(null, context);
            Assert.True(context.IsToolTipHidden("grid"));
            string path = Path.Combine(_folder, "Small.aba");
            // A minimal file with only a Things section; every other part is missing.
            File.WriteAllText(path, "<AppSpace><Things><Thing name='A' guid='" + Guid.NewGuid() + "' /></Things></AppSpace>");
            ContextService loaded = NewContext();
            DocumentPersister.LoadAppSpace(path, loaded);

            Assert.Equal("A", loaded.ThingList.Single().Name);
            // Missing parts load as empty lists. The database context comes from the user defaults
            // written above.
            Assert.Empty(loaded.DataSources);
            Assert.Empty(loaded.ScreenList);
            Assert.Equal("t_", loaded.DatabaseContext.TablePrefix);
            Assert.Null(loaded.DatabaseContext.StoredProcedurePrefix);
            // A missing business object context still yields public class accessibility.
            Assert.Equal("public", loaded.BusinessObjectContext.ClassAccessibility);
            Assert.Empty(loaded.SecurityContext.Users);
        }

        [Fact]
        public void EveryActionContextLoadsBackWhatWasSaved()
        {
            Domain domain = MakeApplication().Domain;
            Thing customer = domain.Things[0], order = domain.Things[1];
            Relation orders = customer.GetAllRelatedThings()[0];
            Guid screen = Guid.NewGuid();

            SelectedFields results = new SelectedFields(customer);
            // The integer keys are kept and looked up after loading, as ScalarFields[0] shows
            // below.
            results.RootThingScalarFields.Add(2, customer.GetScalar("Name"));
            results.RootThingEnumerations.Add(orders);
            SelectedField link = new SelectedField(orders);
            link.ScalarFields.Add(0, order.GetScalar("Total"));
            // A nested child follows the relation back to customer; after loading,
            // loadedLink.Child.Thing must be that customer.
            link.AddChildSelectedField(new SelectedField(orders, customer));
            results.Add(link, 0);
            SearchActionContext search = new SearchActionContext(domain, new SelectableFieldsActionContext(new SelectedFields(customer)), new SelectableFieldsActionContext(results))
                { HasDetailsView = true, LinkScalar = customer.GetScalar("Id") };
            search.DetailsViewContext = new DetailsViewActionContext(order) { Mode = DetailsViewMode.Radio, ButtonType = DetailsViewButtonType.Link, CreateEvents = true };
            search.DetailsViewContext.Buttons.Add(DetailsViewButtonAction.SpecialRadioButton, "Edit");
            // Only the type of the applied method is checked after loading.
            search.AppliedMethods.Add(new Midevia.Action.Create());
            SearchActionContext s = ContextPersister.LoadSearchContext(ContextPersister.PersistSearchContext(search), domain);
            // The search context is persisted, loaded and persisted again; equal XML means every
            // setting, including the details view and its buttons, survived.
            Assert.Equal(ContextPersister.PersistSearchContext(search).OuterXml, ContextPersister.PersistSearchContext(s).OuterXml);
            SelectedField loadedLink = s.ResultsContext.SelectedFields.SelectedFieldsList.Single();
            Assert.Same(order.GetScalar("Total"), loadedLink.ScalarFields[0]);
            Assert.Same(customer, loadedLink.Child.Thing);
            Assert.Equal("Edit", s.DetailsViewContext.Buttons[DetailsViewButtonAction.SpecialRadioButton]);
            Assert.IsType<Midevia.Action.Create>(s.AppliedMethods.Single());

            Assert.Equal("<b>Hi</b>", ContextPersister.LoadTextContext(ContextPersister.PersistTextContext(new TextActionContext("<b>Hi</b>"))).Text);
            NavigationActionContext n = ContextPersister.LoadNavigationContext(ContextPersister.PersistNavigationContext(new NavigationActionContext { Url = "http://x", Text = "X", ScreenId = screen }));
            // Url, Text and ScreenId are compared in one assert through object arrays.
            Assert.Equal(new object[] { "http://x", "X", screen }, new object[] { n.Url, n.Text, n.ScreenId });

            ThingCreatorActionContext creator = new ThingCreatorActionContext { Thing = order, Readonly = true };
            creator.RelatedThingsScreenLinks.Add(customer, screen);
            ThingCreatorActionContext c = ContextPersister.LoadThingCreatorContext(ContextPersister.PersistThingCreatorContext(creator), domain);
            // RelatedThingsScreenLinks is keyed by Thing. The lookup with the original customer
            // works because loading resolves the link to the domain's own objects.
            Assert.Equal(new object[] { order, true, screen }, new object[] { c.Thing, c.Readonly, c.RelatedThingsScreenLinks[customer] });
            ThingOverviewActionContext overview = new ThingOverviewActionContext { RootThing = customer };
            overview.RelatedThingsScreenLinks.Add(order, screen);
            // The overview loader is given the first child of the persisted document, as the grid
            // loads here are.
            ThingOverviewActionContext o = ContextPersister.LoadThingOverviewContext(ContextPersister.PersistThingOverviewContext(overview).FirstChild, domain);
            Assert.Equal(new object[] { customer, screen }, new object[] { o.RootThing, o.RelatedThingsScreenLinks[order] });
            Assert.Same(order, ContextPersister.LoadThingDeleteContext(ContextPersister.PersistThingDeleteContext(new ThingDeleteActionContext { Thing = order }), domain).Thing);

            GridActionContext grid = new GridActionContext { RootThing = order, UseDeleteColumn = true, GridItemSelect = true, UseAddNew = true, AddNewScreenId = screen, GridItemAttributeId = Guid.NewGuid() };
            // A persist–load–persist cycle must give the same XML, which covers every flag and id
            // set on the grid.
            Assert.Equal(ContextPersister.PersistGridContext(grid).OuterXml, ContextPersister.PersistGridContext(ContextPersister.LoadGridContext(ContextPersister.PersistGridContext(grid).FirstChild, domain)).OuterXml);
            ShowImageActionContext image = ContextPersister.LoadShowImageContext(ContextPersister.PersistShowImageContext(new ShowImageActionContext { ImageName = "logo", ImageLocation = "/img/logo.png" }));
            Assert.Equal(new[] { "logo", "/img/logo.png" }, new[] { image.ImageName, image.ImageLocation });

            FoundationAction a1 = new FoundationAction(), a2 = new FoundationAction();
            ContainerActionContext container = new ContainerActionContext();
            // The container lists a2 before a1, while the dictionary adds a1 first. Getting a2, a1
            // back shows the order comes from the saved container, not from the dictionary.
            container.Actions.AddRange(new[] { a2, a1 });
            Dictionary<Guid, FoundationAction> existing = new Dictionary<Guid, FoundationAction> { { a1.Id, a1 }, { a2.Id, a2 } };
            // Loading resolves each saved id against existing, so the results are the same
            // FoundationAction objects.
            Assert.Equal(new[] { a2, a1 }, ContextPersister.LoadContainerContext(ContextPersister.PersistContainerContext(container), existing).Actions);
        }

        [Fact]
        public void ActionTypesDataOffersEveryRendererOfTheActionAssembly()
        {
            Dictionary<ActionClassification, List<ActionType>> grouped = new Dictionary<ActionClassification, List<ActionType>>();
            // LoadActionTypes returns the flat list and fills grouped by classification.
            List<ActionType> types = XmlPersister.LoadActionTypes(XmlPersister.ActionTypesPath, grouped);
            Assembly renderers = typeof(Midevia.Action.ActionRendererBase).Assembly;

            // Both sorted name lists must match. Every non-abstract ActionRendererBase subclass in
            // the assembly must appear as a renderer type, and no other renderer may appear.
            Assert.Equal(renderers.GetTypes().Where(t => !t.IsAbstract && typeof(Midevia.Action.ActionRendererBase).IsAssignableFrom(t)).Select(t => t.FullName).OrderBy(n => n),
                types.Select(t => t.AssemblyInfo.RendererType).OrderBy(n => n));
            foreach (ActionType type in types)
            {
                // The location is the assembly's simple name plus ".dll", not a path.
                Assert.Equal(renderers.GetName().Name + ".dll", type.AssemblyInfo.RendererAssemblyLocation);
                Assert.Contains(type, grouped[type.Classification]);
                Assert.NotNull(type.Image);
                Assert.NotEmpty(type.ToolTip);
                // A wizard type, when given, is loaded from its assembly file in the base
                // directory. GetType with true throws if the type is absent, and the type must
                // implement IActionWizard.
                if (type.AssemblyInfo.WizardType != null)
                    Assert.True(typeof(IActionWizard).IsAssignableFrom(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, type.AssemblyInfo.WizardAssemblyLocation)).GetType(type.AssemblyInfo.WizardType, true)));
            }
            // Exactly these five action types have wizards.
            Assert.Equal(new[] { "DetailsView", "Grid", "Search", "ShowImage", "Text" }, types.Where(t => t.AssemblyInfo.WizardType != null).Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void WrongElementsAreRefusedWithTheirMessages()
        {
            // A persisted scalar serves as the wrong input for both the thing loader and the
            // relation loader.
            XmlDocument scalar = XmlPersister.Persist(new Scalar("Id", ScalarType.Int32));
            Assert.Equal(ExceptionMessages.ArgumentNotXmlThing, Assert.Throws<ArgumentException>(() => XmlPersister.LoadThing(scalar)).Message);
            Assert.Equal(ExceptionMessages.ArgumentNotXmlRelation, Assert.Throws<ArgumentException>(() => XmlPersister.LoadRelation(scalar, new Domain())).Message);
            XmlDocument image = ContextPersister.PersistShowImageContext(new ShowImageActionContext());
            // An image context has the wrong root type for the grid loader.
            Assert.Equal(ExceptionMessages.XmlRootNotCorrectType, Assert.Throws<ArgumentException>(() => ContextPersister.LoadGridContext(image, new Domain())).Message);
            string path = Path.Combine(_folder, "Thing.aba");
            scalar.Save(path);
            // A file whose root is a scalar is refused by LoadAppSpace with the same message as a
            // wrong action context.
            Assert.Equal(ExceptionMessages.XmlRootNotCorrectType, Assert.Throws<ArgumentException>(() => DocumentPersister.LoadAppSpace(path, NewContext())).Message);
            // "Screen" is not a known business object type, so loading is refused before the guid
            // is looked at.
            XmlDocument metadata = Helpers.MakeXmlDoc("<MetadataObject BusinessObjectType='Screen' BusinessObjectGuid='" + Guid.NewGuid() + "' />");
            Assert.Equal(ExceptionMessages.BusinessObjectTypeNotKnown, Assert.Throws<ArgumentException>(() => XmlPersister.LoadMetadataObject(metadata.DocumentElement, NewContext())).Message);
            // With the type changed to Thing, the type check passes, but the random guid names no
            // thing in the new context's domain.
            metadata.DocumentElement.SetAttribute(XmlStrings.BusinessObjectType, "Thing");
            Assert.Equal(ExceptionMessages.BusinessObjectNotInDomain, Assert.Throws<ArgumentException>(() => XmlPersister.LoadMetadataObject(metadata.DocumentElement, NewContext())).Message);
        }

        /// <summary>
        /// Through the document module as the shell runs it: a new application (its data sources
        /// dialog cancelled) gets its master screen; Save All writes it; a change then opening the
        /// file asks to save (No), and the file comes back without the change.
        /// </summary>
        [Fact]
        public void NewSaveAndOpenThroughTheDocumentModule()
        {
            // The shell, its workspace and the dialogs are all created and handled inside the
            // delegate given to OnUiThread.
            OnUiThread(() =>
            {
                Form shell = new Form();
                try
                {
                    WorkItem root = new WorkItem();
                    ContextService context = new ContextService();
                    TabbedMDIWorkspace workspace;
                    // Wires the module to the shell, root work item and context, and hands back
                    // its controller and the tabbed workspace.
                    DocumentModuleController controller = StartDocumentModule(shell, root, context, out workspace);
                    shell.Show();

                    List<string> answered = new List<string>();
                    // Registered before the command so that the data source dialog it opens is
                    // cancelled. Its title is recorded first, which is why the check below skips
                    // one entry.
                    WhenShown<DataSourceControl>(dialog => { answered.Add(dialog.Text); dialog.DialogResult = DialogResult.Cancel; });
                    root.Commands[CommandNames.NewApplication].Execute();
                    Assert.True(context.ApplicationExists);
                    Assert.True(context.ScreenList.Single().IsMaster);
                    Assert.Equal(context.ScreenList[0], workspace.SmartParts.OfType<ScreenDocument>().Single().ScreenDocumentContainer);
                    // No user defaults file exists in this test's folder, yet the new application
                    // gets a default Search type and the "usp_" prefix.
                    Assert.Equal("Search", context.GetDefaultActionType(ActionClassification.Search).Name);
                    Assert.Equal("usp_", context.DatabaseContext.StoredProcedurePrefix);

                    string path = Path.Combine(_folder, "New.aba");
                    // Gives the application a file path so that Save All writes to New.aba.
                    context.AppSpace = new AppSpace(path);
                    context.AddThing(new Thing("Customer"));
                    root.Commands[CommandNames.SaveAll].Execute();
                    // A change after saving makes the open below ask whether to save.
                    context.AddThing(new Thing("Unsaved"));
                    WhenShown<AfMessageBox>(box => { answered.Add(box.Text); box.DialogResult = DialogResult.No; });
                    // Calls the controller's handler directly with the file path, as opening a
                    // file from the shell would.
                    controller.OnOpenApplicationFile(this, new EventArgs<string>(path));

                    // Exactly one message box was shown after the data source dialog, and it was
                    // titled "Save".
                    Assert.Equal(new[] { "Save" }, answered.Skip(1));
                    // Answering No discarded "Unsaved": the reloaded file holds only the master
                    // screen and Customer.
                    Assert.Equal(new[] { "Master", "Customer" }, new[] { context.ScreenList.Single().Name, context.ThingList.Single().Name });
                    // After reopening, the workspace shows a single screen document, and it is the
                    // master.
                    Assert.True(workspace.SmartParts.OfType<ScreenDocument>().Single().ScreenDocumentContainer.IsMaster);
                }
                finally { shell.Dispose(); }
            });
        }

        /// <summary>
        /// Closing the shell (as Exit does) with two documents open and a change asks about the
        /// application once; Cancel keeps the shell and both documents open.
        /// </summary>
        [Fact]
        public void ExitWithAChangeAsksOnceAndCancelKeepsEverythingOpen()
        {
            OnUiThread(() =>
            {
                Form shell = new Form();
                try
                {
                    WorkItem root = new WorkItem();
                    ContextService context = new ContextService();
                    TabbedMDIWorkspace workspace;
                    StartDocumentModule(shell, root, context, out workspace);
                    shell.Show();
                    WhenShown<DataSourceControl>(dialog => dialog.DialogResult = DialogResult.Cancel);
                    root.Commands[CommandNames.NewApplication].Execute();
                    // A thing view opens a second document, so two smart parts are open before
                    // closing.
                    root.Commands[CommandNames.CreateNewThingView].Execute();
                    context.AddThing(new Thing("Unsaved"));

                    List<string> asked = new List<string>();
                    // cancel starts as null so the lambda can refer to itself. It registers again
                    // after each box, so any further box is also cancelled and recorded. That lets
                    // the check below catch a question asked more than once.
                    Action<AfMessageBox> cancel = null;
                    cancel = box => { asked.Add(box.Text); box.DialogResult = DialogResult.Cancel; WhenShown(cancel); };
                    WhenShown(cancel);
                    // Closing the shell, as Exit does, triggers the save question for the changed
                    // application.
                    shell.Close();

                    Assert.Equal(new[] { "Save" }, asked);
                    // Cancel stops the close, so the shell is not disposed and both documents stay
                    // in the workspace.
                    Assert.False(shell.IsDisposed);
                    Assert.Equal(2, workspace.SmartParts.Count);
                }
                finally { shell.Dispose(); }
            });
        }
    }
}
