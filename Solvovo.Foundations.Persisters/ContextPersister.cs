/*
 * Turns each kind of action context into a small XML document and reads it back. The Persist
 * methods build the document through Helpers and write Things, Scalars, Relations, screens and
 * actions only by id. The Load methods read the same shape and resolve those ids, mostly against a
 * Domain and, for container contexts, against a map of actions that are already loaded. Most kinds
 * share one Context root whose type attribute holds the context class name, and ContextRoot checks
 * that attribute before anything else is read. Search, text, navigation and details-view contexts
 * use roots of their own, and a search context nests whole selected-fields and details-view
 * documents.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{
	/// <summary>
	/// Loads and Persist contexts to Xml and back
	/// </summary>
	public static class ContextPersister
	{

		#region Serialise

		/// <summary>
		/// Each Persist method here gives a document whose root element holds the context; Things,
		/// Scalars, Relations, screens and actions are written by id.
		/// </summary>
		public static XmlDocument PersistSearchContext(SearchActionContext context)
		{
			XmlElement root;
			XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.SearchActionContext, out root);
			// A false flag is still written. On load, Helpers.Bool also turns a missing attribute
			// into false, so both cases come back as false.
			Helpers.Attr(root, XmlStrings.HasDetails, context.HasDetailsView);
			// Only the scalar's id goes out. LoadSearchContext resolves it with FindScalar, which
			// searches the scalar fields of every Thing in the domain.
			if (context.LinkScalar != null)
				Helpers.Attr(root, XmlStrings.LinkScalarGuid, context.LinkScalar.Id);
			// The selected fields go inside a SearchContext wrapper element. LoadSelectableFields
			// looks for that wrapper first and then for its SelectedFields child.
			if (context.SearchContext != null && context.SearchContext.SelectedFields != null)
				Helpers.Append(Helpers.Add(root, XmlStrings.SearchContext), XmlPersister.Persist(context.SearchContext.SelectedFields));
			// The results fields use the same wrapper shape under their own element name, so one
			// loader reads both.
			if (context.ResultsContext != null && context.ResultsContext.SelectedFields != null)
				Helpers.Append(Helpers.Add(root, XmlStrings.ResultsContext), XmlPersister.Persist(context.ResultsContext.SelectedFields));
			// The nested details view keeps its own Details root. LoadSearchContext finds it by
			// that name among the root's children.
			if (context.DetailsViewContext != null)
				Helpers.Append(root, PersistDetailsViewContext(context.DetailsViewContext));
			// The applied methods are always written, so an empty list still gives an empty
			// MethodDecorators element.
			Helpers.Append(root, XmlPersister.Persist(context.AppliedMethods));
			return xmlDoc;
		}

		/// <summary>
		/// Each Load method checks the root element (an ArgumentException with
		/// ExceptionMessages.XmlRootNotCorrectType when it is another) and resolves the ids it
		/// reads in the domain; ids not found there give null members.
		/// </summary>
		public static SearchActionContext LoadSearchContext(XmlDocument xml, Domain domain)
		{
			// Root throws ArgumentException when the root is not a SearchActionContext element,
			// before any member is read.
			XmlElement root = Helpers.Root(xml, XmlStrings.SearchActionContext);
			// Both selectable-field contexts are built first because the constructor takes them.
			// Missing wrappers give empty field sets, so neither is null after loading.
			SearchActionContext context = new SearchActionContext(domain, LoadSelectableFields(root[XmlStrings.SearchContext], domain),
				LoadSelectableFields(root[XmlStrings.ResultsContext], domain));
			context.HasDetailsView = Helpers.Bool(root, XmlStrings.HasDetails);
			context.LinkScalar = Helpers.FindScalar(domain, Helpers.GuidOf(root, XmlStrings.LinkScalarGuid));
			// Details is looked up as a direct child of the root, where PersistSearchContext
			// placed it.
			if (root[XmlStrings.Details] != null)
				context.DetailsViewContext = LoadDetailsViewContext(root[XmlStrings.Details], domain);
			// The loaded decorators are added to the list the new context already holds rather
			// than replacing it.
			if (root[XmlStrings.MethodDecorators] != null)
				context.AppliedMethods.AddRange(XmlPersister.LoadMethodDecoratorList(root[XmlStrings.MethodDecorators]));
			return context;
		}

		/// <summary>
		/// Goes down two levels, first the wrapper and then its SelectedFields child. If either is
		/// absent, the context gets a SelectedFields built with a null root Thing instead of null,
		/// so callers need no null check.
		/// </summary>
		private static SelectableFieldsActionContext LoadSelectableFields(XmlNode node, Domain domain)
		{
			XmlNode selectedFields = node == null ? null : node[XmlStrings.SelectedFields];
			return new SelectableFieldsActionContext(selectedFields == null ? new SelectedFields(null) : XmlPersister.LoadSelectedFields(selectedFields, domain));
		}

		public static XmlDocument PersistTextContext(TextActionContext context)
		{
			XmlElement root;
			XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Text, out root);
			// A null text is written as empty content, so LoadTextContext gives back an empty
			// string, not null.
			root.InnerText = context.Text ?? "";
			return xmlDoc;
		}

		public static TextActionContext LoadTextContext(XmlDocument xml)
		{
			// The whole inner text of the root is the value, and no attributes are read.
			return new TextActionContext(Helpers.Root(xml, XmlStrings.Text).InnerText);
		}

		public static XmlDocument PersistNavigationContext(NavigationActionContext context)
		{
			XmlElement root;
			XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Navigation, out root);
			// All link values sit on one Hyperlink child of the root, and Helpers.Attr leaves out
			// any value that is null.
			XmlElement hyperlink = Helpers.Add(root, XmlStrings.Hyperlink);
			Helpers.Attr(hyperlink, XmlStrings.Url, context.Url);
			Helpers.Attr(hyperlink, XmlStrings.Text, context.Text);
			Helpers.Attr(hyperlink, XmlStrings.ScreenId, context.ScreenId);
			return xmlDoc;
		}

		public static NavigationActionContext LoadNavigationContext(XmlDocument xml)
		{
			// A document without a Hyperlink child is accepted and gives a context with only the
			// values its constructor sets.
			XmlElement hyperlink = Helpers.Root(xml, XmlStrings.Navigation)[XmlStrings.Hyperlink];
			NavigationActionContext context = new NavigationActionContext();
			if (hyperlink != null)
			{
				context.Url = Helpers.Str(hyperlink, XmlStrings.Url);
				context.Text = Helpers.Str(hyperlink, XmlStrings.Text);
				// A missing ScreenId attribute reads as Guid.Empty.
				context.ScreenId = Helpers.GuidOf(hyperlink, XmlStrings.ScreenId);
			}
			return context;
		}

		public static XmlDocument PersistThingCreatorContext(ThingCreatorActionContext context)
		{
			XmlElement root;
			// NewContext writes the Context root with the type name ThingCreatorActionContext,
			// plus the Thing's id when a Thing is set.
			XmlDocument xmlDoc = NewContext(typeof(ThingCreatorActionContext), context.Thing, out root);
			Helpers.Attr(root, XmlStrings.Readonly, context.Readonly);
			// Each related Thing and its screen id become one Thing child element, the form
			// LoadScreenLinks reads.
			PersistScreenLinks(root, context.RelatedThingsScreenLinks);
			return xmlDoc;
		}

		/// <summary>
		/// Some loaders take an XmlNode and others a whole XmlDocument. XmlDocument derives from
		/// XmlNode, so a document can be passed to either kind.
		/// </summary>
		public static ThingCreatorActionContext LoadThingCreatorContext(XmlNode xml, Domain domain)
		{
			// ContextRoot rejects a Context root of any other type. For example, a grid context
			// document passed here throws ArgumentException.
			XmlElement root = ContextRoot(xml, typeof(ThingCreatorActionContext));
			ThingCreatorActionContext context = new ThingCreatorActionContext();
			// A missing id, or an id the domain lacks, leaves Thing null.
			context.Thing = Helpers.FindThing(domain, Helpers.GuidOf(root, XmlStrings.RootThingGuid));
			context.Readonly = Helpers.Bool(root, XmlStrings.Readonly);
			// Links whose Thing is not in the domain are dropped, so the loaded map can be smaller
			// than the saved one.
			LoadScreenLinks(root, context.RelatedThingsScreenLinks, domain);
			return context;
		}

		public static XmlDocument PersistThingDeleteContext(ThingDeleteActionContext context)
		{
			XmlElement root;
			// Only the Context root with its type name and Thing id is written, because a delete
			// context has nothing else to save.
			return NewContext(typeof(ThingDeleteActionContext), context.Thing, out root);
		}

		public static ThingDeleteActionContext LoadThingDeleteContext(XmlDocument xml, Domain domain)
		{
			ThingDeleteActionContext context = new ThingDeleteActionContext();
			context.Thing = Helpers.FindThing(domain, Helpers.GuidOf(ContextRoot(xml, typeof(ThingDeleteActionContext)), XmlStrings.RootThingGuid));
			return context;
		}

		public static XmlDocument PersistContainerContext(ContainerActionContext context)
		{
			XmlElement root;
			// A container has no Thing, so null is passed and no RootThingGuid is written.
			XmlDocument xmlDoc = NewContext(typeof(ContainerActionContext), null, out root);
			XmlElement actions = Helpers.Add(root, XmlStrings.Actions);
			// Each contained action is written only by its id, under one Actions element. The
			// loader therefore needs those actions loaded beforehand to resolve them.
			foreach (FoundationAction action in context.Actions)
				Helpers.Attr(Helpers.Add(actions, XmlStrings.Action), XmlStrings.Guid, action.Id);
			return xmlDoc;
		}

		/// <summary>
		/// The contained actions are looked up in existingActions, which is not changed; ids not
		/// found there are left out.
		/// </summary>
		public static ContainerActionContext LoadContainerContext(XmlDocument xml, System.Collections.Generic.Dictionary<Guid, FoundationAction> existingActions)
		{
			ContainerActionContext context = new ContainerActionContext();
			FoundationAction action;
			// A missing Actions element yields no children, and a null existingActions map matches
			// nothing. Either way the context loads with no actions. The order of the saved ids is
			// kept for the ids that are found.
			foreach (XmlElement actionNode in Helpers.Children(ContextRoot(xml, typeof(ContainerActionContext))[XmlStrings.Actions], XmlStrings.Action))
				if (existingActions != null && existingActions.TryGetValue(Helpers.GuidOf(actionNode, XmlStrings.Guid), out action))
					context.Actions.Add(action);
			return context;
		}

		public static XmlDocument PersistDetailsViewContext(DetailsViewActionContext context)
		{
			XmlElement root;
			// This context has its own Details root instead of the shared Context root, because
			// PersistSearchContext also nests it by that name.
			XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Details, out root);
			if (context.Thing != null)
				Helpers.Attr(root, XmlStrings.RootThingGuid, context.Thing.Id);
			// Mode, ButtonType and CreateEvents are always written. The enums go out by member
			// name, and Helpers.Enum parses that name back.
			Helpers.Attr(root, XmlStrings.Mode, context.Mode);
			Helpers.Attr(root, XmlStrings.ButtonType, context.ButtonType);
			Helpers.Attr(root, XmlStrings.CreateEvents, context.CreateEvents);
			// Each dictionary entry becomes one Button element, with the enum key as Type and the
			// label as Text.
			foreach (KeyValuePair<DetailsViewButtonAction, string> button in context.Buttons)
			{
				XmlElement element = Helpers.Add(root, XmlStrings.Button);
				Helpers.Attr(element, XmlStrings.Type, button.Key);
				Helpers.Attr(element, XmlStrings.Text, button.Value);
			}
			return xmlDoc;
		}

		public static DetailsViewActionContext LoadDetailsViewContext(XmlNode xml, Domain domain)
		{
			// The node can be a whole document or the Details element nested in a search context,
			// and Root accepts both.
			XmlElement root = Helpers.Root(xml, XmlStrings.Details);
			// The Thing is looked up first because the constructor takes it. An unknown or missing
			// id passes null.
			DetailsViewActionContext context = new DetailsViewActionContext(Helpers.FindThing(domain, Helpers.GuidOf(root, XmlStrings.RootThingGuid)));
			context.Mode = Helpers.Enum<DetailsViewMode>(root, XmlStrings.Mode);
			context.ButtonType = Helpers.Enum<DetailsViewButtonType>(root, XmlStrings.ButtonType);
			context.CreateEvents = Helpers.Bool(root, XmlStrings.CreateEvents);
			// If the same Type appears twice, the indexer keeps the text of the last element. A
			// missing Type reads as the enum's zero value.
			foreach (XmlElement button in Helpers.Children(root, XmlStrings.Button))
				context.Buttons[Helpers.Enum<DetailsViewButtonAction>(button, XmlStrings.Type)] = Helpers.Str(button, XmlStrings.Text);
			return context;
		}

        public static XmlDocument PersistThingOverviewContext(ThingOverviewActionContext context)
        {
            XmlElement root;
            // RootThing goes in the same RootThingGuid attribute of the Context root that the
            // other Thing-based contexts use.
            XmlDocument xmlDoc = NewContext(typeof(ThingOverviewActionContext), context.RootThing, out root);
            PersistScreenLinks(root, context.RelatedThingsScreenLinks);
            return xmlDoc;
        }

        public static ThingOverviewActionContext LoadThingOverviewContext(XmlNode xml, Domain domain)
        {
            // The same type check and lookups as LoadThingCreatorContext, without a Readonly flag.
            XmlElement root = ContextRoot(xml, typeof(ThingOverviewActionContext));
            ThingOverviewActionContext context = new ThingOverviewActionContext();
            context.RootThing = Helpers.FindThing(domain, Helpers.GuidOf(root, XmlStrings.RootThingGuid));
            LoadScreenLinks(root, context.RelatedThingsScreenLinks, domain);
            return context;
        }

		public static XmlDocument PersistGridContext(GridActionContext context)
		{
			XmlElement root;
			// Booleans are written as True or False and the ids as Guid text, all as attributes of
			// the one root.
			XmlDocument xmlDoc = NewContext(typeof(GridActionContext), context.RootThing, out root);
			Helpers.Attr(root, XmlStrings.UseDeleteColumn, context.UseDeleteColumn);
			Helpers.Attr(root, XmlStrings.UseGridItemLink, context.UseGridItemLink);
			Helpers.Attr(root, XmlStrings.GridItemSelectColumn, context.GridItemSelect);
			Helpers.Attr(root, XmlStrings.GridItemAttributeId, context.GridItemAttributeId);
			Helpers.Attr(root, XmlStrings.GridItemScreenId, context.GridItemScreenId);
			Helpers.Attr(root, XmlStrings.UseAddNew, context.UseAddNew);
			Helpers.Attr(root, XmlStrings.AddNewUseDetailsView, context.AddNewUseDetailsView);
			Helpers.Attr(root, XmlStrings.AddNewScreenId, context.AddNewScreenId);
			return xmlDoc;
		}

		public static GridActionContext LoadGridContext(XmlNode xml, Domain domain)
		{
			XmlElement root = ContextRoot(xml, typeof(GridActionContext));
			GridActionContext context = new GridActionContext();
			// Each missing boolean reads as false and each missing id as Guid.Empty, so a document
			// lacking any of these attributes still loads.
			context.RootThing = Helpers.FindThing(domain, Helpers.GuidOf(root, XmlStrings.RootThingGuid));
			context.UseDeleteColumn = Helpers.Bool(root, XmlStrings.UseDeleteColumn);
			context.UseGridItemLink = Helpers.Bool(root, XmlStrings.UseGridItemLink);
			context.GridItemSelect = Helpers.Bool(root, XmlStrings.GridItemSelectColumn);
			context.GridItemAttributeId = Helpers.GuidOf(root, XmlStrings.GridItemAttributeId);
			context.GridItemScreenId = Helpers.GuidOf(root, XmlStrings.GridItemScreenId);
			context.UseAddNew = Helpers.Bool(root, XmlStrings.UseAddNew);
			context.AddNewUseDetailsView = Helpers.Bool(root, XmlStrings.AddNewUseDetailsView);
			context.AddNewScreenId = Helpers.GuidOf(root, XmlStrings.AddNewScreenId);
			return context;
		}
        
		public static XmlDocument PersistShowImageContext(ShowImageActionContext context)
		{
			XmlElement root;
			// A show-image context has no Thing, so apart from the type name the root holds only
			// the image name and location.
			XmlDocument xmlDoc = NewContext(typeof(ShowImageActionContext), null, out root);
			Helpers.Attr(root, XmlStrings.Name, context.ImageName);
			Helpers.Attr(root, XmlStrings.ImageLocation, context.ImageLocation);
			return xmlDoc;
		}

		public static ShowImageActionContext LoadShowImageContext(XmlNode xml)
		{
			XmlElement root = ContextRoot(xml, typeof(ShowImageActionContext));
			ShowImageActionContext context = new ShowImageActionContext();
			// Missing attributes read as null strings.
			context.ImageName = Helpers.Str(root, XmlStrings.Name);
			context.ImageLocation = Helpers.Str(root, XmlStrings.ImageLocation);
			return context;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// A Context element whose type attribute names the kind of context, with the id of its
		/// Thing when it has one.
		/// </summary>
		private static XmlDocument NewContext(Type contextType, Thing thing, out XmlElement root)
		{
			// Shared by every context stored under a Context root. The type attribute written here
			// is what ContextRoot compares on load.
			XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Context, out root);
			// Only the class name without its namespace is written. Renaming a context class
			// therefore makes its saved documents fail the ContextRoot check.
			Helpers.Attr(root, XmlStrings.Type, contextType.Name);
			if (thing != null)
				Helpers.Attr(root, XmlStrings.RootThingGuid, thing.Id);
			return xmlDoc;
		}

		private static XmlElement ContextRoot(XmlNode xml, Type contextType)
		{
			// Root accepts a document, a declaration or the element itself, and throws
			// ArgumentException unless it is a Context element.
			XmlElement root = Helpers.Root(xml, XmlStrings.Context);
			// For example, a root whose type is GridActionContext, checked against
			// typeof(ThingCreatorActionContext), fails here. A missing type attribute reads as
			// null and fails too.
			if (Helpers.Str(root, XmlStrings.Type) != contextType.Name)
				throw new ArgumentException(ExceptionMessages.XmlRootNotCorrectType);
			return root;
		}

		private static void PersistScreenLinks(XmlElement root, Dictionary<Thing, Guid> screenLinks)
		{
			// Dictionary keys cannot be null, so each link has a Thing whose id is written with
			// the screen id beside it.
			foreach (KeyValuePair<Thing, Guid> link in screenLinks)
			{
				XmlElement element = Helpers.Add(root, XmlStrings.Thing);
				Helpers.Attr(element, XmlStrings.Guid, link.Key.Id);
				Helpers.Attr(element, XmlStrings.ScreenId, link.Value);
			}
		}

		private static void LoadScreenLinks(XmlElement root, Dictionary<Thing, Guid> screenLinks, Domain domain)
		{
			// Only direct Thing children of the root are read. Because the indexer assigns, a
			// Thing listed twice keeps its last screen id.
			foreach (XmlElement element in Helpers.Children(root, XmlStrings.Thing))
			{
				Thing thing = Helpers.FindThing(domain, Helpers.GuidOf(element, XmlStrings.Guid));
				if (thing != null)
					screenLinks[thing] = Helpers.GuidOf(element, XmlStrings.ScreenId);
			}
		}
		#endregion
	}
}
