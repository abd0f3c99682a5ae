// Stand-in for the Syncfusion Windows Forms tool controls (gradient panel, adv buttons/check boxes, wizard, group bar, tree view) and Syncfusion.Drawing,
// written from the calls this project's code makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None = 0, Vertical = 1, Horizontal = 2, ForwardDiagonal = 3, BackwardDiagonal = 4, PathEllipse = 5, PathRectangle = 6 }
    public class BrushInfo
    {
        public BrushInfo(Color color) { BackColor = color; ForeColor = color; }
        public BrushInfo(GradientStyle style, Color foreColor, Color backColor) { GradientStyle = style; ForeColor = foreColor; BackColor = backColor; }
        public GradientStyle GradientStyle { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }
}

namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle { Default = 0, Office2003 = 1, Office2007 = 2, Office2007Outlook = 3, Metro = 4, Office2010 = 5 }
    public enum ButtonAppearance { Classic = 0, Metro = 1, Office2010 = 2 }
    public enum Office2007Theme { Blue = 0, Silver = 1, Black = 2, Managed = 3, Custom = 4 }
    public class ButtonAdv : Button
    {
        public ButtonAppearance Appearance { get; set; }
        public bool KeepFocusRectangle { get; set; }
        public bool UseVisualStyle { get; set; }
    }
    public class Office2007Form : Form { }
    public class FolderBrowser : Component { }
}

namespace Syncfusion.Windows.Forms.Tools
{
    using Syncfusion.Drawing;

