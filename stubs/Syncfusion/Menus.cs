// Stand-in for the Syncfusion XP menus (BarManager, Bar, BarItem, ParentBarItem),
// written from the calls this project's code makes; only the members it uses.
// The bars are shown as real WinForms strips on the manager's form: a bar whose BarStyle has IsMainMenu
// becomes the form's MenuStrip, every other bar a ToolStrip; ParentBarItems become drop-down menu items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    /// <summary>
    /// Changes to Bars and to a bar's items call BarManager.Refresh, which drops the strips of
    /// removed bars or of bars whose main-menu flag changed, creates the missing strips and refills
    /// every strip's items from scratch. A change to a ParentBarItem's items refills only the
    /// drop-downs of that item's existing views. Each BarItem keeps the strip items made for it in
    /// Views and applies every property change to all of them. Clear takes a strip item out of its
    /// BarItem's Views before disposing it, and a click on any view raises the item's Click.
    /// </summary>
    [Flags]
    public enum BarStyle { None = 0, IsMainMenu = 1 }

    /// <summary>A command item of a bar or menu; every strip item made for it follows its properties.</summary>
    public class BarItem : Component
    {
        string _text, _tooltip;
        bool _enabled = true, _visible = true;
        Image _image;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        internal Size MinSize;

        public BarItem() { }
        public BarItem(string text) { _text = text; }

        public BarManager Manager { get; set; }
        public string Text { get { return _text; } set { _text = value; Update(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Update(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Update(); } }
        public Image Image { get { return _image; } set { _image = value; Update(); } }
        public string Tooltip { get { return _tooltip; } set { _tooltip = value; Update(); } }

        public event EventHandler Click;

        /// <summary>Raises Click, as a click on the item's menu entry or button does.</summary>
        public void PerformClick() { OnClick(EventArgs.Empty); }

        protected virtual void OnClick(EventArgs e) { if (Click != null) Click(this, e); }

        void Update() { foreach (ToolStripItem v in Views) Apply(v); }

        internal void Apply(ToolStripItem v)
        {
            bool button = !(v is ToolStripMenuItem);
            v.Text = _text;
            v.Enabled = _enabled;
            v.Available = _visible;
            v.Image = _image;
            v.ToolTipText = _tooltip ?? (button ? _text : null);
            if (button) v.DisplayStyle = _image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            if (button && !MinSize.IsEmpty)
            {
                v.AutoSize = true;
                Size p = v.GetPreferredSize(Size.Empty);
                if (p.Width < MinSize.Width || p.Height < MinSize.Height)
                {
                    v.AutoSize = false;
                    v.Size = new Size(Math.Max(p.Width, MinSize.Width), Math.Max(p.Height, MinSize.Height));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (ToolStripItem v in Views.ToArray()) v.Dispose();
            Views.Clear();
            base.Dispose(disposing);
        }
    }

    /// <summary>A list of bar items that tells its owner when it changes.</summary>
    public class BarItems : Collection<BarItem>
    {
        internal Action Changed;
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, BarItem item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        void OnChanged() { if (Changed != null) Changed(); }
    }

    /// <summary>A menu item with sub items (shown as a drop-down).</summary>
    public class ParentBarItem : BarItem
    {
        public ParentBarItem() { Items = new BarItems(); Items.Changed = RebuildViews; }
        public ParentBarItem(string text) : this() { Text = text; }
        public BarItems Items { get; private set; }

        void RebuildViews()
        {
            foreach (ToolStripItem v in Views)
            {
                var dd = v as ToolStripDropDownItem;
                if (dd != null) BarManager.Fill(dd.DropDownItems, Items, true);
            }
        }
    }

    public class Bar
    {
        BarStyle _style;
        public Bar() { Items = new BarItems(); Items.Changed = () => { if (Manager != null) Manager.Refresh(); }; }
        public Bar(BarManager manager, string barName) : this() { Manager = manager; BarName = barName; Caption = barName; }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Caption { get; set; }
        public BarStyle BarStyle { get { return _style; } set { _style = value; if (Manager != null) Manager.Refresh(); } }
        public BarItems Items { get; private set; }
        internal bool IsMainMenu { get { return (_style & BarStyle.IsMainMenu) != 0; } }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager _manager;
        internal Bars(BarManager manager) { _manager = manager; }
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = _manager; _manager.Refresh(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _manager.Refresh(); }
        protected override void SetItem(int index, Bar item) { base.SetItem(index, item); item.Manager = _manager; _manager.Refresh(); }
        protected override void ClearItems() { base.ClearItems(); _manager.Refresh(); }
    }

    /// <summary>Keeps the bars of a form; each bar is shown as a MenuStrip (main menu) or ToolStrip on Form.</summary>
    public class BarManager : Component
    {
        Form _form;
        readonly Dictionary<Bar, ToolStrip> _strips = new Dictionary<Bar, ToolStrip>();

        public BarManager() { Bars = new Bars(this); }
        public BarManager(Form form) : this() { Form = form; }
        public BarManager(IContainer container, Form form) : this(form) { if (container != null) container.Add(this); }

        public Bars Bars { get; private set; }
        public Form Form { get { return _form; } set { RemoveStrips(); _form = value; Refresh(); } }

        public void SetItemMinSize(BarItem item, Size size) { item.MinSize = size; foreach (ToolStripItem v in item.Views) item.Apply(v); }

        /// <summary>Builds the strips of all bars again (called whenever a bar or its items change).</summary>
        internal void Refresh()
        {
            if (_form == null || _form.IsDisposed) return;
            foreach (Bar gone in new List<Bar>(_strips.Keys))
                if (!Bars.Contains(gone) || (_strips[gone] is MenuStrip) != gone.IsMainMenu) RemoveStrip(gone);
            _form.SuspendLayout();
            foreach (Bar bar in Bars)
            {
                ToolStrip strip;
                if (!_strips.TryGetValue(bar, out strip))
                {
                    strip = bar.IsMainMenu ? new MenuStrip() : new ToolStrip();
                    strip.Text = bar.Caption;
                    strip.Dock = DockStyle.Top;
                    _strips[bar] = strip;
                    _form.Controls.Add(strip);
                    if (bar.IsMainMenu) _form.MainMenuStrip = (MenuStrip)strip;
                }
                Fill(strip.Items, bar.Items, bar.IsMainMenu);
            }
            // the outermost control is the one with the highest index: tool bars below the menu bar
            for (int i = Bars.Count - 1; i >= 0; i--) if (!Bars[i].IsMainMenu) _strips[Bars[i]].SendToBack();
            for (int i = Bars.Count - 1; i >= 0; i--) if (Bars[i].IsMainMenu) _strips[Bars[i]].SendToBack();
            _form.ResumeLayout(true);
        }

        void RemoveStrip(Bar bar)
        {
            ToolStrip strip = _strips[bar];
            _strips.Remove(bar);
            Clear(strip.Items);
            if (_form != null && _form.MainMenuStrip == strip) _form.MainMenuStrip = null;
            strip.Dispose();
        }

        void RemoveStrips() { foreach (Bar b in new List<Bar>(_strips.Keys)) RemoveStrip(b); }

        internal static void Fill(ToolStripItemCollection target, BarItems items, bool menu)
        {
            Clear(target);
            foreach (BarItem item in items)
            {
                ToolStripItem v;
                var parent = item as ParentBarItem;
                if (menu) v = new ToolStripMenuItem();
                else if (parent != null) v = new ToolStripDropDownButton();
                else v = new ToolStripButton();
                v.Tag = item;
                item.Views.Add(v);
                item.Apply(v);
                v.Click += delegate { item.PerformClick(); };
                if (parent != null) Fill(((ToolStripDropDownItem)v).DropDownItems, parent.Items, true);
                target.Add(v);
            }
        }

        static void Clear(ToolStripItemCollection target)
        {
            var old = new List<ToolStripItem>();
            foreach (ToolStripItem v in target) old.Add(v);
            target.Clear();
            foreach (ToolStripItem v in old)
            {
                var item = v.Tag as BarItem;
                if (item != null) item.Views.Remove(v);
                var dd = v as ToolStripDropDownItem;
                if (dd != null) Clear(dd.DropDownItems);
                v.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RemoveStrips();
            base.Dispose(disposing);
        }
    }
}
