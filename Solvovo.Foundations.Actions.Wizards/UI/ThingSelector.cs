/*
 * Lists the Things held by a context service in a group view and reports the current pick through
 * an event. LoadData, or the constructor that takes the service, fills the dropdown with an "All
 * Things" entry plus each view, then loads every Thing. Choosing a view reloads the list with only
 * the Things whose ids appear as ThingSymbol nodes in that view's XML. Every reload selects the
 * first item and goes through OnSelectedThingChanged, which updates the cached pick and raises
 * SelectedThingChanged when it differs. The parameterless constructor leaves the service null, so
 * LoadData must run before the setter or the dropdown handler is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Actions.Wizards.UI
{
    public partial class ThingSelector : UserControl
    {
        #region Public Events

        /// <summary>
        /// Raised after the cached pick is replaced, including when it becomes null because the
        /// list is empty; handlers read SelectedThing for the new value.
        /// </summary>
        public event EventHandler SelectedThingChanged;

        #endregion

        #region Private Members

        private IContextService _contextService;
        /// <summary>
        /// Compared by reference in OnSelectedThingChanged to decide whether the event fires.
        /// </summary>
        private Thing _selectedThing;

        #endregion

        #region Public Properties

        public Thing SelectedThing
        {
            get { return _selectedThing; }
            // Stores the value without raising SelectedThingChanged. Items are matched by id, so a
            // different instance with the same id still selects its entry; if the id is not in the
            // service, or not in the current filtered list, the highlighted item stays as it was.
            set
            {
                _selectedThing = value;

                if (_selectedThing != null
                    && _contextService.Things.ContainsKey(_selectedThing.Id))
                {
                    foreach (GroupViewItem viewItem in groupView1.GroupViewItems)
                    {
                        if ((viewItem.Tag as Thing).Id == _selectedThing.Id)
                            groupView1.SelectedItem = groupView1.GroupViewItems.IndexOf(viewItem);
                    }
                }
            }
        }

        private string SelectedText
        {
            // Shows the active filter in the group bar caption, e.g. "All" gives "Things  { All
            // }".
            set { gbiThings.Text = "Things  { " + value + " }"; }
        }

        #endregion

        public ThingSelector()
        {
            InitializeComponent();
        }

        public ThingSelector(IContextService contextService)
        {
            InitializeComponent();
            _contextService = contextService;
            LoadThingViews();
            LoadThings(GetAllThings());
        }

        #region Public methods

        /// <summary>
        /// Does the same work as the service-taking constructor, for instances made with the
        /// parameterless one.
        /// </summary>
        public void LoadData(IContextService contextService)
        {
            _contextService = contextService;
            LoadThingViews();
            LoadThings(GetAllThings());
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Replaces all items with one per Thing in list order, each tagged with its Thing so
        /// selection can map back to it, then selects index 0 and re-evaluates the pick.
        /// </summary>
        private void LoadThings(List<Thing> things)
        {
            groupView1.GroupViewItems.Clear();

            var items = new GroupViewItem[things.Count];
            int i = 0;

            foreach (Thing item in things)
            {
                var itm = new GroupViewItem();
                itm.Text = item.Name;
                itm.Tag = item;
                items[i] = itm;
                i++;
            }

            groupView1.GroupViewItems.AddRange(items);
            groupView1.SelectedItem = 0;
            OnSelectedThingChanged();
        }

        private void OnSelectedThingChanged()
        {
            // An empty list raises the event on every reload, even when the pick was already null.
            if (groupView1.GroupViewItems.Count == 0)
            {
                _selectedThing = null;
                if (SelectedThingChanged != null)
                {
                    SelectedThingChanged(this, new EventArgs());
                }
            }
            else if (groupView1.GroupViewItems[groupView1.SelectedItem].Tag != _selectedThing)
            {
                // Only a Tag that is a different object from the cache gets here; the same Thing
                // staying at index 0 after a reload raises nothing.
                _selectedThing = groupView1.GroupViewItems[groupView1.SelectedItem].Tag as Thing;
                if (SelectedThingChanged != null)
                {
                    SelectedThingChanged(this, new EventArgs());
                }
            }
        }

        private List<Thing> GetAllThings()
        {
            var things = new List<Thing>();

            // Order follows the enumeration of the service's Things dictionary.
            foreach (Thing item in _contextService.Things.Values)
            {
                things.Add(item);
            }
            // Any full reload resets the caption to "All".
            SelectedText = "All";

            return things;
        }

        private void LoadThingViews()
        {
            // Copies the views into an array so they can be added in one AddRange after the plain
            // string entry.
            var thingViewsArray = new IDocumentContainer[_contextService.ThingViews.Values.Count];
            int i = 0;

            foreach (IDocumentContainer item in _contextService.ThingViews.Values)
            {
                thingViewsArray[i] = item;
                i++;
            }

            // Views are listed by their DocumentName; the plain string entry shows as itself. The
            // list is refilled from scratch, so loading again lists each entry once.
            ddThingViews.DisplayMember = "DocumentName";
            var all = "All Things";
            ddThingViews.Items.Clear();
            ddThingViews.Items.Add(all);
            ddThingViews.Items.AddRange(thingViewsArray);
            ddThingViews.SelectedItem = all;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ThingSelector_SizeChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                // Keeps the group bar 64 pixels shorter than the parent, e.g. a parent height of
                // 497 gives 433, with the label and dropdown 100 and 80 pixels above the parent's
                // bottom.
                gbThings.Height = Parent.Height - 64;
                label1.Location = new Point(label1.Location.X, Parent.Height - 100);
                ddThingViews.Location = new Point(ddThingViews.Location.X, Parent.Height - 80);
            }
        }

        private void ThingSelector_DockChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                gbThings.Height = Parent.Height - 64;
            }
        }

        private void ddThingViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "All Things" string, so only higher indexes are views; -1 also falls
            // to the else branch and lists all Things.
            if (ddThingViews.SelectedIndex > 0)
            {
                var foundThings = new List<Thing>();
                var thingView = ddThingViews.Items[ddThingViews.SelectedIndex] as IDocumentContainer;

                var xmlDocument = thingView.XmlDocument;
                SelectedText = ddThingViews.Text;
                // A view not saved yet has no document, and so lists no Things.
                if (xmlDocument != null && xmlDocument.HasChildNodes)
                {
                    // Only the children of the first child of the document's first node are
                    // scanned, and any node not named ThingSymbol is ignored.
                    foreach (XmlNode thingViewSymbol in xmlDocument.FirstChild.ChildNodes[0])
                    {
                        switch (thingViewSymbol.Name)
                        {
                            case "ThingSymbol":
                                // The Thing's id is the symbol's "guid" attribute, as the view is
                                // saved. A Thing removed since the view was saved is skipped.
                                var thingId = new Guid(thingViewSymbol.Attributes["guid"].Value);
                                if (_contextService.Things.ContainsKey(thingId))
                                    foundThings.Add(_contextService.Things[thingId]);
                                break;
                        }
                    }
                }
                // An empty result still reloads, which clears the list and nulls the pick.
                LoadThings(foundThings);
            }
            else
            {
                LoadThings(GetAllThings());
            }
        }

        private void groupView1_GroupViewItemSelected(object sender, EventArgs e)
        {
            OnSelectedThingChanged();
        }
    }
}
