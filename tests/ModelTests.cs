/*
 * Tests the domain model and the context and name-validation services, checking that both ends of
 * a relation stay in step, that equality goes by Id, and that names are refused where they clash.
 * ThingModelTests and SelectionModelTests build Things, Scalars, Relations, selected fields and
 * screens directly, with no services. ContextServiceTests gets a new root WorkItem for each test,
 * because xUnit makes a new class instance per test, so domain state never carries over between
 * tests. The name checks in that class use items added through the context service of the same
 * WorkItem, and selection changes reach that service as event topics published on the root
 * WorkItem.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    public class ThingModelTests
    {
        [Fact]
        public void KeysFollowTheScalarsMarkedAsKey()
        {
            Thing order = new Thing("Order");
            Scalar id = new Scalar(order, "Id", ScalarType.Int32);
            new Scalar(order, "Note", ScalarType.String, 200);
            // A Scalar built with a parent Thing joins that Thing's fields but not its keys, so
            // Keys stays empty until AddKey is called.
            Assert.Empty(order.Keys);

            order.AddKey(id);
            Assert.Equal(new List<Scalar> { id }, order.Keys);
            // MultipleKeys turns true only once more than one key is held: false here with Id
            // alone, true after Region is added.
            Assert.False(order.MultipleKeys);

            // Region has no parent yet, and AddKey both sets its ParentThing and adds it to the
            // Thing's scalars.
            Scalar region = new Scalar("Region", ScalarType.String);
            order.AddKey(region);
            Assert.Same(order, region.ParentThing);
            Assert.Equal(new List<Scalar> { id, region }, order.Keys);
            Assert.True(order.MultipleKeys);
            // ScalarFieldNames lists key and non-key scalars alike in the order they joined: Id
            // and Note from their constructors, then Region from AddKey.
            Assert.Equal(new List<string> { "Id", "Note", "Region" }, order.ScalarFieldNames);
        }

        [Fact]
        public void RelationIsKeptByBothThingsAndRemovedFromEitherEnd()
        {
            Thing customer = new Thing("Customer");
            Thing order = new Thing("Order");
            // The relation is created from the parent end but stored in both Things' RelatedThings
            // dictionaries under the relation's Id, which is what the two lookups below rely on.
            Relation relation = customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, true);

            Assert.Same(customer, relation.ParentThing);
            Assert.Same(order, relation.ChildThing);
            Assert.Same(relation, customer.RelatedThings[relation.Id]);
            Assert.Same(relation, order.RelatedThings[relation.Id]);

            // Removal is called from the child end with the parent as argument, and it must still
            // clear the entry on both sides.
            order.RemoveThingRelation(customer);
            Assert.Empty(customer.GetAllRelatedThings());
            Assert.Empty(order.GetAllRelatedThings());
        }

        [Fact]
        public void LoadedIdsKeepScalarsAndRelationsFindable()
        {
            Thing customer = new Thing("Customer");
            Thing order = new Thing("Order");
            Scalar name = new Scalar(customer, "Name", ScalarType.String, 50);
            Relation relation = customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, false);
            Guid scalarId = Guid.NewGuid(), relationId = Guid.NewGuid();

            // Ids are changed after the scalar and relation are already held, and the lookups
            // below must find them under the new Guids, on both ends of the relation.
            name.Id = scalarId;
            relation.Id = relationId;

            Assert.Same(name, customer.GetScalar(scalarId));
            Assert.Same(relation, customer.RelatedThings[relationId]);
            Assert.Same(relation, order.RelatedThings[relationId]);
        }

        [Fact]
        public void CleanUpDetachesTheThingFromEveryRelatedThing()
        {
            Thing customer = new Thing("Customer");
            Thing order = new Thing("Order");
            Thing invoice = new Thing("Invoice");
            customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, false);
            invoice.AddRelatedThing(customer, "Customer", RelationType.OneToOne, false);
            // A relation from customer to itself makes customer both parent and child of one
            // entry, which clean-up has to remove without leaving half of it behind.
            customer.AddRelatedThing(customer, "Referrer", RelationType.OneToOne, true);

            // Clean-up has to reach relations where customer is the parent (order) and where it is
            // the child (invoice), and clear the other Thing's side too.
            customer.CleanUpRelatedThings();

            Assert.Empty(customer.RelatedThings);
            Assert.Empty(order.RelatedThings);
            Assert.Empty(invoice.RelatedThings);
        }

        [Fact]
        public void ScalarsAreFoundByNameAndGuid()
        {
            Thing order = new Thing("Order");
            Scalar total = new Scalar(order, "Total", ScalarType.Decimal, 18, 2);

            Assert.Same(total, order.GetScalar("Total"));
            Assert.Same(total, order.GetScalar(total.Id));
            // The lookup contract: GetScalarOrNull returns null for an unknown name, GetScalar by
            // Guid returns null for an unknown Guid, but GetScalar by name throws
            // ArgumentException.
            Assert.Null(order.GetScalarOrNull("Missing"));
            Assert.Null(order.GetScalar(Guid.NewGuid()));
            Assert.Throws<ArgumentException>(() => order.GetScalar("Missing"));
        }

        [Fact]
        public void EqualityFollowsTheId()
        {
            Thing order = new Thing("Order");
            // Same Id with a different name still counts as equal. A new Thing named "Order" gets
            // its own Id and so does not.
            Thing reloaded = new Thing("Renamed") { Id = order.Id };
            Scalar total = new Scalar(order, "Total", ScalarType.Decimal);
            Scalar reloadedTotal = new Scalar("Total", ScalarType.Decimal) { Id = total.Id };

            Assert.Equal(order, reloaded);
            Assert.NotEqual(order, new Thing("Order"));
            Assert.Equal(total, reloadedTotal);
            Assert.NotEqual(total, new Scalar(order, "Total", ScalarType.Decimal));
            // Finding the key through reloaded shows that GetHashCode also goes by Id, so reloaded
            // objects can stand in as dictionary keys.
            Dictionary<Thing, Guid> links = new Dictionary<Thing, Guid> { { order, Guid.Empty } };
            Assert.True(links.ContainsKey(reloaded));
        }

        /// <summary>
        /// The seven string and binary types need a size, and the four other types listed do not.
        /// </summary>
        [Theory]
        [InlineData(ScalarType.String, true)]
        [InlineData(ScalarType.AnsiString, true)]
        [InlineData(ScalarType.StringFixedLength, true)]
        [InlineData(ScalarType.AnsiStringFixedLength, true)]
        [InlineData(ScalarType.NString, true)]
        [InlineData(ScalarType.NAnsiString, true)]
        [InlineData(ScalarType.Binary, true)]
        [InlineData(ScalarType.Int32, false)]
        [InlineData(ScalarType.Decimal, false)]
        [InlineData(ScalarType.DateTime, false)]
        [InlineData(ScalarType.Boolean, false)]
        public void SizeIsRequiredForStringAndBinaryTypes(ScalarType type, bool required)
        {
            Assert.Equal(required, Scalar.RequiresScalarSize(type));
        }

        [Fact]
        public void ValidationIsReportedFromTheScalars()
        {
            Thing order = new Thing("Order");
            Scalar code = new Scalar(order, "Code", ScalarType.String, 10);
            Assert.False(order.HasValidation);

            // HasValidation on the Thing is gathered from its scalars: false while no scalar has a
            // validation, true once Code has one.
            code.Validations.Add(new StringLengthValidation { UpperBound = 10 });
            Assert.True(code.HasValidation);
            Assert.True(order.HasValidation);
            Assert.Equal(ValidationType.StringLength, code.Validations[0].ValidationType);
        }
    }

    public class SelectionModelTests
    {
        [Fact]
        public void SelectedFieldChainCountsItsLinks()
        {
            Thing customer = new Thing("Customer");
            Thing order = new Thing("Order");
            Thing line = new Thing("Line");
            Relation orders = customer.AddRelatedThing(order, "Orders", RelationType.OneToMany, false);
            Relation lines = order.AddRelatedThing(line, "Lines", RelationType.OneToMany, false);

            // A SelectedField built from a relation points at the relation's child, so top.Thing
            // is order, not customer.
            SelectedField top = new SelectedField(orders);
            SelectedField leaf = new SelectedField(lines);
            top.AddChildSelectedField(leaf);

            Assert.Same(order, top.Thing);
            Assert.Same(top, leaf.Parent);
            Assert.True(top.HasChildren);
            // Length counts the chain from a field down through its children: top plus leaf gives
            // 2, and leaf alone gives 1.
            Assert.Equal(2, top.Length);
            Assert.Equal(1, leaf.Length);
        }

        [Fact]
        public void SelectedFieldsKeepSortOrderAndTakeAReorderedList()
        {
            Thing customer = new Thing("Customer");
            SelectedFields fields = new SelectedFields(customer);
            Assert.False(fields.HasChildren);
            SelectedField a = new SelectedField(null, customer);
            SelectedField b = new SelectedField(null, customer);

            // Entries are kept sorted by the number passed, not by insertion: b goes in with 2 and
            // a with 1, and the list reads a, b.
            fields.Add(b, 2);
            fields.Add(a, 1);
            Assert.Equal(new List<SelectedField> { a, b }, fields.SelectedFieldsList);
            // A sort number already in use is refused with ArgumentException, even for the same
            // field.
            Assert.Throws<ArgumentException>(() => fields.Add(a, 1));

            // Setting the list replaces the order outright, so b, a comes back as given.
            fields.SelectedFieldsList = new List<SelectedField> { b, a };
            Assert.Equal(new List<SelectedField> { b, a }, fields.SelectedFieldsList);
            Assert.True(fields.HasChildren);
        }

        [Fact]
        public void ScreensAndRenderContextKnowTheirActionsAndMaster()
        {
            Screen home = new Screen("Home");
            FoundationAction grid = new FoundationAction { Name = "Grid" };
            home.RegisterAction(grid);
            // Registering the same action twice keeps one entry, so a single RemoveAction empties
            // the list.
            home.RegisterAction(grid);
            Assert.Single(home.Actions);
            home.RemoveAction(grid);
            Assert.Empty(home.Actions);

            List<Screen> screens = new List<Screen> { home };
            // The context keeps the screens list it is given, not a copy, so adding a master
            // screen afterward turns UsesMaster true.
            RenderContext context = new RenderContext("Shop", "out", new Domain("Shop"), screens, null, null, null, null, null);
            Assert.False(context.UsesMaster);
            screens.Add(new Screen("Master") { IsMaster = true });
            Assert.True(context.UsesMaster);
            Assert.Equal("Shop", context.ProjectName);
        }
    }

    public class ContextServiceTests
    {
        /// <summary>
        /// Each test gets its own WorkItem, so Things, actions, screens and hidden tips start empty
        /// every time.
        /// </summary>
        private readonly WorkItem _root = new WorkItem();
        private readonly IContextService _context;
        private readonly INameValidationService _names;

        public ContextServiceTests()
        {
            _context = _root.Services.AddNew<ContextService, IContextService>();
            _names = _root.Services.AddNew<NameValidationService, INameValidationService>();
        }

        [Fact]
        public void ThingsAddedAreTheDomainsAndRemovalDropsTheirRelations()
        {
            // Without an argument, AddThing names Things Thing1, Thing2 and so on, and adds them
            // to the Domain in that order.
            Thing first = _context.AddThing();
            Thing second = _context.AddThing();
            Assert.Equal("Thing1", first.Name);
            Assert.Equal("Thing2", second.Name);
            Assert.Equal(new List<Thing> { first, second }, _context.Domain.Things);
            Assert.Same(second, _context.Things[second.Id]);
            first.AddRelatedThing(second, "Seconds", RelationType.OneToMany, false);

            // Removing a Thing also drops the relations it took part in, so second is left with
            // none.
            _context.Remove(first);

            Assert.Equal(new List<Thing> { second }, _context.ThingList);
            Assert.Empty(second.RelatedThings);
        }

        [Fact]
        public void NextActionNameSkipsNamesInUseAndRemovedActionsFreeTheirs()
        {
            // GetNextActionName picks the lowest free ActionN. Action1 is free and used here,
            // Action3 is taken by hand, so the next name is Action2, not Action4.
            FoundationAction action = _context.AddAction(new FoundationAction { Name = _context.GetNextActionName() });
            _context.AddAction(new FoundationAction { Name = "Action3" });
            Assert.Equal("Action1", action.Name);
            Assert.Equal("Action2", _context.GetNextActionName());

            // Once Action1 is removed its name is free again, and only Action3 is left in the
            // list.
            _context.Remove(action);
            Assert.Equal("Action1", _context.GetNextActionName());
            Assert.Single(_context.ActionList);
        }

        [Fact]
        public void MasterScreenIsMadeOnce()
        {
            Assert.False(_context.UsingMasterScreen);
            // AddMasterScreen makes the master only once and returns the same container on later
            // calls.
            ScreenDocumentContainer master = _context.AddMasterScreen();
            Assert.Same(master, _context.AddMasterScreen());
            Assert.True(_context.UsingMasterScreen);
            ScreenDocumentContainer screen = _context.AddScreen();
            Assert.NotEqual(Guid.Empty, screen.Id);
            // The master and the ordinary screen together make two entries.
            Assert.Equal(2, _context.ScreenList.Count);

            _context.Remove(master);
            Assert.False(_context.UsingMasterScreen);
        }

        [Fact]
        public void ActionTypesAreGroupedAndTheFirstIsTheDefault()
        {
            ActionType grid = new ActionType { Name = "Grid", Classification = ActionClassification.CreateAndEditOrView };
            ActionType details = new ActionType { Name = "Details", Classification = ActionClassification.CreateAndEditOrView };
            // The second "Grid" in the same classification is not counted, leaving Grid and
            // Details. The first one added becomes the default, and a classification with no types
            // gives null.
            _context.AddActionTypes(new List<ActionType> { grid, details, new ActionType { Name = "Grid", Classification = ActionClassification.CreateAndEditOrView } });

            Assert.Equal(2, _context.GetActionTypes()[ActionClassification.CreateAndEditOrView].Count);
            Assert.Equal("Grid", _context.GetDefaultActionType(ActionClassification.CreateAndEditOrView).Name);
            Assert.Null(_context.GetDefaultActionType(ActionClassification.Text));
        }

        [Fact]
        public void EachDocumentKeepsItsSelectionThroughTheEventBroker()
        {
            // Two plain objects stand in for documents, and the service remembers a separate
            // selection for each active document.
            object thingDocument = new object(), screenDocument = new object();
            Thing order = new Thing("Order");

            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(thingDocument));
            Fire(EventTopicNames.SelectedObjectChanged, new EventArgs<object>(order));
            Assert.Same(order, _context.GetActiveObject<Thing>());
            // GetActiveObject filters by type, so a Thing selection gives null when a Scalar is
            // asked for.
            Assert.Null(_context.GetActiveObject<Scalar>());

            // Switching documents hides the earlier selection and sets ActiveSmartPartType to the
            // document's runtime type, object here.
            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(screenDocument));
            Assert.Null(_context.GetActiveObject<object>());
            Assert.Equal(typeof(object), _context.ActiveSmartPartType);

            // Switching back to the first document brings back the selection it had.
            Fire(EventTopicNames.ActiveSmartPartTypeChanged, new WorkspaceEventArgs(thingDocument));
            Assert.Same(order, _context.GetActiveObject<object>());
        }

        [Fact]
        public void ToolTipsHiddenByKeyShowAgainAfterReset()
        {
            // Hidden tips are kept by key, so hiding Build leaves Open showing.
            _context.HideToolTip("Build");
            Assert.True(_context.IsToolTipHidden("Build"));
            Assert.False(_context.IsToolTipHidden("Open"));
            _context.ResetToolTips();
            Assert.False(_context.IsToolTipHidden("Build"));
        }

        [Fact]
        public void ShapePaletteOffersAThingSymbol()
        {
            Assert.IsType<ThingSymbol>(_context.ShapePalette.Symbols[0].Symbol);
        }

        [Fact]
        public void NameTakenByAnotherItemOfTheSameKindIsRefused()
        {
            Thing order = _context.AddThing(new Thing("Customer Order"));
            ScreenDocumentContainer home = _context.AddScreen();
            FoundationAction grid = _context.AddAction(new FoundationAction { Name = "Grid" });

            // "customerOrder" clashes with the Thing named "Customer Order", so differences of
            // case and spacing do not avoid a clash.
            Assert.True(_names.CheckNewName("", "customerOrder", new Thing("x")).HasError);
            Assert.True(_names.CheckNewName("", home.Name, new ScreenDocumentContainer("")).HasError);
            Assert.True(_names.CheckNewName("", "Grid", new FoundationAction()).HasError);
            // A name is only checked against items of the same kind, so an action's name is open
            // to a screen.
            Assert.False(_names.CheckNewName("", "Grid", new ScreenDocumentContainer("")).HasError);
            // Keeping an item's current name, or giving it a form of its own name, is not a clash
            // with itself.
            Assert.False(_names.CheckNewName("Grid", "Grid", grid).HasError);
            Assert.False(_names.CheckNewName("Customer Order", "CustomerOrder", order).HasError);
            // The error message names the kind of item that holds the name.
            Assert.Contains("Thing", _names.CheckNewName("", "Customer Order", new Thing("y")).Message);
        }

        [Fact]
        public void ScalarNamesClashOnlyWithinTheirThing()
        {
            Thing order = new Thing("Order");
            Thing customer = new Thing("Customer");
            new Scalar(order, "Total", ScalarType.Decimal);
            Scalar name = new Scalar(customer, "Name", ScalarType.String);

            // The new scalar belongs to order, which already has Total, so the name clashes and
            // the message names the Thing.
            NameValidationError error = _names.CheckNewName("Name", "Total", new Scalar(order, "Other", ScalarType.Int32));
            Assert.True(error.HasError);
            Assert.Contains("Order", error.Message);
            // The customer's scalar may use Total, because only its own Thing's scalars count.
            Assert.False(_names.CheckNewName("Name", "Total", name).HasError);
        }

        [Fact]
        public void EmptyAndReservedNamesAreRefused()
        {
            // A name of only spaces is refused, and so is "Class".
            Assert.True(_names.CheckNewName("Order", "  ", new Thing("Order")).HasError);
            Assert.True(_names.CheckNewName("Order", "Class", new Thing("Order")).HasError);
            // A NameValidationError with a null message reports no error.
            Assert.False(new NameValidationError(null).HasError);
        }

        private void Fire(string topic, EventArgs e)
        {
            // Publishes on the root WorkItem's topic with global scope, with the test as sender,
            // so the services added to the root receive it.
            _root.EventTopics[topic].Fire(this, e, _root, PublicationScope.Global);
        }
    }
}
