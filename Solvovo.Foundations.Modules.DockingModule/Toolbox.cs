/*
 * Docked toolbox holding a symbol palette, a group bar of action groups and a group bar of Thing
 * groups in one control. AddActions turns each action classification into a GroupView, putting
 * CreateAndEditOrView groups in the Thing bar and the rest in the action bar; Show picks which bar
 * is visible from the active document's full type name, and HideAll hides both. ToolboxPresenter
 * fills the groups when the view loads and when an application opens or closes, and swaps the
 * symbol palette in for thing views and out for everything else.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI.ActionButton;
using GroupView = Solvovo.Foundations.UI.ActionButton.GroupView;

namespace Solvovo.Foundations.Modules.DockingModule
{
    [SmartPart]
    public partial class Toolbox : UserControl, IToolbox
    {
        /// <summary>
        /// Rebuilt by every AddActions call, one GroupView per classification, Thing groups
        /// included.
        /// </summary>
        Dictionary<ActionClassification, GroupView> groupViews;
        /// <summary>
        /// Type of the group whose hover tooltip is showing; it keeps a group from opening a new
        /// tooltip on each hover until the tip closes.
        /// </summary>
        private string lastActionType = "";
        private bool showing = false;

        private ToolboxPresenter _presenter;

        /// <summary>
        /// The full type names of the screen and thing view documents (DocumentModule), which this
        /// module does not reference.
        /// </summary>
        public const string ScreenDocumentTypeName = "Solvovo.Foundations.Modules.DocumentModule.ScreenDocument";
        /// <summary>
        /// ToolboxPresenter compares the active smart part's Type.FullName against these two names.
        /// </summary>
        public const string ThingDocumentTypeName = "Solvovo.Foundations.Modules.DocumentModule.ThingDocument";

        public Toolbox()
        {
            InitializeComponent();
        }

        private void paletteGroupBar1_NodeSelected(object sender, NodeEventArgs e)
        {
            // The palette drags the symbol by itself; selecting it tells the user where it goes.
            if (e.Node != null && paletteGroupBar1.IsHandleCreated)
            {
                ToolTip tip = new ToolTip();
                // The tip appears at the palette's top centre for 1500 milliseconds.
                tip.Show("Drag " + e.Node.Name + " onto the thing view", paletteGroupBar1, new Point(paletteGroupBar1.Width / 2, 0), 1500);
            }
        }

        [CreateNew]
        public ToolboxPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both are reset on load, so no group is default or selected before the presenter
            // fills the bar.
            groupActions.DefaultGroup = null;
            groupActions.SelectedGroup = null;
            if (_presenter != null)
                _presenter.OnViewReady();
        }

        #region IToolbox Members

        /// <summary>
        /// Replaces what the palette bar shows with the given palette: its existing link symbols
        /// and symbols are disposed and cleared, each SymbolPaletteLinkCollection is refilled from
        /// the palette's symbol map, and its root node becomes the only node in the bar.
        /// </summary>
        public void AddShapePalette(SymbolPalette palette)
        {
            // A preferred size of 208 and visibility undo the 0 size and hidden state that
            // ClearShapePalette leaves.
            paletteGroupBar1.NavigationPanePreferredSize = 208;
            paletteGroupBar1.Visible = true;

            paletteGroupBar1.GroupBar.DefaultGroup = null;

            paletteGroupBar1.Nodes.Clear();

            if (palette.LinkSymbols.Count > 0)
            {
                int linkCount = palette.LinkSymbols.Count;
                // Disposes each symbol and clears afterwards; the count is taken first so the
                // loop runs once per original symbol.
                for (int i = 0; i < linkCount; i++)
                    palette.LinkSymbols[i].Symbol.Dispose();
                palette.LinkSymbols.Clear();
            }

            if (palette.Symbols.Count > 0)
            {
                int symbolCount = palette.Symbols.Count;
                for (int i = 0; i < symbolCount; i++)
                {
                    ((ISymbol)palette.Symbols[i].Symbol).Dispose();
                }

                palette.Symbols.Clear();
            }

            foreach (SymbolPaletteLinkCollection p in palette.SymbolPaletteLinks)
            {
                p.AddRange(palette.GetSymbolMap().Values, true);
            }

            paletteGroupBar1.Nodes.Add(palette.RootNode);
        }

        public void ClearShapePalette()
        {
            // The selected node is taken before the nodes are cleared and set back afterwards.
            Node node = paletteGroupBar1.SelectedNode;
            paletteGroupBar1.NavigationPanePreferredSize = 0;
            paletteGroupBar1.Visible = false;
            paletteGroupBar1.Nodes.Clear();
            if (node != null)
            {
                paletteGroupBar1.SelectedNode = node;
            }
        }
        
        public void AddActions(Dictionary<ActionClassification, List<ActionType>> sortedActions)
        {
            // An empty dictionary leaves both group bars empty; keys are unique, so each
            // classification gives exactly one group.
            groupViews = new Dictionary<ActionClassification, GroupView>();
            List<GroupView> thingViews = new List<GroupView>();

            foreach (ActionClassification type in sortedActions.Keys)
            {
                GroupView groupView = new GroupView();
                groupView.Type = type.ToString();
                groupView.List = sortedActions[type];
                groupViews.Add(type, groupView);

                if (IsThing(type))
                {
                    thingViews.Add(groupView);
                }
            }

            groupActions.Groups.Clear();
            // A second pass adds the remaining groups to the action bar, and only these get the
            // hover tooltip; the handler goes onto freshly built groups, so repeated calls do not
            // stack handlers on one group.
            foreach(ActionClassification type in sortedActions.Keys)
                if (!IsThing(type))
                {
                    groupActions.Groups.Add(groupViews[type]);
                    groupViews[type].MouseHover += new EventHandler(view_MouseHover);
                }

            groupThings.Groups.Clear();
            foreach (GroupView groupView in thingViews)
                groupThings.Groups.Add(groupView);
        }

        /// <summary>
        /// The actions that create, edit or view one Thing make the Thing groups.
        /// </summary>
        private bool IsThing(ActionClassification classification)
        {
            return classification == ActionClassification.CreateAndEditOrView;
        }

        private void view_MouseHover(object sender, EventArgs e)
        {
            GroupView groupView = (GroupView)sender;

            // A new tooltip opens only when the hovered group differs from the one last shown; it
            // appears at the group's right edge for one second.
            if (lastActionType != groupView.Type)
            {
                ToolTip tip = new ToolTip();
                tip.Closed += new EventHandler(tip_Closed);
                tip.InitialDelay = 0;
                tip.Show(groupView.Description, groupView, new Point(groupView.Width,0), 1000);
                lastActionType = groupView.Type;
            }
        }

        private void tip_Closed(object sender, EventArgs e)
        {
            // Clearing the type lets the same group show its tooltip again on the next hover.
            lastActionType = "";
        }

        #endregion IToolbox Members

        #region IToolbox Members

        public void HideAll()
        {
            showing = false;
            groupActions.Visible = false;
            groupThings.Visible = false;
        }

        /// <summary>
        /// Only the exact full type names of the two documents match; any other type hides both
        /// bars, and the palette is left to the presenter.
        /// </summary>
        public void Show(string activeType)
        {
            switch(activeType)
            {
                case ScreenDocumentTypeName:
                    showing = true;
                    groupActions.Visible = true;
                    groupThings.Visible = false;
                    break;
                case ThingDocumentTypeName:
                    showing = true;
                    groupActions.Visible = false;
                    groupThings.Visible = true;
                    break;
                default:
                    showing = true;
                    groupActions.Visible = false;
                    groupThings.Visible = false;
                    break;
            }
        }

        #endregion
    }
}
