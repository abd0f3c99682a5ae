using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;

namespace Solvovo.Foundations.Actions.Contexts
{
    /// <summary>
    /// A grid of the Things of one type, with links, select, delete and add-new columns.
    /// </summary>
    public class GridActionContext
    {
        public Thing RootThing { get; set; }
        public bool UseDeleteColumn { get; set; }
        public bool UseGridItemLink { get; set; }
        public bool GridItemSelect { get; set; }
        public Guid GridItemScreenId { get; set; }
        public Guid GridItemAttributeId { get; set; }
        public bool UseAddNew { get; set; }
        public bool AddNewUseDetailsView { get; set; }
        public Guid AddNewScreenId { get; set; }
    }

    /// <summary>
    /// Literal text on a page.
    /// </summary>
    public class TextActionContext
    {
        public TextActionContext(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    /// <summary>
    /// A hyperlink, to a url or to a screen.
    /// </summary>
    public class NavigationActionContext
    {
        public string Url { get; set; }
        public string Text { get; set; }
        public Guid ScreenId { get; set; }
    }

    /// <summary>
    /// A create (or read-only) form for one Thing, with links to the screens of related Things.
    /// </summary>
    public class ThingCreatorActionContext
    {
        private readonly Dictionary<Thing, Guid> _relatedThingsScreenLinks = new Dictionary<Thing, Guid>();

        public Thing Thing { get; set; }
        public bool Readonly { get; set; }

        public Dictionary<Thing, Guid> RelatedThingsScreenLinks
        {
            get { return _relatedThingsScreenLinks; }
        }
    }

    /// <summary>
    /// An overview of one Thing with its related Things.
    /// </summary>
    public class ThingOverviewActionContext
    {
        private readonly Dictionary<Thing, Guid> _relatedThingsScreenLinks = new Dictionary<Thing, Guid>();

        public Thing RootThing { get; set; }

        public Dictionary<Thing, Guid> RelatedThingsScreenLinks
        {
            get { return _relatedThingsScreenLinks; }
        }
    }

    /// <summary>
    /// Deletes one Thing.
    /// </summary>
    public class ThingDeleteActionContext
    {
        public Thing Thing { get; set; }
    }

    /// <summary>
    /// Holds other actions.
    /// </summary>
    public class ContainerActionContext
    {
        private readonly List<FoundationAction> _actions = new List<FoundationAction>();

        public List<FoundationAction> Actions
        {
            get { return _actions; }
        }
    }

    /// <summary>
    /// Shows one image file.
    /// </summary>
    public class ShowImageActionContext
    {
        public string ImageName { get; set; }
        public string ImageLocation { get; set; }
    }
}
