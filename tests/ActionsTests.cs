/*
 * These tests drive the action wizards, the database, business and security option dialogs, and
 * the CRUD generator against a real ContextService whose action types are loaded from XML. xUnit
 * builds a new instance for each test, so every test starts from a context holding only the
 * constructor's Customer Thing. The helpers reach private controls, fields and event handlers
 * through reflection. Wizards are opened non-modally and driven directly. Flows that open modal
 * dialogs run inside Answer, whose timer finds the dialog and answers it while the calling code
 * waits. AssertRoundTrip checks that saving, loading and saving again gives the same XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.Actions.Wizards;
using Solvovo.Foundations.Actions.Wizards.Factory;
using Solvovo.Foundations.Actions.Wizards.UI;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.UI.Forms;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Actions, their wizards, the option dialogs and the CRUD screens (jobs J12-J14, J23-J26).
    /// Forms are shown without blocking; dialogs the program opens modally are answered by a timer.
    /// </summary>
    public class ActionsTests
    {
        /// <summary>
        /// Shared by every helper and test in this instance; because xUnit constructs the class
        /// once per test, no state leaks from one test to another.
        /// </summary>
        private readonly ContextService _context = new ContextService();
        /// <summary>
        /// Assigned in the constructor rather than in an initializer because it needs _context, and
        /// a field initializer cannot read another instance field.
        /// </summary>
        private readonly NameValidationService _names;
        /// <summary>
        /// A Thing with the string scalars Name and City, added first. Tests that select item 1 in
        /// a thing list therefore expect the Thing added after it.
        /// </summary>
        private readonly Thing _customer;

        public ActionsTests()
        {
            _names = new NameValidationService(_context);
            _context.ApplicationExists = true;
            // Every action type a test looks up by name comes from this file. The selection test
            // expects exactly DetailsView, Grid, Search, ShowImage and Text to be offered with a
            // wizard.
            _context.AddActionTypes(XmlPersister.LoadActionTypes(XmlPersister.ActionTypesPath, null));
            _customer = AddThing("Customer", "Name", "City");
        }

        /// <summary>
        /// Each Scalar is constructed with the Thing as its owner and is not kept here; tests read
        /// the fields back through the Thing. The method returns whatever _context.AddThing gives
        /// back.
        /// </summary>
        private Thing AddThing(string name, params string[] scalars)
        {
            var thing = new Thing(name);
            foreach (string scalar in scalars)
                new Scalar(thing, scalar, ScalarType.String, 50);
            return _context.AddThing(thing);
        }

        /// <summary>
        /// Searches each group of the dictionary from GetActionTypes in turn and returns the first
        /// type whose Name matches exactly. It returns null when no type matches, which would leave
        /// the new action's ActionType null.
        /// </summary>
        private ActionType Type(string name)
        {
            foreach (List<ActionType> types in _context.GetActionTypes().Values)
                foreach (ActionType type in types)
                    if (type.Name == name)
                        return type;
            return null;
        }

        private FoundationAction NewAction(string typeName)
        {
            // The action is not added to the context, so tests that need it in the action list add
            // it themselves. In an otherwise empty context GetNextActionName gives "Action1", as
            // the selection and screen tests expect.
            return new FoundationAction { ActionType = Type(typeName), Name = _context.GetNextActionName(), IsValid = true };
        }

        private IActionWizard OpenWizard(FoundationAction action)
        {
            // The factory returns null for an action type without a wizard (see the Navigation
            // test), so this helper only suits types that have one; otherwise the next line fails.
            IActionWizard wizard = ActionWizardFactory.GetActionWizard(action, _context, _names);
            wizard.ActionName = action.Name;
            // Show rather than ShowDialog lets the test keep running and set controls directly.
            // The caller disposes the form, directly or through AssertRoundTrip.
            wizard.WizardForm.Show();
            return wizard;
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField with NonPublic
        /// does not return private fields declared in a base class. The most-derived match wins.
        /// The cast is unchecked, so a field whose type does not fit T throws InvalidCastException.
        /// If no type declares the field, MissingFieldException names the runtime type.
        /// </summary>
        private static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        private static object Call(object owner, string method, params object[] args)
        {
            // Looks only on the runtime type by name. An overloaded name makes GetMethod throw
            // AmbiguousMatchException, and a missing one gives a null reference. Exceptions thrown
            // by the invoked handler arrive wrapped in TargetInvocationException. The result is
            // returned boxed, for example the bool from ReconfigureAction.
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        private static void Click(Control control)
        {
            // Invokes the protected Control.OnClick, so Click handlers run even on controls
            // without PerformClick, such as labels and the wizard's finish button. No mouse input,
            // focus change or validation takes place.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Saves the wizard's configuration, loads it into a new wizard of the same action and
        /// saves again: both saves must be the same.
        /// </summary>
        private XmlDocument AssertRoundTrip(FoundationAction action, IActionWizard wizard)
        {
            // Compares OuterXml, so any difference in element or attribute order between the two
            // saves fails the test. The first wizard is disposed before the second opens, so only
            // one wizard form exists at a time. The first save is returned for the caller's own
            // checks.
            XmlDocument saved = wizard.SaveActionConfiguration();
            wizard.WizardForm.Dispose();
            IActionWizard reloaded = OpenWizard(action);
            reloaded.LoadActionConfiguration(saved);
            Assert.Equal(saved.OuterXml, reloaded.SaveActionConfiguration().OuterXml);
            reloaded.WizardForm.Dispose();
            return saved;
        }

        /// <summary>
        /// Runs show, answering the modal form of type T it opens; a failed answer closes the form
        /// and is thrown once show returns.
        /// </summary>
        private static void Answer<T>(Action show, Action<T> answer) where T : Form
        {
            // error and ticks are captured by the tick handler; error is read only after show
            // returns.
            Exception error = null;
            int ticks = 0;
            // A Windows Forms timer ticks through the UI message loop. A modal form opened by show
            // runs its own loop, so the ticks keep coming while show is blocked. 200 ticks at 50
            // ms give the 10 s limit.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The first visible modal form of type T gets the answer. The timer stops first,
                // so each Answer call answers at most one form, and a second T dialog would be
                // left open.
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible && form.Modal)
                    {
                        timer.Stop();
                        // A throwing answer closes the form so that show can return; the exception
                        // is kept and rethrown afterwards instead of being lost inside the message
                        // loop.
                        try { answer((T)form); }
                        catch (Exception e) { error = e; form.Close(); }
                        return;
                    }
                // Ticks are counted only while no T is showing. The handler returns early until
                // the 200th such tick.
                if (++ticks < 200)
                    return;
                timer.Stop();    // no T within 10 s: close what is shown instead of hanging
                error = new Exception(typeof(T).Name + " was not shown");
                // The open forms are copied first because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (form.Modal)
                        form.Close();
            };
            timer.Start();
            // For a modal flow, show returns only after the form closes, so the timer is disposed
            // only once the answer has run.
            show();
            timer.Dispose();
            if (error != null)
                throw new Exception("Answer failed", error);
        }

        /// <summary>
        /// The controller is built with its parameterless constructor. Its two private service
        /// fields are then set by reflection to this test's context and name service, so the
        /// handlers called below work on _context.
        /// </summary>
        private DocumentModuleController Controller()
        {
            var controller = new DocumentModuleController();
            typeof(DocumentModuleController).GetField("_contextService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, _context);
            typeof(DocumentModuleController).GetField("_nameValidationService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, _names);
            return controller;
        }

        [Fact]
        public void NewActionOffersTypesWithWizardsAndAddsTheActionItsWizardConfigured()
        {
            DocumentModuleController controller = Controller();
            // Nested answers. The outer show starts the inner timer and then calls
            // CreateNewAction. That call opens the selection form modally, which the outer timer
            // answers. Then the wizard opens, and the inner timer, which has been ticking all
            // along, answers it.
            Answer<ActionSelectionForm>(() => Answer<TextActionConfigurationWizard>(() => Call(controller, "CreateNewAction"), wizard =>
            {
                // The context has no actions yet, so the wizard is offered the first generated
                // name.
                Assert.Equal("Action1", wizard.ActionName);
                Get<TextBox>(wizard, "txtText").Text = "Hello";
                Get<WizardControl>(wizard, "wizardControl1").FinishButton.PerformClick();
            }), form =>
            {
                // Each offered action type appears as a SuperLabel inside a GroupBar item's
                // client. Labels are keyed by their text, so a duplicate text would keep only the
                // last label.
                var labels = new Dictionary<string, SuperLabel>();
                foreach (GroupBarItem item in Get<GroupBar>(form, "groupBar1").GroupBarItems)
                    foreach (Control label in item.Client.Controls)
                        labels[label.Text] = (SuperLabel)label;
                // A SortedSet makes the check independent of group and label order. Types without
                // a wizard, such as Navigation, must not appear.
                Assert.Equal(new[] { "DetailsView", "Grid", "Search", "ShowImage", "Text" }, new SortedSet<string>(labels.Keys));
                // No type is selected until a label is clicked.
                Assert.Null(form.SelectedAction);
                Click(labels["Text"]);
                Get<Button>(form, "btnOk").PerformClick();
            });

            // Exactly one action is added, named as the wizard showed and holding the
            // configuration the wizard saved.
            FoundationAction action = Assert.Single(_context.ActionList);
            Assert.Equal("Action1", action.Name);
            Assert.Same(Type("Text"), action.ActionType);
            Assert.Equal("Hello", ContextPersister.LoadTextContext(action.XmlActionConfig).Text);
        }

        [Fact]
        public void TextWizardFinishStoresTextAndRefusesAClashingName()
        {
            // An existing action that already owns the name the wizard is given below.
            _context.AddAction(new FoundationAction { Name = "Welcome" });
            FoundationAction action = NewAction("Text");
            var wizard = (TextActionConfigurationWizard)OpenWizard(action);
            Get<TextBox>(wizard, "txtText").Text = "Hello there";

            wizard.ActionName = "Welcome";
            var validating = new CancelEventArgs();
            // The validating handler is called directly. Cancel set to true means the clashing
            // name is refused, and the error label becomes visible.
            Call(wizard, "txtActionName_Validating", wizard, validating);
            Assert.True(validating.Cancel);
            Assert.True(Get<Label>(wizard, "lblActionName").Visible);

            // Finish is still clicked; after it, only the text is checked through the round trip.
            Click(Get<WizardControl>(wizard, "wizardControl1").FinishButton);
            Assert.Equal("Hello there", ContextPersister.LoadTextContext(AssertRoundTrip(action, wizard)).Text);
        }

        [Fact]
        public void SearchWizardKeepsRootThingAndFieldsThroughSaveAndLoad()
        {
            FoundationAction action = NewAction("Search");
            var wizard = (SearchActionConfigurationWizard)OpenWizard(action);
            // In both the search and results selectors, the first top-level node is selected and
            // added through the add button's handler. The asserts expect this to fix Customer as
            // the root and give one scalar field in the results.
            foreach (string name in new[] { "_searchStuffSelector", "_resultsStuffSelector" })
            {
                var selector = Get<StuffSelector>(wizard, name);
                selector.TreeViewAdv.SelectedNode = selector.TreeViewAdv.Nodes[0];
                Call(selector, "buttonAdv1_Click", null, EventArgs.Empty);
            }
            Click(Get<WizardControl>(wizard, "wizardControl1").FinishButton);
            // The Domain is passed so that ids in the XML can be resolved back to Things.
            SearchActionContext context = ContextPersister.LoadSearchContext(AssertRoundTrip(action, wizard), _context.Domain);
            Assert.Equal(_customer.Id, context.SearchContext.SelectedFields.RootThing.Id);
            Assert.Single(context.ResultsContext.SelectedFields.RootThingScalarFields);
        }

        [Fact]
        public void GridWizardKeepsLinksScreensAndAttribute()
        {
            // The only screen in the context; with the item link checked, the saved link is
            // expected to point to it without a choice being made.
            ScreenDocumentContainer screen = _context.AddScreen();
            FoundationAction action = NewAction("Grid");
            var wizard = (GridActionWizard)OpenWizard(action);
            Get<CheckBox>(wizard, "chkLinkGridItems").Checked = true;
            // Index 1 of the scalar list is expected to be the same field as
            // _customer.GetScalarFields()[1].
            Get<ComboBox>(wizard, "ddThingScalars").SelectedIndex = 1;
            Click(Get<WizardControl>(wizard, "wizardControl1").FinishButton);
            // Unlike the other loaders, LoadGridContext is given the document's first child rather
            // than the document.
            GridActionContext context = ContextPersister.LoadGridContext(AssertRoundTrip(action, wizard).FirstChild, _context.Domain);
            Assert.True(context.UseGridItemLink);
            Assert.Equal(screen.Id, context.GridItemScreenId);
            Assert.Equal(_customer.GetScalarFields()[1].Id, context.GridItemAttributeId);
        }

        /// <summary>
        /// Reconfiguring a Grid action with a link and add-new shows their panels with the loaded
        /// values on their pages.
        /// </summary>
        [Fact]
        public void GridWizardReconfiguredShowsItsLinkAndAddNewSettings()
        {
            ScreenDocumentContainer screen = _context.AddScreen();
            FoundationAction action = NewAction("Grid");
            var wizard = (GridActionWizard)OpenWizard(action);
            Get<CheckBox>(wizard, "chkLinkGridItems").Checked = true;
            Get<CheckBox>(wizard, "chkAllowAddNew").Checked = true;
            Get<RadioButton>(wizard, "radUseAnotherScreen").Checked = true;
            // Saved without clicking Finish, so the XML reflects the control state as set above.
            XmlDocument saved = wizard.SaveActionConfiguration();
            wizard.WizardForm.Dispose();

            wizard = (GridActionWizard)OpenWizard(action);
            wizard.LoadActionConfiguration(saved);
            WizardControl pages = Get<WizardControl>(wizard, "wizardControl1");
            // Visible is true only when a control and all its parents are shown. So, for each
            // panel, the test walks up the parents to the wizard page holding it and selects that
            // page before checking. A panel outside any WizardControlPage would end the walk with
            // a null reference.
            foreach (string panel in new[] { "pnlGridItems", "pnlAddNew" })
            {
                Control shown = Get<Control>(wizard, panel);
                Control page = shown.Parent;
                while (!(page is WizardControlPage))
                    page = page.Parent;
                pages.SelectedWizardPage = (WizardControlPage)page;
                Assert.True(shown.Visible, panel);
            }
            // The add-new screen list holds the screen objects themselves, so the loaded selection
            // must be the same instance.
            Assert.Same(screen, Get<ComboBox>(wizard, "ddAddNewDiffScreen").SelectedItem);
            wizard.WizardForm.Dispose();
        }

        [Fact]
        public void AnActionTypeWithoutAWizardGivesNone()
        {
            // Navigation is a loaded action type for which the factory has no wizard.
            Assert.Null(ActionWizardFactory.GetActionWizard(NewAction("Navigation"), _context, _names));
        }

        [Fact]
        public void GridWizardWithOnlyTheMasterScreenAndAThingWithoutFieldsSavesEmptyLinks()
        {
            // Only the master screen exists, and the Note Thing has no scalars. The links are
            // expected to save as Guid.Empty, not as some screen or field.
            _context.AddMasterScreen();
            Thing note = AddThing("Note");
            FoundationAction action = NewAction("Grid");
            var wizard = (GridActionWizard)OpenWizard(action);
            var selector = Get<ThingSelector>(wizard, "thingSelector1");
            // Item 1 is Note, added after Customer. The selection handler is then called directly
            // with the new selection.
            Get<GroupView>(selector, "groupView1").SelectedItem = 1;
            Call(selector, "groupView1_GroupViewItemSelected", null, EventArgs.Empty);
            GridActionContext context = ContextPersister.LoadGridContext(AssertRoundTrip(action, wizard).FirstChild, _context.Domain);
            Assert.Equal(note.Id, context.RootThing.Id);
            Assert.Equal(Guid.Empty, context.GridItemScreenId);
            Assert.Equal(Guid.Empty, context.GridItemAttributeId);
        }

        /// <summary>
        /// A reconfigured wizard offers each thing view once; a view lists the Things it holds that
        /// are still in the application, and a view not saved yet lists none.
        /// </summary>
        [Fact]
        public void ThingListOffersEachViewOnceAndTheThingsItStillHolds()
        {
            Thing order = AddThing("Order", "Total");
            ThingDocumentContainer view = _context.AddThingView("Sales");
            // The view is persisted with symbols for Customer and Order. Order is then removed
            // from the context, so the view holds a Thing the application no longer has.
            DocumentPersister.Persist(view, new Syncfusion.Windows.Forms.Diagram.NodeCollection { Helpers.MakeThingSymbolFromThing(_customer), Helpers.MakeThingSymbolFromThing(order) }, false, false, _context);
            _context.Remove(order);
            // A second view that is never persisted, so it has no stored Things.
            ThingDocumentContainer draft = _context.AddThingView("Draft");
            FoundationAction action = NewAction("Grid");
            var wizard = (GridActionWizard)OpenWizard(action);
            // Loading the wizard's own saved configuration puts it into the reconfigured state
            // under test.
            wizard.LoadActionConfiguration(wizard.SaveActionConfiguration());
            var selector = Get<ThingSelector>(wizard, "thingSelector1");
            ComboBox views = Get<ComboBox>(selector, "ddThingViews");
            // The string "All Things" comes first, then each view object once, in the order the
            // views were added.
            Assert.Equal(new object[] { "All Things", view, draft }, views.Items.Cast<object>());
            GroupView things = Get<GroupView>(selector, "groupView1");
            views.SelectedItem = view;
            // Of the Customer and Order symbols persisted, only Customer is listed, because Order
            // was removed.
            Assert.Same(_customer, Assert.Single(things.GroupViewItems).Tag);
            views.SelectedItem = draft;
            Assert.Empty(things.GroupViewItems);
            wizard.WizardForm.Dispose();
        }

        /// <summary>
        /// The field trees show an enumeration as a leaf under each relation to it, and after a
        /// selection is restored, expanding its relation lists each relation below once; a method
        /// tree can be docked before it has a parent.
        /// </summary>
        [Fact]
        public void FieldTreesListEachRelationOnceAndEnumerationsAsLeaves()
        {
            // A MethodSelector is docked before it has any parent and then disposed. The test
            // fails here only if that throws.
            new MethodSelector { Dock = DockStyle.Fill }.Dispose();
            // Country is an Enumeration; Customer gets two ManyToOne relations to it below.
            Thing country = _context.AddThing(new Thing("Country", ThingType.Enumeration));
            Thing order = AddThing("Order", "Total"), product = AddThing("Product", "Title"), supplier = AddThing("Supplier", "Name");
            Relation billing = _customer.AddRelatedThing(country, "BillingCountry", RelationType.ManyToOne, true);
            Relation shipping = _customer.AddRelatedThing(country, "ShippingCountry", RelationType.ManyToOne, true);
            Relation orders = _customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, true);
            Relation ordered = order.AddRelatedThing(product, "Product", RelationType.ManyToOne, true);
            Relation supplied = product.AddRelatedThing(supplier, "Supplier", RelationType.ManyToOne, true);
            // Returns the single child whose Tag is the given object. Single throws if there is
            // none or more than one, so every lookup also checks that the item appears exactly
            // once.
            Func<TreeNodeAdv, object, TreeNodeAdv> node = (parent, tag) => parent.Nodes.Cast<TreeNodeAdv>().Single(n => n.Tag == tag);
            using (var form = new Form())
            {
                var selector = new StuffSelector();
                var restored = new StuffSelector();
                form.Controls.Add(selector);
                form.Controls.Add(restored);
                form.Show();
                selector.RootThing = _customer;
                // A relation to an enumeration has no children, for both relations to Country.
                Assert.False(node(selector.TreeViewAdv.Root, billing).HasChildren);
                Assert.False(node(selector.TreeViewAdv.Root, shipping).HasChildren);

                TreeNodeAdv ordersNode = node(selector.TreeViewAdv.Root, orders);
                // The expand handler is called directly for the Orders node. The path Orders, then
                // Product, then Product's Title scalar is then selected and added.
                Call(selector, "treeViewAdv1_BeforeExpand", null, new TreeViewAdvCancelableNodeEventArgs { Node = ordersNode });
                selector.TreeViewAdv.SelectedNode = node(node(ordersNode, ordered), product.GetScalar("Title"));
                Call(selector, "buttonAdv1_Click", null, EventArgs.Empty);

                restored.RootThing = _customer;
                // The second selector gets the same Root Thing and then the first one's selection,
                // reproducing a restored selection.
                restored.SelectedFields = selector.SelectedFields;
                ordersNode = node(restored.TreeViewAdv.Root, orders);
                Call(restored, "treeViewAdv1_BeforeExpand", null, new TreeViewAdvCancelableNodeEventArgs { Node = ordersNode });
                // After expanding Orders in the restored tree, the Product relation holds the
                // Supplier relation and the Title scalar, in that order and each once. The list
                // box holds the one restored field.
                Assert.Equal(new object[] { supplied, product.GetScalar("Title") }, node(ordersNode, ordered).Nodes.Cast<TreeNodeAdv>().Select(n => n.Tag));
                Assert.Single(restored.ListBox.Items);
            }
        }

        /// <summary>
        /// Reconfiguring a details view and choosing another Thing stores that Thing.
        /// </summary>
        [Fact]
        public void DetailsViewWizardReconfiguredStoresTheThingChosenAgain()
        {
            Thing order = AddThing("Order", "Total");
            FoundationAction action = NewAction("DetailsView");
            var wizard = (DetailsViewActionWizard)OpenWizard(action);
            // Saved with the default Thing; the asserts below show that default to be Customer,
            // not Order.
            XmlDocument saved = wizard.SaveActionConfiguration();
            wizard.WizardForm.Dispose();

            wizard = (DetailsViewActionWizard)OpenWizard(action);
            wizard.LoadActionConfiguration(saved);
            var selector = Get<ThingSelector>(wizard, "_thingSelector");
            // Item 1 is Order. After the config is loaded, choosing it again must replace Customer
            // in the next save.
            Get<GroupView>(selector, "groupView1").SelectedItem = 1;
            Call(selector, "groupView1_GroupViewItemSelected", null, EventArgs.Empty);
            Assert.Equal(order.Id, ContextPersister.LoadDetailsViewContext(wizard.SaveActionConfiguration(), _context.Domain).Thing.Id);
            wizard.WizardForm.Dispose();
        }

        [Fact]
        public void DetailsViewWizardKeepsModeAndButtons()
        {
            FoundationAction action = NewAction("DetailsView");
            var wizard = (DetailsViewActionWizard)OpenWizard(action);
            // The combo's items are DetailsViewMode values, so the enum value itself is selected.
            Get<ComboBox>(wizard, "ddMode").SelectedItem = DetailsViewMode.Insert;
            Get<CheckBox>(wizard, "chkDelete").Checked = true;
            // The delete button's caption, stored in Buttons under DetailsViewButtonAction.Delete.
            Get<TextBox>(wizard, "txtDelete").Text = "Remove";
            DetailsViewActionContext context = ContextPersister.LoadDetailsViewContext(AssertRoundTrip(action, wizard), _context.Domain);
            Assert.Equal(DetailsViewMode.Insert, context.Mode);
            Assert.Equal("Remove", context.Buttons[DetailsViewButtonAction.Delete]);
            // No Thing was chosen, so the wizard's default, Customer, is stored.
            Assert.Equal(_customer.Id, context.Thing.Id);
        }

        [Fact]
        public void ShowImageWizardCopiesTheImageIntoTheApplicationFolder()
        {
            // A unique temporary folder holds the application file. The image sits in its pictures
            // subfolder, so it lies outside the application folder.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "pictures"));
            string image = Path.Combine(folder, "pictures", "logo.png");
            // The image file only needs to exist; its contents are not checked.
            File.WriteAllBytes(image, new byte[] { 137, 80, 78, 71 });
            _context.AppSpace = new AppSpace(Path.Combine(folder, "Shop.aba"));
            FoundationAction action = NewAction("ShowImage");
            var wizard = (ShowImageActionWizard)OpenWizard(action);
            Get<TextBox>(wizard, "txtImageLocation").Text = image;
            Click(Get<WizardControl>(wizard, "wizardControl1").FinishButton);
            ShowImageActionContext context = ContextPersister.LoadShowImageContext(AssertRoundTrip(action, wizard));
            // The stored location is the copy next to the application file, not the path typed in.
            Assert.Equal(Path.Combine(folder, "logo.png"), context.ImageLocation);
            Assert.True(File.Exists(context.ImageLocation));
            // Cleanup is reached only if every assert passed.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReconfigureStoresOnFinishAndLeavesTheActionOnCancel()
        {
            FoundationAction action = NewAction("Text");
            // A stored configuration that the wizard must show when it opens for reconfiguring.
            action.XmlActionConfig = ContextPersister.PersistTextContext(new TextActionContext("Old text"));
            _context.AddAction(action);
            XmlDocument original = action.XmlActionConfig;
            DocumentModuleController controller = Controller();

            // Starts as true, so the false assert below proves that ReconfigureAction returned
            // false on Cancel.
            bool stored = true;
            Answer<TextActionConfigurationWizard>(() => stored = (bool)Call(controller, "ReconfigureAction", action), wizard =>
            {
                Assert.Equal("Old text", Get<TextBox>(wizard, "txtText").Text);
                Get<TextBox>(wizard, "txtText").Text = "Changed";
                Get<WizardControl>(wizard, "wizardControl1").CancelButton.PerformClick();
            });
            Assert.False(stored);
            // Cancel leaves the very same XmlDocument instance on the action, not just equal
            // content.
            Assert.Same(original, action.XmlActionConfig);

            Answer<TextActionConfigurationWizard>(() => stored = (bool)Call(controller, "ReconfigureAction", action), wizard =>
            {
                Get<TextBox>(wizard, "txtText").Text = "New text";
                Get<WizardControl>(wizard, "wizardControl1").FinishButton.PerformClick();
            });
            Assert.True(stored);
            Assert.Equal("New text", ContextPersister.LoadTextContext(action.XmlActionConfig).Text);
        }

        [Fact]
        public void ScreenWizardShowsTheActionNameOrANewOne()
        {
            // The presenter's two private service fields are filled by reflection, as in
            // Controller.
            var presenter = new ScreenDocumentPresenter();
            typeof(ScreenDocumentPresenter).GetField("_contextService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(presenter, _context);
            typeof(ScreenDocumentPresenter).GetField("_nameValidationService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(presenter, _names);
            FoundationAction action = NewAction("Text");
            action.Name = "ShowHello";
            // An action with no name. The wizard is then expected to show a new name, "Action1",
            // because the context has no actions.
            FoundationAction dropped = new FoundationAction { ActionType = Type("Text") };
            var shown = new List<string>();
            foreach (FoundationAction each in new[] { action, dropped })
                Answer<TextActionConfigurationWizard>(() => presenter.ReconfigureAction(each), wizard =>
                {
                    shown.Add(wizard.ActionName);
                    Get<WizardControl>(wizard, "wizardControl1").CancelButton.PerformClick();
                });
            Assert.Equal(new[] { "ShowHello", "Action1" }, shown);
        }

        [Fact]
        public void DatabaseOptionsAreStoredOnOkOnly()
        {
            // Starting values. The cancelled first dialog must leave this exact instance, and the
            // accepted second one must keep the create-file prefix that it never touches.
            _context.DatabaseContext = new DatabaseContext { TablePrefix = "tbl", DatabaseFileSize = 10, DatabaseLogFileSize = 5, SqlDatabaseCreateFilePrefix = "Create_" };
            DatabaseContext original = _context.DatabaseContext;
            DocumentModuleController controller = Controller();

            Answer<DatabaseContextForm>(() => controller.OnDatabaseOptions(null, EventArgs.Empty), form =>
            {
                Get<TextBox>(form, "txtTablePrefix").Text = "T_";
                Get<Button>(form, "btnCancel").PerformClick();
            });
            Assert.Same(original, _context.DatabaseContext);

            Answer<DatabaseContextForm>(() => controller.OnDatabaseOptions(null, EventArgs.Empty), form =>
            {
                // A log file size of 0 makes OK show a message box instead of closing the form;
                // the inner Answer closes that box.
                Get<TextBox>(form, "txtLogFileSize").Text = "0";
                Answer<AfMessageBox>(() => Get<Button>(form, "btnOk").PerformClick(), message => message.Close());    // refused: the log file needs a size
                Assert.True(form.Visible);
                Get<TextBox>(form, "txtLogFileSize").Text = "7";
                Get<TextBox>(form, "txtTablePrefix").Text = "T_";
                Get<Button>(form, "btnOk").PerformClick();
            });
            Assert.Equal("T_", _context.DatabaseContext.TablePrefix);
            // The text "7" ends up stored as the number 7.
            Assert.Equal(7, _context.DatabaseContext.DatabaseLogFileSize);
            Assert.Equal("Create_", _context.DatabaseContext.SqlDatabaseCreateFilePrefix);
        }

        [Fact]
        public void BusinessOptionsAreStoredOnOkOnly()
        {
            _context.BusinessObjectContext = new BusinessObjectContext { Namespace = "Shop", MemberPrefix = "_", CreateGetters = true };
            BusinessObjectContext original = _context.BusinessObjectContext;
            DocumentModuleController controller = Controller();

            // Cancel must leave the same BusinessObjectContext instance in place.
            Answer<BusinessObjectContextForm>(() => controller.OnBusinessOptions(null, EventArgs.Empty), form => Get<Button>(form, "btnCancel").PerformClick());
            Assert.Same(original, _context.BusinessObjectContext);

            Answer<BusinessObjectContextForm>(() => controller.OnBusinessOptions(null, EventArgs.Empty), form =>
            {
                Get<TextBox>(form, "txtNamespace").Text = "My Shop";
                Answer<AfMessageBox>(() => Get<Button>(form, "btnOk").PerformClick(), message => message.Close());    // refused: not a namespace
                Assert.True(form.Visible);
                Get<TextBox>(form, "txtNamespace").Text = "My.Shop";
                Get<CheckBox>(form, "chkSetters").Checked = true;
                Get<Button>(form, "btnOk").PerformClick();
            });
            Assert.Equal("My.Shop", _context.BusinessObjectContext.Namespace);
            // The member prefix and CreateGetters are not touched in the dialog; they must keep
            // their starting values after OK.
            Assert.Equal("_", _context.BusinessObjectContext.MemberPrefix);
            Assert.True(_context.BusinessObjectContext.CreateGetters && _context.BusinessObjectContext.CreateSetters);
        }

        [Fact]
        public void SecurityOptionsStoreUsersRolesAndScreenRolesOnOkOnly()
        {
            ScreenDocumentContainer screen = _context.AddScreen();
            _context.SecurityContext = new SecurityContext(SecurityContext.AuthenticationMode.None, new List<User>(), new List<Role>());
            SecurityContext original = _context.SecurityContext;
            DocumentModuleController controller = Controller();

            Answer<SecurityContextForm>(() => controller.OnSecurityOptions(null, EventArgs.Empty), form => Get<Button>(form, "btnCancel").PerformClick());
            Assert.Same(original, _context.SecurityContext);

            Answer<SecurityContextForm>(() => controller.OnSecurityOptions(null, EventArgs.Empty), form =>
            {
                // The combo's items are AuthenticationMode values, selected directly.
                Get<ComboBox>(form, "ddAuthMode").SelectedItem = SecurityContext.AuthenticationMode.Forms;
                foreach (string role in new[] { "Admin", "Clerk" })
                {
                    Get<TextBox>(form, "txtRole").Text = role;
                    Get<Button>(form, "btnAddRole").PerformClick();
                }
                Get<TextBox>(form, "txtUser").Text = "ann";
                Get<Button>(form, "btnAddUser").PerformClick();
                // Index 1 of the user's role list is expected to be Clerk, the second role added,
                // which is removed again below.
                Get<CheckedListBox>(form, "chkUserRoles").SetItemChecked(1, true);
                Get<ListBox>(form, "lstScreens").SelectedItem = screen;
                // Index 0 of the screen's role list is expected to be Admin.
                Get<CheckedListBox>(form, "chkScreenRoles").SetItemChecked(0, true);
                Get<ListBox>(form, "lstRoles").SelectedItem = "Clerk";
                Get<Button>(form, "btnRemoveRole").PerformClick();    // also taken from ann
                Get<Button>(form, "btnOk").PerformClick();
            });
            SecurityContext security = _context.SecurityContext;
            Assert.Equal(SecurityContext.AuthenticationMode.Forms, security.AuthMode);
            Assert.Equal("Admin", Assert.Single(security.Roles).Name);
            // Clerk's removal also removed it from ann, leaving her no roles.
            Assert.Empty(Assert.Single(security.Users).Roles);
            // The screen holds the same Role instance as the security context, not a copy.
            Assert.Same(security.Roles[0], Assert.Single(screen.Roles));

            string file = Path.GetTempFileName();    // saved with the application and opened again
            // The whole application is written to the temp file and loaded into a fresh
            // ContextService. The file is deleted before the asserts run.
            DocumentPersister.PersistAppSpace(file, _context);
            var reopened = new ContextService();
            DocumentPersister.LoadAppSpace(file, reopened);
            File.Delete(file);
            Assert.Equal(SecurityContext.AuthenticationMode.Forms, reopened.SecurityContext.AuthMode);
            Assert.Equal("ann", Assert.Single(reopened.SecurityContext.Users).Name);
            // The reopened screen is found by the original id and must still carry Admin.
            Assert.Equal("Admin", Assert.Single(reopened.Screens[screen.Id].Roles).Name);
        }

        [Fact]
        public void CrudMakesGridAndCreateScreensOnceForEachThing()
        {
            Thing order = AddThing("Order", "Number");
            ScreenDocumentContainer own = _context.AddScreen();
            DocumentModuleController controller = Controller();

            // Run twice; the counts below show that the second run adds nothing.
            controller.OnCreateCrudActionsAndScreensClick(null, EventArgs.Empty);
            controller.OnCreateCrudActionsAndScreensClick(null, EventArgs.Empty);

            // One own screen plus an Edit and a List screen for each of the two Things: 1 + 2 × 2
            // = 5. There is one grid action and one creator action for each Thing: 2 × 2 = 4.
            Assert.Equal(5, _context.Screens.Count);
            Assert.Equal(4, _context.Actions.Count);
            foreach (Thing thing in new[] { _customer, order })
            {
                // Generated screens are found by the Thing's name plus "Edit" or "List".
                ScreenDocumentContainer edit = _context.ScreenList.Find(s => s.Name == thing.Name + "Edit");
                ScreenDocumentContainer list = _context.ScreenList.Find(s => s.Name == thing.Name + "List");
                Assert.True(edit.AutoGenerated && list.AutoGenerated);
                // Each List screen holds exactly one action symbol. It is a grid on the Thing
                // whose add-new screen is that Thing's Edit screen.
                var symbol = (ActionSymbol)Assert.Single(DocumentPersister.LoadActionSymbols(list, _context));
                GridActionContext grid = ContextPersister.LoadGridContext(symbol.Action.XmlActionConfig.FirstChild, _context.Domain);
                Assert.Equal(thing.Id, grid.RootThing.Id);
                Assert.Equal(edit.Id, grid.AddNewScreenId);
                symbol = (ActionSymbol)Assert.Single(DocumentPersister.LoadActionSymbols(edit, _context));
                // Each Edit screen holds exactly one action, a thing creator for the same Thing.
                Assert.Equal(thing.Id, ContextPersister.LoadThingCreatorContext(symbol.Action.XmlActionConfig, _context.Domain).Thing.Id);
            }
            // A screen the user added is not marked as generated by the CRUD run.
            Assert.False(own.AutoGenerated);
        }
    }
}
