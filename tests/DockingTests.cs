/*
 * These tests check the docking module's panes inside a CompositeUI root WorkItem that holds a
 * ContextService and a listener recording what the panes publish on the event broker. Each test
 * creates panes in the root, drives them by firing topics or editing their controls, then checks
 * the pane state and the listener's record. xUnit builds a new instance per test, so the root,
 * context and listener are shared only within one test. The constructor registers the service and
 * the listener before any pane exists, so every pane a test adds publishes to a listener that is
 * already subscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DockingModule;
using GroupView = Solvovo.Foundations.UI.ActionButton.GroupView;
using Xunit;
using ContextService = Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.ContextService;
using DockingTopics = Solvovo.Foundations.Modules.DockingModule.Constants.EventTopicNames;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Records what the panes publish.
    /// </summary>
    public class DockingTopicListener
    {
        /// <summary>
        /// Publications are kept in arrival order as topic/value pairs, and duplicates are kept
        /// too, so counts and Last() reflect every publication.
        /// </summary>
        public readonly List<KeyValuePair<string, object>> Received = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The broker reads these attributes when the listener is added to the root's Items; until
        /// then nothing is recorded.
        /// </summary>
        [EventSubscription(EventTopicNames.SelectedObjectChanged)]
        public void OnSelected(object sender, EventArgs<object> e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.SelectedObjectChanged, e.Data)); }

        [EventSubscription(EventTopicNames.CreateScreenDocument)]
        public void OnScreen(object sender, EventArgs<ScreenDocumentContainer> e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.CreateScreenDocument, e.Data)); }

        [EventSubscription(EventTopicNames.CreateThingDocument)]
        public void OnThingView(object sender, EventArgs<ThingDocumentContainer> e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.CreateThingDocument, e.Data)); }

        [EventSubscription(EventTopicNames.CreateAppFlowDocument)]
        public void OnAppFlow(object sender, EventArgs<AppFlowDocumentContainer> e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.CreateAppFlowDocument, e.Data)); }

        [EventSubscription(DockingTopics.CreateDomainDocument)]
        public void OnDomain(object sender, EventArgs<Domain> e) { Received.Add(new KeyValuePair<string, object>(DockingTopics.CreateDomainDocument, e.Data)); }

        [EventSubscription(EventTopicNames.RemoveThing)]
        public void OnRemoveThing(object sender, EventArgs<Thing> e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.RemoveThing, e.Data)); }

        /// <summary>
        /// The handler takes plain EventArgs and casts it, so any publisher of this topic must pass
        /// EventArgs&lt;object&gt;, or the cast throws inside the broker's call.
        /// </summary>
        [EventSubscription(EventTopicNames.RefreshNeeded)]
        public void OnRefresh(object sender, EventArgs e) { Received.Add(new KeyValuePair<string, object>(EventTopicNames.RefreshNeeded, ((EventArgs<object>)e).Data)); }

        /// <summary>
        /// Returns the values published on one topic, oldest first; the list is empty if nothing
        /// came, and it can hold null, as the app flow test relies on.
        /// </summary>
        public List<object> Of(string topic)
        {
            return Received.Where(p => p.Key == topic).Select(p => p.Value).ToList();
        }
    }

    public class DockingTests
    {
        private readonly WorkItem _root = new WorkItem();
        private readonly ContextService _context;
        private readonly DockingTopicListener _listener = new DockingTopicListener();

        public DockingTests()
        {
            // The assignment inside Add makes _context the same instance the panes get as
            // IContextService, so tests can fill the context directly.
            _root.Services.Add<IContextService>(_context = new ContextService());
            // Adding the listener here registers its subscriptions for every pane created later in
            // the test.
            _root.Items.Add(_listener);
        }

        private void Fire(string topic, EventArgs e)
        {
            // Fires on the root's topic with Global scope and no WorkItem argument, with the test
            // as sender, so subscribers in any WorkItem receive it.
            _root.EventTopics[topic].Fire(this, e, null, PublicationScope.Global);
        }

        private T Presenter<T>()
        {
            // Single() throws if the root holds no instance of T or more than one; tests call it
            // only after adding the one view whose presenter they need.
            return _root.Items.FindByType<T>().Single();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by name; Single() throws when the name is missing or
            // repeated, and the cast throws if the control has another type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ModuleDocksSixPanesAndTheViewMenuBringsAClosedOneBack()
        {
            DockingManager manager = new DockingManager();
            // The docking manager needs a host control before the workspace can dock panes into
            // it.
            manager.HostControl = new Form();
            DockWorkspace workspace = new DockWorkspace(manager);
            _root.Workspaces.Add(workspace, WorkspaceNames.DockWorkspace);
            ParentBarItem viewMenu = new ParentBarItem("View");
            // The module adds its pane commands to the View menu through this site; the adapter
            // wraps viewMenu so the test can count and click its items.
            _root.UIExtensionSites.RegisterSite(UIExtensionSiteNames.ViewMenu, new BarItemsUIAdapter(new BarManager(), viewMenu));

            new DockingModule(_root).Load();

            Assert.Equal(6, workspace.SmartParts.Count);
            // Checks the order in which the module adds the panes, not only which ones.
            Assert.Equal(new[] { typeof(Toolbox), typeof(AppViews), typeof(AppExplorer), typeof(PropertiesView), typeof(Overview), typeof(ThingBuilder) },
                workspace.SmartParts.Select(p => p.GetType()).ToArray());
            // One menu entry per pane, six in all.
            Assert.Equal(6, viewMenu.Items.Count);

            Control properties = workspace.SmartParts.OfType<PropertiesView>().Single();
            workspace.Close(properties);
            Assert.Equal(5, workspace.SmartParts.Count);
            // Clicking the entry for a closed pane docks a new instance, as NotSame below shows,
            // rather than reopening the old control.
            viewMenu.Items.Cast<BarItem>().Single(i => i.Text == "Properties").PerformClick();
            PropertiesView again = workspace.SmartParts.OfType<PropertiesView>().Single();
            Assert.NotSame(properties, again);

            // the new pane is joined to the broker like the first one
            Thing thing = new Thing("Customer");
            // The new pane only shows the Thing if it was subscribed to SelectedObjectChanged when
            // it was created.
            Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(thing));
            Assert.Same(thing, again.SelectedObject);
        }

        [Fact]
        public void ExplorerListsTheContextAndPublishesOpenAndRemove()
        {
            // The context gets one screen, one Thing and one action whose type is classified
            // Search, so each root of the explorer tree has exactly one child.
            ScreenDocumentContainer screen = _context.AddScreen();
            Thing thing = _context.AddThing(new Thing("Customer"));
            FoundationAction action = new FoundationAction();
            action.Name = "FindCustomer";
            action.ActionType = new ActionType { Name = "Search", Classification = ActionClassification.Search };
            _context.AddAction(action);

            AppExplorer explorer = _root.Items.AddNew<AppExplorer>();
            PropertiesView properties = _root.Items.AddNew<PropertiesView>();
            // The tree is only filled after AppSpaceActive is published as true; the asserts below
            // read it after this call.
            Fire(EventTopicNames.AppSpaceActive, new EventArgs<bool>(true));

            TreeNodeCollection roots = explorer.Tree.Nodes;
            // Root 0 lists screens, root 1 action types with their actions one level below, and
            // root 2 Things.
            Assert.Same(screen, roots[0].Nodes[0].Tag);
            Assert.Equal(NodeType.ActionType, AppExplorer.GetNodeType(roots[1].Nodes[0]));
            Assert.Same(action, roots[1].Nodes[0].Nodes[0].Tag);
            Assert.Same(thing, roots[2].Nodes[0].Tag);

            // Opening a screen node publishes its container, while opening a Thing node selects
            // it, which reaches the PropertiesView through the broker.
            explorer.Open(roots[0].Nodes[0]);
            Assert.Same(screen, _listener.Of(EventTopicNames.CreateScreenDocument).Single());
            explorer.Open(roots[2].Nodes[0]);
            Assert.Same(thing, properties.SelectedObject);

            // the context still holds the Thing (no document module here); the explorer leaves it out
            Presenter<AppExplorerPresenter>().Remove(thing);
            Assert.Same(thing, _listener.Of(EventTopicNames.RemoveThing).Single());
            Assert.Empty(roots[2].Nodes);
        }

        [Fact]
        public void AppViewsOpenThingViewsAndTheDomain()
        {
            ThingDocumentContainer thingView = _context.AddThingView("Orders");
            AppViews views = _root.Items.AddNew<AppViews>();
            // Called directly because no workspace shows the view; the tree is read only after
            // this.
            Presenter<AppViewsPresenter>().OnViewReady();

            // Root 0 is the domain, root 1 the app flows and root 2 the Thing views.
            TreeNode thingViews = views.Tree.Nodes[2];
            Assert.Same(thingView, thingViews.Nodes.Cast<TreeNode>().Single().Tag);
            views.Open(thingViews.Nodes[0]);
            views.Open(views.Tree.Nodes[0]);
            // With no app flow in the context yet, opening this node publishes
            // CreateAppFlowDocument with null data, as the assert below checks.
            views.Open(views.Tree.Nodes[1]);    // the app flows node: the first or a new flow

            Assert.Same(thingView, _listener.Of(EventTopicNames.CreateThingDocument).Single());
            Assert.Same(_context.Domain, _listener.Of(DockingTopics.CreateDomainDocument).Single());
            Assert.Null(_listener.Of(EventTopicNames.CreateAppFlowDocument).Single());
            AppFlowDocumentContainer flow = _context.AddAppFlow();
            // A flow added to the context appears in the tree only after RefreshAll.
            Presenter<AppViewsPresenter>().RefreshAll();
            Assert.Equal(flow.Name, views.Tree.Nodes[1].Nodes[0].Text);
        }

        [Fact]
        public void SelectingAThingFillsTheBuilderWhoseEditsChangeIt()
        {
            Thing thing = new Thing("Customer");
            // The Scalar constructor attaches the new field to the Thing passed in; the builder
            // lists it in grid row 1.
            new Scalar(thing, "Name", ScalarType.String, 40);
            ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
            Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(thing));
            Assert.Same(thing, builder.Thing);

            GridControl grid = Find<GridControl>(builder, "gridControl1");
            // In the builder grid, column 2 holds a field's type and column 4 its name; writing a
            // cell's Text updates the Thing.
            grid[1, 2].Text = "Int32";
            Assert.Equal(ScalarType.Int32, thing.GetScalar("Name").ScalarType);
            grid[1, 4].Text = "FullName";
            Assert.NotNull(thing.GetScalarOrNull("FullName"));
            // Each of the two edits above publishes RefreshNeeded with the Thing, so other panes
            // can reload it.
            Assert.Equal(2, _listener.Of(EventTopicNames.RefreshNeeded).Count(o => o == thing));

            // the key column of an empty row below the fields adds a field
            grid[thing.Elements.Count + 2, 4].Text = "Email";
            // The row index comes from the current element count, so it always lands below the
            // existing fields; the new field is appended after FullName.
            Assert.Equal(new[] { "FullName", "Email" }, thing.ScalarFieldNames.ToArray());

            // an edit elsewhere (Properties) reloads the grid from the Thing
            thing.GetScalar("Email").Name = "Mail";
            Fire(EventTopicNames.RefreshNeeded, new EventArgs<object>(thing));
            // Publishing RefreshNeeded for the Thing makes the builder rebuild its rows, so the
            // renamed field's header reads Mail.
            Assert.Equal("Mail", grid.Rows[2].HeaderText);

            // a click on a field's row shows the field in Properties, where its key is set
            typeof(GridControl).GetMethod("MoveTo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { 2, 1 });
            Assert.Same(thing.GetScalar("Mail"), _listener.Of(EventTopicNames.SelectedObjectChanged).Last());
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // GetMethod looks on the runtime type for a non-public instance method by name; it
            // returns null when there is none, so Invoke then throws, and it throws when the name
            // is overloaded.
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// An edit ended in a cell left as it was changes nothing; a key typed into a closed type cell
        /// opens its editor with that key.
        /// </summary>
        [Fact]
        public void BuilderCellsChangeOnlyWhatIsTyped()
        {
            Ui.OnUiThread(() =>
            {
                Thing thing = new Thing("Product");
                new Scalar(thing, "Price", ScalarType.Decimal);
                ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
                Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(thing));
                GridControl grid = Find<GridControl>(builder, "gridControl1");
                Invoke(grid, "MoveTo", 1, 4);
                grid.CurrentCell.ShowCellBox();
                // The name cell's editor is opened and closed with nothing typed, so the field
                // list must still hold only Price.
                grid.CurrentCell.EndEdit();
                Assert.Equal(new[] { "Price" }, thing.ScalarFieldNames.ToArray());

                Invoke(grid, "MoveTo", 1, 2);
                // EndEdit(true) closes the type cell's editor first, so the key press below meets
                // a closed cell.
                Invoke(grid, "EndEdit", true);
                Invoke(grid, "OnKeyPress", new KeyPressEventArgs('I'));
                // The key press opened the type cell's combo box and passed the key on as its
                // text.
                Assert.Equal("I", grid.Controls.OfType<ComboBox>().Single().Text);
            });
        }

        /// <summary>
        /// A size changed in a row other than the focused one goes to the field of its own row.
        /// </summary>
        [Fact]
        public void ABuilderSizeGoesToTheFieldOfItsOwnRow()
        {
            Thing thing = new Thing("Customer");
            new Scalar(thing, "Name", ScalarType.Int32);
            new Scalar(thing, "Email", ScalarType.Int32);
            ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
            Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(thing));
            GridControl grid = Find<GridControl>(builder, "gridControl1");
            // Both fields are set to String in rows 1 and 2 before any size is set; column 3 holds
            // the size editor read below.
            grid[1, 2].Text = "String";
            grid[2, 2].Text = "String";
            int nameSize = thing.GetScalar("Name").ScalarSize.X;
            // Focus goes to row 1, so the size written in row 2 tests that the edit follows the
            // row of the editor, not the focused row.
            Invoke(grid, "MoveTo", 1, 1);

            ((Solvovo.Foundations.UI.UserControls.ScalarSizeControl)grid[2, 3].Control).ScalarSize = 80;
            Assert.Equal(80, thing.GetScalar("Email").ScalarSize.X);
            Assert.Equal(nameSize, thing.GetScalar("Name").ScalarSize.X);
        }

        /// <summary>
        /// A screen document that has no Thing yet is given a new one, which the builder shows in
        /// place of the Thing it showed before.
        /// </summary>
        [Fact]
        public void AScreenDocumentWithoutAThingGetsANewOneInTheBuilder()
        {
            ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
            Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(new Thing("Customer")));
            ScreenDocumentBase document = new ScreenDocumentBase();
            // The builder shows the new Thing given to a screen document with none, even though a
            // Thing was selected before.
            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(document));
            Assert.NotNull(document.Thing);
            Assert.Same(document.Thing, builder.Thing);
        }

        /// <summary>
        /// A type changed in the builder for the field shown in Properties shows there at once.
        /// </summary>
        [Fact]
        public void ABuilderEditShowsInPropertiesAtOnce()
        {
            Ui.OnUiThread(() =>
            {
                Thing thing = _context.AddThing(new Thing("Product"));
                new Scalar(thing, "Price", ScalarType.Decimal);
                PropertiesView properties = _root.Items.AddNew<PropertiesView>();
                ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
                Form host = new Form();
                host.Controls.Add(properties);
                host.Show();
                Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(thing));
                GridControl grid = Find<GridControl>(builder, "gridControl1");
                Invoke(grid, "MoveTo", 1, 1);
                PropertyGrid propertyGrid = Find<PropertyGrid>(properties, "propertyGrid1");
                Assert.Same(thing.GetScalar("Price"), propertyGrid.SelectedObject);
                // the values are painted by the grid's view: it must be repainted for the new one
                bool repainted = false;
                // The property grid's inner view is a grandchild control found by type name;
                // Single() throws if it is missing. Its Invalidated event shows that a repaint was
                // asked for.
                propertyGrid.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Single(c => c.GetType().Name == "PropertyGridView").Invalidated += delegate { repainted = true; };
                grid[1, 2].Text = "Int32";
                Assert.True(repainted);
                host.Dispose();
            });
        }

        /// <summary>A grid row standing for the Name property of an object, as the Properties grid hands it on.</summary>
        private class NameRow : GridItem
        {
            /// <summary>
            /// The object whose Name property this row stands for; the descriptor and value are
            /// read from it each time.
            /// </summary>
            private readonly object _owner;
            public NameRow(object owner) { _owner = owner; }
            /// <summary>
            /// The row has no parent or children, so the presenter sees one standalone property
            /// row.
            /// </summary>
            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return "Name"; } }
            public override GridItem Parent { get { return null; } }
            public override System.ComponentModel.PropertyDescriptor PropertyDescriptor { get { return System.ComponentModel.TypeDescriptor.GetProperties(_owner)["Name"]; } }
            /// <summary>
            /// Reads the owner's current value, so after the test sets order.Name the row reports
            /// the new name and the old one travels in the event args.
            /// </summary>
            public override object Value { get { return PropertyDescriptor.GetValue(_owner); } }
            public override bool Select() { return true; }
        }

        [Fact]
        public void ARenameInPropertiesThatClashesIsRefusedAndARemovedThingLeavesTheBuilder()
        {
            Ui.OnUiThread(() =>
            {
                // The validation service checks names against this context, so with Customer
                // present the rename to "customer" below is refused.
                _root.Services.Add<Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.INameValidationService>(new Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.NameValidationService(_context));
                _context.AddThing(new Thing("Customer"));
                Thing order = _context.AddThing(new Thing("Order"));
                PropertiesView properties = _root.Items.AddNew<PropertiesView>();
                ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
                Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(order));
                List<string> shown = new List<string>();
                // The timer polls every 100 ms for a visible message box, records its text and
                // closes it with OK; it disposes itself after the first box, and it keeps firing
                // while the modal box runs its message loop.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    Solvovo.Foundations.UI.Forms.AfMessageBox box = Application.OpenForms.OfType<Solvovo.Foundations.UI.Forms.AfMessageBox>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    timer.Dispose();
                    shown.Add(box.Text);
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                order.Name = "customer";
                // The presenter gets the old value "Order"; for a refused name it restores that
                // value, as the next assert checks.
                Presenter<PropertiesViewPresenter>().PropertyChanged(new PropertyValueChangedEventArgs(new NameRow(order), "Order"));
                Assert.Equal("Order", order.Name);
                Assert.Equal(new[] { Solvovo.Foundations.UI.Constants.ErrorMessages.NamingError }, shown);
                order.Name = "Purchase";
                Presenter<PropertiesViewPresenter>().PropertyChanged(new PropertyValueChangedEventArgs(new NameRow(order), "Order"));
                Assert.Equal("Purchase", order.Name);

                Form host = new Form();
                host.Controls.Add(builder);
                // The builder is put on a shown form because Visible reads false for a control
                // whose parent is hidden.
                host.Show();
                Assert.True(builder.Visible);
                // Removing the Thing the builder shows hides the builder.
                Fire(EventTopicNames.RemoveThing, new EventArgs<Thing>(order));
                Assert.False(builder.Visible);
                host.Dispose();
            });
        }

        [Fact]
        public void SelectingAThingSymbolInAThingViewShowsItInPropertiesAndTheBuilder()
        {
            PropertiesView properties = _root.Items.AddNew<PropertiesView>();
            ThingBuilder builder = _root.Items.AddNew<ThingBuilder>();
            Modules.DocumentModule.ThingDocument document = new Modules.DocumentModule.ThingDocument(new ThingDocumentContainer("Orders"));
            // The document is added to the root so its selection is published through the broker
            // to both panes.
            _root.Items.Add(document);
            Thing thing = _context.AddThing(new Thing("Order"));
            ThingSymbol symbol = new ThingSymbol();
            symbol.Thing = thing;
            document.Diagram.Model.AppendChild(symbol);

            // Selecting the symbol in the diagram view publishes its Thing to both panes, with no
            // event fired by the test.
            document.Diagram.View.SelectionList.Add(symbol);

            Assert.Same(thing, properties.SelectedObject);
            Assert.Same(thing, builder.Thing);
        }

        [Fact]
        public void ToolboxGroupsThingActionsApartAndFollowsTheActiveDocument()
        {
            // The Search type goes to the actions bar and CreateAndEditOrView to the Things bar,
            // one group each.
            _context.AddActionTypes(new List<ActionType>
            {
                new ActionType { Name = "Search", Classification = ActionClassification.Search },
                new ActionType { Name = "Edit", Classification = ActionClassification.CreateAndEditOrView },
            });
            Toolbox toolbox = _root.Items.AddNew<Toolbox>();
            Form form = new Form();
            form.Controls.Add(toolbox);
            // Shown because Visible reads false on any control of a hidden form, which would make
            // the visibility asserts below meaningless.
            form.Show();

            GroupBar actions = Find<GroupBar>(toolbox, "groupActions"), things = Find<GroupBar>(toolbox, "groupThings");
            PaletteGroupBar palette = Find<PaletteGroupBar>(toolbox, "paletteGroupBar1");
            Assert.Equal("Search", ((GroupView)actions.Groups.Single()).Type);
            Assert.Equal("CreateAndEditOrView", ((GroupView)things.Groups.Single()).Type);

            Assert.Equal(typeof(Modules.DocumentModule.ThingDocument).FullName, Toolbox.ThingDocumentTypeName);
            Assert.Equal(typeof(Modules.DocumentModule.ScreenDocument).FullName, Toolbox.ScreenDocumentTypeName);
            // With a ThingDocument active, the Things bar and the palette show and the actions bar
            // is hidden.
            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(new Modules.DocumentModule.ThingDocument(new ThingDocumentContainer("Orders"))));
            Assert.True(things.Visible && !actions.Visible && palette.Visible);
            Assert.Single(palette.Nodes);

            // Any other active pane, here the Overview, hides all three.
            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(new Overview()));
            Assert.False(things.Visible || actions.Visible || palette.Visible);
            form.Dispose();
        }

        [Fact]
        public void OverviewShowsTheActiveDiagram()
        {
            Overview overview = _root.Items.AddNew<Overview>();
            Diagram diagram = new Diagram();
            Fire(EventTopicNames.ActiveDiagramChanged, new EventArgs<Diagram>(diagram));
            Assert.Same(diagram, overview.ShownDiagram);
            // Disposing the shown diagram clears ShownDiagram, so the overview keeps no reference
            // to a disposed diagram.
            diagram.Dispose();
            Assert.Null(overview.ShownDiagram);
        }
    }
}