    public class GradientPanel : Panel, ISupportInitialize
    {
        public BrushInfo BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public Border3DStyle Border3DStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum AutoLabelPosition { Left = 0, Top = 1, Above = 2, Right = 3 }
    public class AutoLabel : Label
    {
        public int DX { get; set; }
        public int DY { get; set; }
        public int Gap { get; set; }
        public Control LabeledControl { get; set; }
        public AutoLabelPosition Position { get; set; }
    }
    public class SuperLabel : Label { }
    public class TextBoxExt : TextBox
    {
        public Color BorderColor { get; set; }
        public string OverflowIndicatorToolTipText { get; set; }
    }
    public class IntegerTextBox : TextBoxExt { }
    public class NumericUpDownExt : NumericUpDown { }
    public enum CheckBoxAdvStyle { Default = 0, Office2007 = 1 }
    public enum RadioButtonAdvStyle { Default = 0, Office2007 = 1 }
    public class CheckBoxAdv : CheckBox, ISupportInitialize
    {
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
        public event EventHandler GroupCheckChanged;
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class ComboBoxAdv : ComboBox, ISupportInitialize
    {
        public bool AllowNewText { get; set; }
        public bool IgnoreThemeBackground { get; set; }
        public bool SuppressDropDownEvent { get; set; }
        public Syncfusion.Windows.Forms.VisualStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class ContextMenuStripEx : ContextMenuStrip { }
    public class RibbonControlAdv : Control { }
    public class FlowLayout : Component { }

    // ---- Wizard
    public class GridBagLayout : Component, ISupportInitialize
    {
        public Control ContainerControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class WizardContainer : Panel { }
    public class WizardControlPage : GradientPanel
    {
        public WizardControlPage() { }
        public WizardControlPage(IContainer container) { if (container != null) container.Add(this); }
        public bool BackVisible { get; set; }
        public bool CancelOverFinish { get; set; }
        public bool FinishVisible { get; set; }
        public bool FullPage { get; set; }
        public bool HelpVisible { get; set; }
        public bool NextEnabled { get; set; }
        public bool NextVisible { get; set; }
        public string Description { get; set; }
        public string LayoutName { get; set; }
        public string Title { get; set; }
        public WizardControlPage NextPage { get; set; }
        public WizardControlPage PreviousPage { get; set; }
        public event EventHandler PageLoad;
        public event CancelEventHandler ValidatePage;
    }
    public class WizardControl : UserControl, ISupportInitialize
    {
        public Syncfusion.Windows.Forms.ButtonAdv BackButton { get; } = new Syncfusion.Windows.Forms.ButtonAdv();
        public Syncfusion.Windows.Forms.ButtonAdv NextButton { get; } = new Syncfusion.Windows.Forms.ButtonAdv();
        public Syncfusion.Windows.Forms.ButtonAdv FinishButton { get; } = new Syncfusion.Windows.Forms.ButtonAdv();
        public Syncfusion.Windows.Forms.ButtonAdv CancelButton { get; } = new Syncfusion.Windows.Forms.ButtonAdv();
        public Syncfusion.Windows.Forms.ButtonAdv HelpButton { get; } = new Syncfusion.Windows.Forms.ButtonAdv();
        public bool BackButtonCausesValidation { get; set; }
        public Control Banner { get; set; }
        public Control BannerPanel { get; set; }
        public Control Title { get; set; }
        public Control Description { get; set; }
        public GridBagLayout GridBagLayout { get; } = new GridBagLayout();
        public WizardControlPage SelectedWizardPage { get; set; }
        public WizardContainer WizardPageContainer { get; set; }
        public WizardControlPage[] WizardPages { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // ---- GroupBar / GroupView
    public class GroupBarItem : Component
    {
        public Control Client { get; set; }
        public string Text { get; set; }
    }
    public class GroupBarItemCollection : List<GroupBarItem> { }
    public class GroupBar : Panel, ISupportInitialize
    {
        public GroupBarItemCollection GroupBarItems { get; } = new GroupBarItemCollection();
        public List<Control> Groups { get; } = new List<Control>();
        public int SelectedItem { get; set; }
        public GroupBarItem DefaultGroup { get; set; }
        public GroupBarItem SelectedGroup { get; set; }
        public string NavigationPaneText { get; set; }
        public Syncfusion.Windows.Forms.Office2007Theme Office2007ColorScheme { get; set; }
        public Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class GroupViewItem
    {
        public string Text { get; set; }
        public object Tag { get; set; }
    }
    public class GroupViewItemCollection : List<GroupViewItem> { }
    public class GroupView : UserControl
    {
        public bool ButtonView { get; set; }
        public ImageList LargeImageList { get; set; }
        public ImageList SmallImageList { get; set; }
        public GroupViewItemCollection GroupViewItems { get; } = new GroupViewItemCollection();
        public int SelectedItem { get; set; }
        public event EventHandler GroupViewItemSelected;
        // used by Toolbox.cs (project-specific members, see report)
        public string Type { get; set; }
        public object List { get; set; }
        public string Description { get; set; }
    }

    // ---- TreeViewAdv
    public class TreeNodeAdvCollection : IEnumerable
    {
        readonly List<TreeNodeAdv> _list = new List<TreeNodeAdv>();
        readonly TreeNodeAdv _owner;
        internal TreeNodeAdvCollection(TreeNodeAdv owner) { _owner = owner; }
        public int Count { get { return _list.Count; } }
        public TreeNodeAdv this[int index] { get { return _list[index]; } }
        public int Add(TreeNodeAdv node) { node.Parent = _owner; _list.Add(node); return _list.Count - 1; }
        public void Clear() { _list.Clear(); }
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }
    public class TreeNodeAdv
    {
        public TreeNodeAdv() { Nodes = new TreeNodeAdvCollection(this); }
        public TreeNodeAdv(string text) : this() { Text = text; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public TreeNodeAdvCollection Nodes { get; }
        public TreeNodeAdv Parent { get; internal set; }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public bool Expanded { get; set; }
    }
    public class TreeNodeAdvStyleInfo { public bool EnsureDefaultOptionedChild { get; set; } }
    public class StyleNamePair { public StyleNamePair(string name, TreeNodeAdvStyleInfo style) { } }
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
    public class TreeViewAdv : UserControl, ISupportInitialize
    {
        public TreeViewAdv() { Root = new TreeNodeAdv(); }
        public TreeNodeAdv Root { get; }
        public TreeNodeAdvCollection Nodes { get { return Root.Nodes; } }
        public TreeNodeAdv SelectedNode { get; set; }
        public StyleNamePairCollection BaseStylePairs { get; } = new StyleNamePairCollection();
        public Label HelpTextControl { get; } = new Label();
        public Label ToolTipControl { get; } = new Label();
        public bool HideSelection { get; set; }
        public BrushInfo InactiveSelectedNodeBackground { get; set; }
        public Color InactiveSelectedNodeForeColor { get; set; }
        public event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;
        public event TreeViewAdvCancelableNodeEventHandler BeforeExpand;
        public void BeginInit() { }
        public void EndInit() { }
    }
}
