// Stand-in for the Syncfusion Windows Forms tool controls (gradient panel, auto label, adv buttons, check
// boxes, combo box, wizard, group bar, group view, tree view) and Syncfusion.Drawing,
// written from the calls this project's code makes; plain WinForms controls underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    /// <summary>
    /// Imitates Syncfusion WinForms controls with plain WinForms controls. BrushInfo turns a style
    /// and two colours into a GDI+ brush that GradientPanel paints with. WizardControl shows one
    /// page at a time and sets and lays out its buttons from that page's flags. GroupBar rebuilds
    /// its header buttons and docked clients whenever its lists change. GroupView wraps a ListBox,
    /// and TreeViewAdv mirrors its node tree into TreeNodes whose Tag points back to the node.
    /// </summary>
    public enum GradientStyle { None = 0, Vertical = 1, Horizontal = 2, ForwardDiagonal = 3, BackwardDiagonal = 4, PathEllipse = 5, PathRectangle = 6 }

    /// <summary>A solid colour or a two-colour gradient.</summary>
    public class BrushInfo
    {
        public BrushInfo(Color color) { BackColor = color; ForeColor = color; }
        public BrushInfo(GradientStyle style, Color foreColor, Color backColor) { GradientStyle = style; ForeColor = foreColor; BackColor = backColor; }
        public GradientStyle GradientStyle { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }

        internal Brush CreateBrush(System.Drawing.Rectangle r)
        {
            if (GradientStyle == GradientStyle.None || r.Width <= 0 || r.Height <= 0) return new SolidBrush(BackColor);
            if (GradientStyle == GradientStyle.PathEllipse || GradientStyle == GradientStyle.PathRectangle)
            {
                var path = new GraphicsPath();
                if (GradientStyle == GradientStyle.PathEllipse) path.AddEllipse(r); else path.AddRectangle(r);
                return new PathGradientBrush(path) { CenterColor = ForeColor, SurroundColors = new[] { BackColor } };
            }
            LinearGradientMode mode = GradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
                : GradientStyle == GradientStyle.Vertical ? LinearGradientMode.Vertical
                : GradientStyle == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.BackwardDiagonal;
            return new LinearGradientBrush(r, ForeColor, BackColor, mode);
        }
    }
}

namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle { Default = 0, Office2003 = 1, Office2007 = 2, Office2007Outlook = 3, Metro = 4, Office2010 = 5 }
    public enum ButtonAppearance { Classic = 0, Metro = 1, Office2010 = 2 }
    public enum Office2007Theme { Blue = 0, Silver = 1, Black = 2, Managed = 3, Custom = 4 }

    /// <summary>
    /// Appearance, KeepFocusRectangle and UseVisualStyle are only stored here and the button paints
    /// as a plain Button, unlike Syncfusion's ButtonAdv, which draws itself according to
    /// Appearance.
    /// </summary>
    public class ButtonAdv : Button
    {
        public ButtonAppearance Appearance { get; set; }
        public bool KeepFocusRectangle { get; set; }
        public bool UseVisualStyle { get; set; }
    }

    /// <summary>
    /// An empty subclass here, so the form keeps the standard Windows frame, unlike Syncfusion's
    /// Office2007Form, which draws its own Office-styled caption and border.
    /// </summary>
    public class Office2007Form : Form { }

    /// <summary>A folder chooser (over FolderBrowserDialog).</summary>
    public class FolderBrowser : Component
    {
        public FolderBrowser() { }
        public FolderBrowser(IContainer container) { if (container != null) container.Add(this); }
        public string Description { get; set; }
        public string DirectoryPath { get; set; }

        public DialogResult ShowDialog() { return ShowDialog(null); }
        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var d = new FolderBrowserDialog { Description = Description ?? "", SelectedPath = DirectoryPath ?? "" })
            {
                DialogResult r = d.ShowDialog(owner);
                if (r == DialogResult.OK) DirectoryPath = d.SelectedPath;
                return r;
            }
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    using Syncfusion.Drawing;

    /// <summary>A panel painted with a BrushInfo, with a border of BorderColor when BorderStyle is FixedSingle.</summary>
    public class GradientPanel : Panel, ISupportInitialize
    {
        BrushInfo _background;
        Color _borderColor = SystemColors.ControlDark;

        public GradientPanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public BrushInfo BackgroundColor { get { return _background; } set { _background = value; Invalidate(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Sunken;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_background == null) { base.OnPaintBackground(e); return; }
            using (Brush b = _background.CreateBrush(ClientRectangle)) e.Graphics.FillRectangle(b, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle == BorderStyle.FixedSingle)
                using (var p = new Pen(_borderColor)) e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum AutoLabelPosition { Left = 0, Top = 1, Above = 2, Right = 3 }

    /// <summary>A label that stays at (DX, DY) from its LabeledControl.</summary>
    public class AutoLabel : Label
    {
        Control _labeled;
        public AutoLabel() { AutoSize = true; }
        public int DX { get; set; }
        public int DY { get; set; }
        public int Gap { get; set; }
        public AutoLabelPosition Position { get; set; }
        public Control LabeledControl
        {
            get { return _labeled; }
            set
            {
                if (_labeled != null) _labeled.LocationChanged -= OnLabeledMoved;
                _labeled = value;
                if (_labeled != null) _labeled.LocationChanged += OnLabeledMoved;
            }
        }
        void OnLabeledMoved(object sender, EventArgs e) { Location = new Point(_labeled.Left + DX, _labeled.Top + DY); }
    }

    public class SuperLabel : Label { }

    public class TextBoxExt : TextBox
    {
        /// <summary>
        /// BorderColor is stored but never drawn in this stub, unlike Syncfusion's TextBoxExt,
        /// which paints its border with it.
        /// </summary>
        public Color BorderColor { get; set; }
        public string OverflowIndicatorToolTipText { get; set; }
    }

    /// <summary>A text box that takes digits (and a leading minus) only.</summary>
    public class IntegerTextBox : TextBoxExt
    {
        public long IntegerValue
        {
            get { long v; return long.TryParse(Text, out v) ? v : 0; }
            set { Text = value.ToString(); }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !(e.KeyChar == '-' && SelectionStart == 0)) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class NumericUpDownExt : NumericUpDown { }

    public enum CheckBoxAdvStyle { Default = 0, Office2007 = 1 }
    public enum RadioButtonAdvStyle { Default = 0, Office2007 = 1 }

    public class CheckBoxAdv : CheckBox, ISupportInitialize
    {
        /// <summary>
        /// The colour, size and offset properties are only stored and the box paints as a plain
        /// CheckBox, unlike Syncfusion's CheckBoxAdv, which draws its check mark and box with them.
        /// </summary>
        public Color BorderColor { get; set; }
        public Color GradientEnd { get; set; }
        public Color GradientStart { get; set; }
        public Color HotBorderColor { get; set; }
        public Color ShadowColor { get; set; }
        public Size ImageCheckBoxSize { get; set; }
        public Point ShadowOffset { get; set; }
        public CheckBoxAdvStyle Style { get; set; }
        public bool ThemesEnabled { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadioButtonAdv : RadioButton, ISupportInitialize
    {
        public Color BorderColor { get; set; }
        public Color GradientEnd { get; set; }
        public Color GradientStart { get; set; }
        public Color HotBorderColor { get; set; }
        public Color ShadowColor { get; set; }
        public Size ImageCheckBoxSize { get; set; }
        public Point ShadowOffset { get; set; }
        public RadioButtonAdvStyle Style { get; set; }
        public bool ThemesEnabled { get; set; }
        /// <summary>Raised when the button's checked state changes (so also when another in its group is checked).</summary>
        public event EventHandler GroupCheckChanged;
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (GroupCheckChanged != null) GroupCheckChanged(this, e);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ComboBoxAdv : ComboBox, ISupportInitialize
    {
        /// <summary>
        /// AllowNewText is only stored, so typing text that is not in the list is never blocked
        /// here, unlike Syncfusion's ComboBoxAdv when it is false.
        /// </summary>
        public bool AllowNewText { get; set; } = true;
        public bool IgnoreThemeBackground { get; set; }
        public bool SuppressDropDownEvent { get; set; }
        public Syncfusion.Windows.Forms.VisualStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ContextMenuStripEx : ContextMenuStrip
    {
        public ContextMenuStripEx() { }
        public ContextMenuStripEx(IContainer container) : base(container) { }
    }

    public class RibbonControlAdv : Control { }
    public class FlowLayout : Component { }

    #region Wizard

    /// <summary>The layout object of a WizardControl (the control lays its buttons out itself).</summary>
    public class GridBagLayout : Component, ISupportInitialize
    {
        public Control ContainerControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class WizardContainer : Panel { }

    /// <summary>One page of a WizardControl; its flags drive the wizard's buttons while it is shown.</summary>
    public class WizardControlPage : GradientPanel
    {
        bool _nextEnabled = true;
        string _description, _title;
        internal WizardControl Owner;

        public WizardControlPage() { }
        public WizardControlPage(IContainer container) { if (container != null) container.Add(this); }

        public bool BackVisible { get; set; } = true;
        public bool CancelOverFinish { get; set; }
        public bool FinishVisible { get; set; } = true;
        public bool FullPage { get; set; }
        public bool HelpVisible { get; set; } = true;
        public bool NextVisible { get; set; } = true;
        public bool NextEnabled { get { return _nextEnabled; } set { _nextEnabled = value; Refresh(); } }
        public string Description { get { return _description; } set { _description = value; Refresh(); } }
        public string Title { get { return _title; } set { _title = value; Refresh(); } }
        public string LayoutName { get; set; }
        public WizardControlPage NextPage { get; set; }
        public WizardControlPage PreviousPage { get; set; }

        /// <summary>Raised when the page becomes the current one.</summary>
        public event EventHandler PageLoad;
        /// <summary>Raised before the wizard leaves the page with Next; Cancel keeps it.</summary>
        public event CancelEventHandler ValidatePage;

        new void Refresh() { if (Owner != null && Owner.SelectedWizardPage == this) Owner.UpdateChrome(); }
        internal void RaisePageLoad() { if (PageLoad != null) PageLoad(this, EventArgs.Empty); }
        internal bool RaiseValidatePage()
        {
            var e = new CancelEventArgs();
            if (ValidatePage != null) ValidatePage(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// Shows one WizardControlPage at a time in WizardPageContainer, with Back / Next / Finish / Cancel / Help
    /// buttons along the bottom. It starts on the first of WizardPages when first shown; Next validates the
    /// page and goes to its NextPage, Back goes to its PreviousPage; Title and Description show the page's.
    /// </summary>
    public class WizardControl : UserControl, ISupportInitialize
    {
        WizardControlPage _selected;
        WizardControlPage[] _pages = new WizardControlPage[0];
        bool _started;

        public WizardControl()
        {
            foreach (ButtonAdv b in Buttons) { b.Size = new Size(75, 23); Controls.Add(b); }
            BackButton.Text = "< Back";
            NextButton.Text = "Next >";
            FinishButton.Text = "Finish";
            CancelButton.Text = "Cancel";
            HelpButton.Text = "Help";
            BackButton.Click += delegate { if (_selected != null && _selected.PreviousPage != null) SelectedWizardPage = _selected.PreviousPage; };
            NextButton.Click += delegate
            {
                if (_selected != null && _selected.NextPage != null && _selected.RaiseValidatePage()) SelectedWizardPage = _selected.NextPage;
            };
        }

        public ButtonAdv BackButton { get; } = new ButtonAdv();
        public ButtonAdv NextButton { get; } = new ButtonAdv();
        public ButtonAdv FinishButton { get; } = new ButtonAdv();
        public ButtonAdv CancelButton { get; } = new ButtonAdv();
        public ButtonAdv HelpButton { get; } = new ButtonAdv();
        ButtonAdv[] Buttons { get { return new[] { BackButton, NextButton, FinishButton, CancelButton, HelpButton }; } }

        public bool BackButtonCausesValidation { get { return BackButton.CausesValidation; } set { BackButton.CausesValidation = value; } }
        public Control Banner { get; set; }
        public Control BannerPanel { get; set; }
        public Control Title { get; set; }
        public Control Description { get; set; }
        public GridBagLayout GridBagLayout { get; } = new GridBagLayout();
        public WizardContainer WizardPageContainer { get; set; }

        public WizardControlPage[] WizardPages
        {
            get { return _pages; }
            set { _pages = value ?? new WizardControlPage[0]; foreach (WizardControlPage p in _pages) p.Owner = this; }
        }

        /// <summary>The page shown; setting it shows the page and raises its PageLoad (once shown).</summary>
        public WizardControlPage SelectedWizardPage
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (value != null) value.Owner = this;
                if (_started) ShowPage();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_started) return;
            _started = true;
            if (_pages.Length > 0) _selected = _pages[0];
            ShowPage();
        }

        void ShowPage()
        {
            foreach (WizardControlPage p in _pages) if (p != _selected) p.Visible = false;
            if (_selected != null)
            {
                if (WizardPageContainer != null && _selected.Parent == WizardPageContainer) _selected.Bounds = WizardPageContainer.ClientRectangle;
                _selected.Visible = true;
                _selected.BringToFront();
            }
            UpdateChrome();
            if (_selected != null) _selected.RaisePageLoad();
        }

        /// <summary>Shows the current page's title and description and sets the buttons from its flags.</summary>
        internal void UpdateChrome()
        {
            WizardControlPage p = _selected;
            if (p == null) return;
            if (Title != null) Title.Text = p.Title;
            if (Description != null) Description.Text = p.Description;
            BackButton.Visible = p.BackVisible;
            BackButton.Enabled = p.PreviousPage != null;
            NextButton.Visible = p.NextVisible;
            NextButton.Enabled = p.NextEnabled && p.NextPage != null;
            FinishButton.Visible = p.FinishVisible;
            HelpButton.Visible = p.HelpVisible;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int x = ClientSize.Width - 8;
            int y = ClientSize.Height - 8 - 23;
            for (int i = Buttons.Length - 1; i >= 0; i--)
            {
                ButtonAdv b = Buttons[i];
                if (!b.Visible && _started) continue;
                x -= b.Width;
                b.Location = new Point(x, y);
                b.BringToFront();
                x -= 6;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    #endregion

    #region GroupBar / GroupView

    public class GroupBarItem : Component
    {
        string _text;
        internal GroupBar Owner;
        public Control Client { get; set; }
        public string Text { get { return _text; } set { _text = value; if (Owner != null) Owner.Rebuild(); } }
    }

    /// <summary>A list that tells its GroupBar when it changes.</summary>
    public class GroupBarList<T> : Collection<T>
    {
        internal Action Changed;
        public void AddRange(T[] items) { foreach (T i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); if (Changed != null) Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); if (Changed != null) Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); if (Changed != null) Changed(); }
        protected override void ClearItems() { base.ClearItems(); if (Changed != null) Changed(); }
    }
    public class GroupBarItemCollection : GroupBarList<GroupBarItem> { }

    /// <summary>
    /// Outlook-style bar: a header button per group (GroupBarItems: Text + Client; Groups: controls with their
    /// Text); the selected group's client fills the space between the headers above and below it.
    /// </summary>
    public class GroupBar : Panel, ISupportInitialize
    {
        int _selected;
        readonly List<Button> _headers = new List<Button>();
        readonly List<Control> _clients = new List<Control>();

        public GroupBar()
        {
            GroupBarItems.Changed = Rebuild;
            Groups.Changed = Rebuild;
        }

        public GroupBarItemCollection GroupBarItems { get; } = new GroupBarItemCollection();
        /// <summary>Controls shown as further groups (their Text is the header).</summary>
        public GroupBarList<Control> Groups { get; } = new GroupBarList<Control>();
        public int SelectedItem { get { return _selected; } set { _selected = value; Rebuild(); } }
        public GroupBarItem DefaultGroup { get; set; }
        public GroupBarItem SelectedGroup { get; set; }
        public string NavigationPaneText { get; set; }
        /// <summary>
        /// Office2007ColorScheme and VisualStyle are only stored; the headers are always
        /// system-style Buttons here, unlike Syncfusion's GroupBar, which colours itself from them.
        /// </summary>
        public Syncfusion.Windows.Forms.Office2007Theme Office2007ColorScheme { get; set; }
        public Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }

        internal void Rebuild()
        {
            var entries = new List<KeyValuePair<string, Control>>();
            foreach (GroupBarItem i in GroupBarItems) { i.Owner = this; entries.Add(new KeyValuePair<string, Control>(i.Text, i.Client)); }
            foreach (Control c in Groups) entries.Add(new KeyValuePair<string, Control>(c.Text, c));
            SuspendLayout();
            foreach (Button h in _headers) { Controls.Remove(h); h.Dispose(); }
            _headers.Clear();
            // clients of groups taken out leave the bar
            foreach (Control old in _clients) if (!entries.Exists(kv => kv.Value == old) && old.Parent == this) Controls.Remove(old);
            _clients.Clear();
            int sel = Math.Max(0, Math.Min(_selected, entries.Count - 1));
            for (int i = 0; i < entries.Count; i++)
            {
                Control client = entries[i].Value;
                if (client != null)
                {
                    _clients.Add(client);
                    if (client.Parent != this) Controls.Add(client);
                    client.Dock = DockStyle.Fill;
                    client.Visible = i == sel;
                }
                int index = i;
                var header = new Button { Text = entries[i].Key, Dock = i <= sel ? DockStyle.Top : DockStyle.Bottom, Height = 24, FlatStyle = FlatStyle.System, TextAlign = ContentAlignment.MiddleLeft };
                header.Click += delegate { SelectedItem = index; };
                _headers.Add(header);
            }
            // docking goes from the highest index inwards, so the outermost header is sent to the back last
            for (int i = Math.Min(sel, _headers.Count - 1); i >= 0; i--) { Controls.Add(_headers[i]); _headers[i].SendToBack(); }
            for (int i = sel + 1; i < _headers.Count; i++) { Controls.Add(_headers[i]); _headers[i].SendToBack(); }
            foreach (KeyValuePair<string, Control> kv in entries) if (kv.Value != null) kv.Value.BringToFront();
            ResumeLayout(true);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupViewItem
    {
        public GroupViewItem() { }
        public GroupViewItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }
    public class GroupViewItemCollection : GroupBarList<GroupViewItem> { }

    /// <summary>A list of items; a click selects one and raises GroupViewItemSelected.</summary>
    public class GroupView : UserControl
    {
        readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.None };
        bool _syncing;

        public GroupView()
        {
            Controls.Add(_list);
            GroupViewItems.Changed = Reload;
            _list.SelectedIndexChanged += delegate
            {
                if (_syncing) return;
                if (GroupViewItemSelected != null) GroupViewItemSelected(this, EventArgs.Empty);
            };
            _list.MouseHover += delegate { OnMouseHover(EventArgs.Empty); };
            _list.BackColor = BackColor;
        }

        /// <summary>
        /// ButtonView and both image lists are ignored and items show as text rows of a ListBox,
        /// unlike Syncfusion's GroupView, which draws items with their images and as buttons when
        /// ButtonView is set.
        /// </summary>
        public bool ButtonView { get; set; }
        public ImageList LargeImageList { get; set; }
        public ImageList SmallImageList { get; set; }
        public GroupViewItemCollection GroupViewItems { get; } = new GroupViewItemCollection();
        /// <summary>Index of the selected item (-1 for none); setting it does not raise GroupViewItemSelected.</summary>
        public int SelectedItem
        {
            get { return _list.SelectedIndex; }
            set { _syncing = true; _list.SelectedIndex = value < _list.Items.Count ? value : -1; _syncing = false; }
        }
        public event EventHandler GroupViewItemSelected;

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); _list.BackColor = BackColor; }

        void Reload()
        {
            _syncing = true;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (GroupViewItem i in GroupViewItems) _list.Items.Add(i);
            _list.EndUpdate();
            _syncing = false;
        }
    }

    #endregion

    #region TreeViewAdv

    public class TreeNodeAdvCollection : IEnumerable
    {
        readonly List<TreeNodeAdv> _list = new List<TreeNodeAdv>();
        readonly TreeNodeAdv _owner;
        internal TreeNodeAdvCollection(TreeNodeAdv owner) { _owner = owner; }
        public int Count { get { return _list.Count; } }
        public TreeNodeAdv this[int index] { get { return _list[index]; } }
        public int Add(TreeNodeAdv node)
        {
            node.Parent = _owner;
            _list.Add(node);
            TreeNodeCollection view = _owner.ViewNodes;
            if (view != null) view.Add(node.CreateView(_owner.Tree));
            return _list.Count - 1;
        }
        public void Remove(TreeNodeAdv node)
        {
            if (!_list.Remove(node)) return;
            if (node.View != null) node.View.Remove();
            node.Parent = null;
        }
        public void Clear()
        {
            foreach (TreeNodeAdv n in _list) n.Parent = null;
            _list.Clear();
            TreeNodeCollection view = _owner.ViewNodes;
            if (view != null) view.Clear();
        }
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>A tree node; shown through a WinForms TreeNode once it is in a TreeViewAdv.</summary>
    public class TreeNodeAdv
    {
        string _text;
        internal TreeNode View;
        internal TreeViewAdv Tree;

        public TreeNodeAdv() { Nodes = new TreeNodeAdvCollection(this); }
        public TreeNodeAdv(string text) : this() { _text = text; }
        public string Text { get { return _text; } set { _text = value; if (View != null) View.Text = value; } }
        public object Tag { get; set; }
        public TreeNodeAdvCollection Nodes { get; private set; }
        public TreeNodeAdv Parent { get; internal set; }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public bool Expanded { get { return View != null && View.IsExpanded; } }

        /// <summary>The view collection children go into (the tree's own for the root).</summary>
        internal TreeNodeCollection ViewNodes { get { return Tree != null && Tree.Root == this ? Tree.Inner.Nodes : View != null ? View.Nodes : null; } }

        internal TreeNode CreateView(TreeViewAdv tree)
        {
            Tree = tree;
            View = new TreeNode(_text) { Tag = this };
            foreach (TreeNodeAdv c in Nodes) View.Nodes.Add(c.CreateView(tree));
            return View;
        }
    }

    public class TreeNodeAdvStyleInfo { public bool EnsureDefaultOptionedChild { get; set; } }
    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style) { Name = name; Style = style; }
        public string Name { get; private set; }
        public TreeNodeAdvStyleInfo Style { get; private set; }
    }
    public class StyleNamePairCollection : List<StyleNamePair> { }

    public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs
    {
        public List<TreeNodeAdv> SelectedNodes { get; } = new List<TreeNodeAdv>();
    }
    public class TreeViewAdvCancelableNodeEventArgs : CancelEventArgs
    {
        public TreeNodeAdv Node { get; set; }
    }
    public delegate void TreeNodeAdvBeforeSelectEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs e);
    public delegate void TreeViewAdvCancelableNodeEventHandler(object sender, TreeViewAdvCancelableNodeEventArgs e);

    /// <summary>A tree over a WinForms TreeView; Nodes is Root.Nodes (Root itself is not shown, Level 0).</summary>
    public class TreeViewAdv : UserControl, ISupportInitialize
    {
        internal readonly TreeView Inner = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public TreeViewAdv()
        {
            Root = new TreeNodeAdv { Tree = this };
            Controls.Add(Inner);
            Inner.BeforeSelect += (s, e) =>
            {
                if (BeforeSelect == null) return;
                var a = new TreeViewAdvCancelableSelectionEventArgs();
                if (e.Node != null) a.SelectedNodes.Add((TreeNodeAdv)e.Node.Tag);
                BeforeSelect(this, a);
                e.Cancel = a.Cancel;
            };
            Inner.BeforeExpand += (s, e) =>
            {
                if (BeforeExpand == null) return;
                var a = new TreeViewAdvCancelableNodeEventArgs { Node = (TreeNodeAdv)e.Node.Tag };
                BeforeExpand(this, a);
                e.Cancel = a.Cancel;
            };
            Inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
        }

        public TreeNodeAdv Root { get; private set; }
        public TreeNodeAdvCollection Nodes { get { return Root.Nodes; } }
        public TreeNodeAdv SelectedNode
        {
            get { return Inner.SelectedNode != null ? (TreeNodeAdv)Inner.SelectedNode.Tag : null; }
            set { Inner.SelectedNode = value != null ? value.View : null; }
        }
        public StyleNamePairCollection BaseStylePairs { get; } = new StyleNamePairCollection();
        public Label HelpTextControl { get; } = new Label();
        public Label ToolTipControl { get; } = new Label();
        public bool HideSelection { get { return Inner.HideSelection; } set { Inner.HideSelection = value; } }
        /// <summary>
        /// InactiveSelectedNodeBackground and InactiveSelectedNodeForeColor are only stored; the
        /// inner TreeView paints an unfocused selection in system colours, unlike Syncfusion's
        /// TreeViewAdv, which uses them.
        /// </summary>
        public BrushInfo InactiveSelectedNodeBackground { get; set; }
        public Color InactiveSelectedNodeForeColor { get; set; }
        public event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;
        public event TreeViewAdvCancelableNodeEventHandler BeforeExpand;
        public void BeginInit() { }
        public void EndInit() { }
    }

    #endregion
}
