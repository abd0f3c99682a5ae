/*
 * Lets a user pick fields reachable from a root Thing: a tree shows the root's relations and
 * scalar fields, filled lazily level by level, and scalar or enumeration leaves are moved into a
 * list box by the arrow buttons or by a double-click. Setting RootThing clears all state and
 * builds the first two tree levels. Reading SelectedFields rebuilds a SelectedFields object from
 * the list entries by walking each entry's node up to level 1. Setting it loads the tree along
 * each stored path and re-adds matching nodes through the same add handler a user click runs. List
 * entries are keyed by their display path, which both blocks duplicates and links each entry back
 * to its tree node.
 */
namespace Solvovo.Foundations.Actions.Wizards.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Solvovo.Foundations.Resources;
    using Solvovo.Foundations.FoundationBlocks;
    using Solvovo.Foundations.UI;
    using Solvovo.Foundations.Utilities.CSharp;
    using Syncfusion.Windows.Forms.Tools;
    using Button = Syncfusion.Windows.Forms.ButtonAdv;

    public class StuffSelector : UserControl
    {
        private AfGradientPanel gradientPanel1;
        private Button buttonAdv2;
        private Button buttonAdv1;

        /// <summary>
        /// Keyed by the path text from CreateDisplayString, so a path can be listed once;
        /// FillSelectedFields reads the entries in this dictionary's order.
        /// </summary>
        private Dictionary<string, ListBoxItem> _listBoxItems;
        private TreeViewAdv treeViewAdv1;
        /// <summary>
        /// Display paths of nodes whose children's children have already been loaded by
        /// BeforeExpand.
        /// </summary>
        private List<string> _loadedNodes;
        /// <summary>
        /// Maps a relation node to the SelectedField built for it during one FillSelectedFields
        /// run, so entries under a shared path add to one SelectedField; cleared at the start of
        /// each run.
        /// </summary>
        private Dictionary<TreeNodeAdv, SelectedField> _alreadySelectedNodes;
        private Thing _rootThing;
        private SelectedFields _selectedFields;
        private ListBox listBox1;
        private Label lblRootThing;
        private Label label1;
        /// <summary>
        /// Number of list entries whose Scalar Id is a key in the root Thing's ScalarFields; raised
        /// on add, lowered on remove.
        /// </summary>
        private int _rootThingScalars;
        /// <summary>
        /// Last enumeration Thing that LoadTreeLevel stopped at; later calls read it to choose
        /// which end of a relation to load.
        /// </summary>
        private Thing _previousThing;

        /// <summary>
        /// The collections are created before InitializeComponent, and the arrow images are set
        /// after it because the buttons exist only once it has run; the right arrow goes on the add
        /// button, the left on the remove button.
        /// </summary>
        public StuffSelector()
        {
            _rootThingScalars = 0;
            _listBoxItems = new Dictionary<string, ListBoxItem>();
            _loadedNodes = new List<string>();
            _alreadySelectedNodes = new Dictionary<TreeNodeAdv, SelectedField>();
            InitializeComponent();
            buttonAdv1.Image = Images.ArrowRight;
            buttonAdv2.Image = Images.ArrowLeft;
        }

        /// <summary>
        /// Only a non-null value resets the counter, the list, the lookup tables and the tree; the
        /// new tree starts with the two levels PopulateTree builds.
        /// </summary>
        public Thing RootThing
        {
            set
            {
                _rootThing = value;
                if (_rootThing != null)
                {
                    _rootThingScalars = 0;
                    listBox1.Items.Clear();
                    _alreadySelectedNodes.Clear();
                    _listBoxItems.Clear();
                    _loadedNodes.Clear();
                    lblRootThing.Text = _rootThing.Name;
                    _selectedFields = new SelectedFields(_rootThing);
                    PopulateTree();
                }
            }
        }

        /// <summary>
        /// False for an empty list; otherwise true when the counter of root scalars is above zero.
        /// </summary>
        public bool RootThingScalarSelected
        {
            get
            {
                if (listBox1.Items.Count == 0)
                {
                    return false;
                }
                return _rootThingScalars > 0;
            }
        }

        public GradientPanel GradientPanel
        {
            get { return gradientPanel1; }
        }

        public TreeViewAdv TreeViewAdv
        {
            get { return treeViewAdv1; }
        }

        public ListBox ListBox
        {
            get { return listBox1; }
        }

        /// <summary>
        /// Each read rebuilds _selectedFields from the list, so it reflects the list at that
        /// moment. Setting it matches against the current tree, so RootThing must be set first.
        /// </summary>
        public SelectedFields SelectedFields
        {
            get
            {
                FillSelectedFields();
                if (_selectedFields == null)
                {
                    _selectedFields = new SelectedFields(null);
                }
                return _selectedFields;
            }
            set { LoadSelectedFields(value); }
        }

        /// <summary>
        /// Restores a selection in three steps: collect matching level-1 nodes, follow each stored
        /// SelectedField chain down the tree collecting matching nodes, then select each collected
        /// node and run the add handler. Collected nodes are grouped by tree level in levels.
        /// </summary>
        private void LoadSelectedFields(SelectedFields selectedFields)
        {
            var levels = new Dictionary<int, List<TreeNodeAdv>>();
            // Root-level enumerations and scalars are compared with Equals, and scalars must also
            // be leaves.
            foreach (TreeNodeAdv node in treeViewAdv1.Nodes)
            {
                foreach (var relation in selectedFields.RootThingEnumerations)
                {
                    if (node.Tag is Relation && (node.Tag as Relation).Equals(relation))
                    {
                        if (!levels.ContainsKey(node.Level))
                        {
                            levels.Add(node.Level, new List<TreeNodeAdv>());
                        }
                        levels[node.Level].Add(node);
                    }
                }
                foreach (var scalarField in selectedFields.RootThingScalarFields.Values)
                {
                    if (!node.HasChildren && node.Tag is Scalar && (node.Tag as Scalar).Equals(scalarField))
                    {
                        if (!levels.ContainsKey(node.Level))
                        {
                            levels.Add(node.Level, new List<TreeNodeAdv>());
                        }
                        levels[node.Level].Add(node);
                    }
                }
            }

            // Each chain starts at the tree root and descends one relation per SelectedField,
            // following the Child links.
            foreach (var selectedField in selectedFields.SelectedFieldsList)
            {
                TreeNodeAdv root = treeViewAdv1.Root;
                SelectedField field = selectedField;
                while (field != null)
                {
                    foreach (TreeNodeAdv node in root.Nodes)
                    {
                        // A relation node without children is loaded here first, so the
                        // HasChildren check below can pick a node filled in this same pass;
                        // relations to enumerations stay leaves and so are never descended into.
                        if (!node.HasChildren && node.Tag is Relation)
                        {
                            LoadTreeLevel(node, node.Tag as Relation, (node.Tag as Relation).ChildThing);
                        }

                        if (node.HasChildren && (node.Tag as Relation).Equals(field.Relation))
                        {
                            root = node;
                            break;
                        }
                    }

                    for (int i = 0; i < root.Nodes.Count; ++i)
                    {
                        TreeNodeAdv n = root.Nodes[i];
                        foreach (var enumRelation in field.Enumerations)
                        {
                            // Matching here is by reference, so the stored Relation and Scalar
                            // objects must be the same instances the tree nodes carry in their
                            // Tags.
                            if ((object)enumRelation == n.Tag)
                            {
                                if (!levels.ContainsKey(n.Level))
                                {
                                    levels.Add(n.Level, new List<TreeNodeAdv>());
                                }
                                levels[n.Level].Add(n);
                            }
                        }
                        foreach (Scalar scalarField in field.ScalarFields.Values)
                        {
                            if ((object)scalarField == n.Tag)
                            {
                                if (!levels.ContainsKey(n.Level))
                                {
                                    levels.Add(n.Level, new List<TreeNodeAdv>());
                                }
                                levels[n.Level].Add(n);
                            }
                        }
                    }
                    field = field.Child;
                }
            }

            // arr holds the per-level lists in the dictionary's enumeration order rather than
            // sorted by level number, and the loop walks it from the last list back to the first.
            List<TreeNodeAdv>[] arr = new List<TreeNodeAdv>[levels.Count];
            levels.Values.CopyTo(arr, 0);

            for (int i = levels.Count - 1; i >= 0; --i)
            {
                foreach (var node in arr[i])
                {
                    // The add handler acts on SelectedNode and clears it afterwards, so each node
                    // is selected just before its own call.
                    treeViewAdv1.SelectedNode = node;
                    buttonAdv1_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Rebuilds the selection from the list entries. An entry at level 1 goes straight into the
        /// root scalar or enumeration collections; a deeper entry yields a chain of SelectedFields,
        /// one per ancestor relation, and the topmost newly made field is added with the next
        /// index.
        /// </summary>
        private void FillSelectedFields()
        {
            _selectedFields = new SelectedFields(_rootThing);
            _alreadySelectedNodes.Clear();
            int fieldIndex = 0;
            foreach (ListBoxItem lbi in _listBoxItems.Values)
            {
                TreeNodeAdv node = lbi.Node;
                if (node.Level > 1)
                {
                    var tmpList = new List<SelectedField>();
                    // Trace for City under Address under Customer (levels 3, 2, 1): the first step
                    // makes the field for Address and stores City in it; the second makes the
                    // field for Customer and links Address's field as its child; the loop stops at
                    // level 1, so Customer's field is added.
                    while (node.Level > 1)
                    {
                        var tmpField = new SelectedField(node.Parent.Tag as Relation);
                        bool selectedFieldExists = false;
                        // A parent already met in an earlier entry reuses its SelectedField, so a
                        // second entry under the same path only adds its scalar or enumeration to
                        // that field and adds nothing new to _selectedFields.
                        if (_alreadySelectedNodes.ContainsKey(node.Parent))
                        {
                            tmpField = _alreadySelectedNodes[node.Parent];
                            selectedFieldExists = true;
                        }
                        else
                        {
                            _alreadySelectedNodes.Add(node.Parent, tmpField);
                        }

                        if (node.Tag is Scalar)
                        {
                            // Each key is the count before adding, so scalars get keys 0, 1, 2 in
                            // list order.
                            tmpField.ScalarFields.Add(tmpField.ScalarFields.Count, node.Tag as Scalar);
                        }
                        else if (node.Tag is Relation && (node.Tag as Relation).ChildThing.ThingType == ThingType.Enumeration)
                        {
                            tmpField.Enumerations.Add(node.Tag as Relation);
                        }
                        // Only a newly made field is linked to the field below it and kept in
                        // tmpList.
                        if (tmpList.Count > 0 && !selectedFieldExists)
                        {
                            tmpField.AddChildSelectedField(tmpList[tmpList.Count - 1]);
                        }
                        if (!selectedFieldExists)
                        {
                            tmpList.Add(tmpField);
                        }
                        node = node.Parent;
                    }
                    if (tmpList.Count > 0)
                    {
                        _selectedFields.Add(tmpList[tmpList.Count - 1], ++fieldIndex);
                    }
                }
                else
                {
                    if (node.Tag is Scalar)
                    {
                        _selectedFields.RootThingScalarFields.Add(_selectedFields.RootThingScalarFields.Count, node.Tag as Scalar);
                    }
                    else if (node.Tag is Relation)
                    {
                        // Any level-1 relation lands here; BeforeSelect lets only relations to
                        // enumerations be chosen.
                        _selectedFields.RootThingEnumerations.Add(node.Tag as Relation);
                    }
                }
            }

            // sort Data Fields by levels of complexity
            List<SelectedField> tmp = new List<SelectedField>();
            // Insertion sort by Length, largest first: each field goes before the first one whose
            // Length is not greater, otherwise to the end, so lengths 2, 3, 2 end as 3, 2 (newer),
            // 2 (older). Setting i to tmp.Count ends the scan.
            foreach (SelectedField sf in _selectedFields.SelectedFieldsList)
            {
                if (tmp.Count == 0)
                {
                    tmp.Add(sf);
                    continue;
                }
                int i = 0;
                while (i < tmp.Count)
                {
                    if (sf.Length >= tmp[i].Length)
                    {
                        tmp.Insert(i, sf);
                        i = tmp.Count;
                    }
                    else if (i + 1 >= tmp.Count)
                    {
                        tmp.Add(sf);
                        i = tmp.Count;
                    }
                    i++;
                }
            }
            _selectedFields.SelectedFieldsList = tmp;
        }

        /// <summary>
        /// Builds level 1 from the root Thing, then fills each level-1 relation one level deeper so
        /// those nodes show an expander.
        /// </summary>
        private void PopulateTree()
        {
            treeViewAdv1.Nodes.Clear();
            _loadedNodes.Clear();
            LoadTreeLevel(treeViewAdv1.Root, null, _rootThing);
            foreach (TreeNodeAdv node in treeViewAdv1.Nodes)
            {
                if (node.Tag is Relation)
                {
                    Relation r = node.Tag as Relation;
                    // When the root is the child end of the relation, its parent end is loaded, so
                    // the branch shows the Thing at the other end.
                    if (_rootThing == r.ChildThing)
                    {
                        LoadTreeLevel(node, r, r.ParentThing);
                    }
                    else
                    {
                        LoadTreeLevel(node, r, r.ChildThing);
                    }
                }
            }
        }

        /// <summary>
        /// Adds child nodes under node for thing: one per related relation, then one per scalar.
        /// Callers pass only the tree root or a node without children, since relation children are
        /// not checked for duplicates.
        /// </summary>
        private void LoadTreeLevel(TreeNodeAdv node, Relation nodeRelation, Thing thing)
        {
            // The tree root always loads the root Thing, whatever was passed in.
            if (node.Parent == null)
            {
                thing = _rootThing;
            }
            else
            {
                Relation r = node.Tag as Relation;
                // _previousThing is set only when an enumeration is reached. If it matches this
                // relation's child end, the parent end is loaded instead; an enumeration handed in
                // stays a leaf, so a second relation to the same enumeration is one too.
                if (r != null && thing.ThingType != ThingType.Enumeration && _previousThing == r.ChildThing)
                {
                    thing = r.ParentThing;
                }
            }

            // An enumeration adds no children, so its node stays a leaf.
            if (thing.ThingType == ThingType.Enumeration)
            {
                _previousThing = thing;
                return;
            }

            foreach (Relation r in thing.RelatedThings.Values)
            {
                // The relation the node itself stands for is skipped, so a branch does not list
                // the way straight back, unless both ends of that relation are the same Thing.
                if (nodeRelation == null || nodeRelation != r || r.ChildThing.Id == r.ParentThing.Id)
                {
                    Thing childThing = GenericUtils.GetRelatedThing(thing, r);
                    // The node text comes from ClassUtils.GetPropertyName for the Thing that
                    // GenericUtils returns for this relation; the Tag keeps the Relation for later
                    // matching.
                    TreeNodeAdv child = new TreeNodeAdv(ClassUtils.GetPropertyName(childThing, r));
                    child.Tag = r;
                    node.Nodes.Add(child);
                }
            }
            foreach (Scalar scalarField in thing.ScalarFields.Values)
            {
                TreeNodeAdv sf = new TreeNodeAdv(scalarField.Name);
                sf.Tag = scalarField;
                if (node.Nodes.Count > 0)
                {
                    var alreadyListed = false;
                    // Expanding and restoring a selection load only levels not loaded yet; this
                    // Id check also keeps a scalar from being listed twice. The flag is true when
                    // a match is found.
                    for (int i = 0; i < node.Nodes.Count; ++i)
                    {
                        TreeNodeAdv n = node.Nodes[i];
                        if (n.Tag is Scalar && scalarField.Id == (n.Tag as Scalar).Id)
                        {
                            alreadyListed = true;
                            i = node.Nodes.Count + 1;
                        }
                    }
                    if (!alreadyListed)
                    {
                        node.Nodes.Add(sf);
                    }
                }
                else
                {
                    node.Nodes.Add(sf);
                }
            }
        }

        /// <summary>
        /// Joins node texts from level 1 down to node with " &gt; ": City at level 3 under Address
        /// and Customer gives "Customer &gt; Address &gt; City". A node at level 0 gives an empty
        /// string.
        /// </summary>
        private string CreateDisplayString(TreeNodeAdv node)
        {
            string retVal = "";
            int levels = node.Level;
            while (levels > 0)
            {
                if (retVal == "")
                {
                    retVal = node.Text;
                }
                else
                {
                    retVal = node.Text + " > " + retVal;
                }
                node = node.Parent;
                levels--;
            }
            return retVal;
        }

        /// <summary>
        /// Only a relation to an enumeration counts as an end; scalar nodes always pass. Only the
        /// first of the selected nodes is checked, and cancelling also clears SelectedNode.
        /// </summary>
        private void treeViewAdv1_BeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            //this is disallowing selection of a non-end field
            if (args.SelectedNodes.Count > 0 && args.SelectedNodes[0].Tag is Relation)
            {
                Relation r = args.SelectedNodes[0].Tag as Relation;
                if (r.ChildThing.ThingType != ThingType.Enumeration)
                {
                    treeViewAdv1.SelectedNode = null;
                    args.Cancel = true;
                    return;
                }
            }
        }

        private void treeViewAdv1_BeforeExpand(object sender, TreeViewAdvCancelableNodeEventArgs e)
        {
            string s = CreateDisplayString(e.Node);
            // Each expansion path loads its grandchildren only once, so child relations show an
            // expander before they are opened. A child whose level is already loaded (when a
            // selection was restored) is skipped.
            if (!e.Node.Expanded && !_loadedNodes.Contains(s))
            {
                _loadedNodes.Add(s);
                foreach (TreeNodeAdv node in e.Node.Nodes)
                {
                    if (node.Tag is Relation && !node.HasChildren)
                    {
                        Relation r = node.Tag as Relation;
                        LoadTreeLevel(node, r, r.ChildThing);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the selected node as a list entry unless its path is already listed. Selection is
        /// cleared in every case, and LoadSelectedFields relies on this handler reading
        /// SelectedNode.
        /// </summary>
        private void buttonAdv1_Click(object sender, EventArgs e)
        {
            if (treeViewAdv1.SelectedNode != null)
            {
                string n = CreateDisplayString(treeViewAdv1.SelectedNode);
                if (!_listBoxItems.ContainsKey(n))
                {
                    ListBoxItem lbi = new ListBoxItem(n, treeViewAdv1.SelectedNode);
                    listBox1.Items.Add(lbi);
                    listBox1.DisplayMember = "Name";
                    _listBoxItems.Add(n, lbi);
                    // A scalar whose Id is a key of the root Thing's ScalarFields counts toward
                    // RootThingScalarSelected.
                    if (lbi.Node.Tag as Scalar != null && _rootThing.ScalarFields.ContainsKey((lbi.Node.Tag as Scalar).Id))
                    {
                        _rootThingScalars++;
                    }
                }
            }
            treeViewAdv1.SelectedNode = null;
        }

        /// <summary>
        /// Removes the selected entry, lowering the counter by the same Id test used when adding.
        /// The entry is dropped from _listBoxItems by its Name, the path text it was created with,
        /// so that path can be added again.
        /// </summary>
        private void buttonAdv2_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                Scalar sf = (listBox1.SelectedItem as ListBoxItem).Node.Tag as Scalar;
                if (sf != null && _rootThing.ScalarFields.ContainsKey(sf.Id))
                {
                    _rootThingScalars--;
                }
                string n = (listBox1.SelectedItem as ListBoxItem).Name;
                listBox1.Items.Remove(listBox1.SelectedItem);
                _listBoxItems.Remove(n);
            }
        }

        /// <summary>
        /// Sizes the tree and list from the parent's height but centres the buttons on this
        /// control's own height: at height 488 the add button sits at y 214 and the remove button
        /// at y 274.
        /// </summary>
        private void StuffSelector_SizeChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                treeViewAdv1.Height = this.Parent.Height - 64;
                listBox1.Height = this.Parent.Height - 54;
                buttonAdv1.Location = new Point(buttonAdv1.Location.X, (this.Height / 2) - 30);
                buttonAdv2.Location = new Point(buttonAdv2.Location.X, (this.Height / 2) + 30);
            }
        }

        /// <summary>
        /// Same layout as StuffSelector_SizeChanged, run when docking changes.
        /// </summary>
        private void StuffSelector_DockChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                treeViewAdv1.Height = this.Parent.Height - 64;
                listBox1.Height = this.Parent.Height - 54;
                buttonAdv1.Location = new Point(buttonAdv1.Location.X, (this.Height / 2) - 30);
                buttonAdv2.Location = new Point(buttonAdv2.Location.X, (this.Height / 2) + 30);
            }
        }

        /// <summary>
        /// A double-click in the tree adds whatever node is selected; a cancelled selection leaves
        /// nothing to add.
        /// </summary>
        private void treeViewAdv1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            buttonAdv1_Click(sender, new EventArgs());
        }

        /// <summary>
        /// A double-click in the list removes the selected entry.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            buttonAdv2_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Designer layout: places the controls inside the gradient panel and wires the button
        /// clicks, both double-clicks, the tree's BeforeSelect and BeforeExpand, and this control's
        /// DockChanged and SizeChanged to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.gradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.lblRootThing = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonAdv2 = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdv1 = new Syncfusion.Windows.Forms.ButtonAdv();
            this.treeViewAdv1 = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdv1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblRootThing);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.listBox1);
            this.gradientPanel1.Controls.Add(this.buttonAdv2);
            this.gradientPanel1.Controls.Add(this.buttonAdv1);
            this.gradientPanel1.Controls.Add(this.treeViewAdv1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(755, 488);
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblRootThing
            // 
            this.lblRootThing.AutoSize = true;
            this.lblRootThing.BackColor = System.Drawing.Color.Transparent;
            this.lblRootThing.Location = new System.Drawing.Point(87, 11);
            this.lblRootThing.Name = "lblRootThing";
            this.lblRootThing.Size = new System.Drawing.Size(0, 13);
            this.lblRootThing.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(18, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Root Thing:";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(475, 35);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(249, 420);
            this.listBox1.TabIndex = 3;
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // buttonAdv2
            // 
            this.buttonAdv2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdv2.KeepFocusRectangle = false;
            this.buttonAdv2.Location = new System.Drawing.Point(362, 251);
            this.buttonAdv2.Name = "buttonAdv2";
            this.buttonAdv2.Size = new System.Drawing.Size(75, 23);
            this.buttonAdv2.TabIndex = 2;
            this.buttonAdv2.UseVisualStyle = true;
            this.buttonAdv2.Click += new System.EventHandler(this.buttonAdv2_Click);
            // 
            // buttonAdv1
            // 
            this.buttonAdv1.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdv1.KeepFocusRectangle = false;
            this.buttonAdv1.Location = new System.Drawing.Point(362, 191);
            this.buttonAdv1.Name = "buttonAdv1";
            this.buttonAdv1.Size = new System.Drawing.Size(75, 23);
            this.buttonAdv1.TabIndex = 1;
            this.buttonAdv1.UseVisualStyle = true;
            this.buttonAdv1.Click += new System.EventHandler(this.buttonAdv1_Click);
            // 
            // treeViewAdv1
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.treeViewAdv1.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.treeViewAdv1.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewAdv1.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.treeViewAdv1.HelpTextControl.Name = "helpText";
            this.treeViewAdv1.HelpTextControl.Size = new System.Drawing.Size(55, 16);
            this.treeViewAdv1.HelpTextControl.TabIndex = 0;
            this.treeViewAdv1.HelpTextControl.Text = "help text";
            this.treeViewAdv1.HideSelection = false;
            this.treeViewAdv1.InactiveSelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Highlight);
            this.treeViewAdv1.InactiveSelectedNodeForeColor = System.Drawing.SystemColors.HighlightText;
            this.treeViewAdv1.Location = new System.Drawing.Point(18, 35);
            this.treeViewAdv1.Name = "treeViewAdv1";
            this.treeViewAdv1.Size = new System.Drawing.Size(312, 410);
            this.treeViewAdv1.TabIndex = 0;
            this.treeViewAdv1.Text = "treeViewAdv1";
            this.treeViewAdv1.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeViewAdv1.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewAdv1.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.treeViewAdv1.ToolTipControl.Name = "toolTip";
            this.treeViewAdv1.ToolTipControl.Size = new System.Drawing.Size(46, 16);
            this.treeViewAdv1.ToolTipControl.TabIndex = 1;
            this.treeViewAdv1.ToolTipControl.Text = "toolTip";
            this.treeViewAdv1.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.treeViewAdv1_BeforeSelect);
            this.treeViewAdv1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewAdv1_MouseDoubleClick);
            this.treeViewAdv1.BeforeExpand += new Syncfusion.Windows.Forms.Tools.TreeViewAdvCancelableNodeEventHandler(this.treeViewAdv1_BeforeExpand);
            // 
            // StuffSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "StuffSelector";
            this.Size = new System.Drawing.Size(755, 488);
            this.DockChanged += new System.EventHandler(this.StuffSelector_DockChanged);
            this.SizeChanged += new System.EventHandler(this.StuffSelector_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdv1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
