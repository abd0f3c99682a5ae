// Stand-in for the Syncfusion docking tools (DockingManager, TabbedMDIManager, SuperToolTip, CaptionButton),
// written from what this project's code and its shell need; only those members.
// DockingManager lays docked controls out as tab groups in side panels with splitters on the host control;
// TabbedMDIManager shows the MDI children of a form maximized, with a strip of tabs over the MDI area.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockingStyle { Top, Bottom, Left, Right, Fill, Tabbed }

    public class DockVisibilityChangedEventArgs : EventArgs
    {
        public DockVisibilityChangedEventArgs(Control control) { Control = control; }
        public Control Control { get; private set; }
    }
    public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

    public class DockActivationChangedEventArgs : EventArgs
    {
        public DockActivationChangedEventArgs(Control control) { Control = control; }
        public Control Control { get; private set; }
    }
    public delegate void DockActivationChangedEventHandler(object sender, DockActivationChangedEventArgs arg);

    /// <summary>
    /// Docks controls on HostControl. A control docked against the host gets a new side panel (with a splitter)
    /// holding a tab group; one docked against a docked control joins that control's tab group (Tabbed, Fill)
    /// or gets a tab group beside it in the same side panel (Top, Bottom, Left, Right).
    /// </summary>
    public class DockingManager : Component
    {
        readonly Dictionary<Control, TabPage> _pages = new Dictionary<Control, TabPage>();
        readonly Dictionary<Control, bool> _enabled = new Dictionary<Control, bool>();
        readonly Dictionary<Control, Splitter> _splitters = new Dictionary<Control, Splitter>();
        readonly Dictionary<Control, TabControl> _groups = new Dictionary<Control, TabControl>();
        readonly Dictionary<Control, Size> _sizes = new Dictionary<Control, Size>();
        readonly ImageList _icons = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public DockingManager() { }
        public DockingManager(IContainer container) { if (container != null) container.Add(this); }

        public Control HostControl { get; set; }

        public event DockVisibilityChangedEventHandler DockVisibilityChanged;
        public event DockActivationChangedEventHandler DockControlActivated;

        public void SetEnableDocking(Control ctl, bool enable)
        {
            _enabled[ctl] = enable;
            if (!enable && _pages.ContainsKey(ctl)) Undock(ctl);
        }

        public bool GetEnableDocking(Control ctl) { bool e; return _enabled.TryGetValue(ctl, out e) && e; }

        public void SetDockLabel(Control ctl, string label) { ctl.Text = label; TabPage p; if (_pages.TryGetValue(ctl, out p)) p.Text = label; }

        public string GetDockLabel(Control ctl) { return ctl.Text; }

        public void SetDockIcon(Control ctl, Icon icon)
        {
            string key = "i" + ctl.GetHashCode();
            if (_icons.Images.ContainsKey(key)) _icons.Images.RemoveByKey(key);
            if (icon != null) _icons.Images.Add(key, icon.ToBitmap());
            TabPage p;
            if (_pages.TryGetValue(ctl, out p)) p.ImageKey = icon != null ? key : null;
        }

        /// <summary>Docks ctl against host (HostControl or an already docked control) with the given width/height.</summary>
        public void DockControl(Control ctl, Control host, DockingStyle style, int size)
        {
            // Unlike the library's docking panes, no caption bar, floating window or auto-hide is
            // made here: a docked control only ever becomes a tab page in a TabControl on a side
            // panel, and it can't be dragged to another place.
            if (HostControl == null) HostControl = host;
            if (_pages.ContainsKey(ctl)) Undock(ctl);
            _enabled[ctl] = true;
            var page = new TabPage(ctl.Text) { Tag = ctl };
            if (_icons.Images.ContainsKey("i" + ctl.GetHashCode())) page.ImageKey = "i" + ctl.GetHashCode();
            ctl.Dock = DockStyle.Fill;
            page.Controls.Add(ctl);
            _pages[ctl] = page;
            ctl.Enter += OnControlEnter;
            ctl.Disposed += OnControlDisposed;

            TabControl hostTabs;
            if (host != null && _groups.TryGetValue(host, out hostTabs))
            {
                if (style == DockingStyle.Tabbed || style == DockingStyle.Fill)
                {
                    _groups[ctl] = hostTabs;
                    hostTabs.TabPages.Add(page);
                    hostTabs.SelectedTab = page;
                    UpdateVisibility(hostTabs);
                    return;
                }
                Control side = hostTabs.Parent;
                var tabs = NewTabs(ctl, page, style, size);
                var sp = new Splitter { Dock = tabs.Dock };
                _splitters[tabs] = sp;
                side.Controls.Add(sp);
                side.Controls.Add(tabs);
                foreach (Control c in side.Controls) if (c.Dock == DockStyle.Fill) c.BringToFront();
                return;
            }
            Control owner = HostControl ?? host;
            var panel = new Panel { Dock = ToDock(style == DockingStyle.Tabbed ? DockingStyle.Left : style) };
            if (style == DockingStyle.Left || style == DockingStyle.Right) panel.Width = size; else panel.Height = size;
            panel.Controls.Add(NewTabs(ctl, page, DockingStyle.Fill, 0));
            var splitter = new Splitter { Dock = panel.Dock };
            _splitters[panel] = splitter;
            owner.SuspendLayout();
            owner.Controls.Add(panel);
            owner.Controls.Add(splitter);
            // the newest side panel lies inside the older ones; strips and the MDI area keep their places
            panel.BringToFront();
            splitter.BringToFront();
            BringCenterToFront(owner);
            owner.ResumeLayout(true);
        }

        internal static void BringCenterToFront(Control owner)
        {
            foreach (Control c in new List<Control>(EnumControls(owner))) if (c is MdiTabStrip) c.BringToFront();
            foreach (Control c in new List<Control>(EnumControls(owner))) if (c is MdiClient || c.Dock == DockStyle.Fill) c.BringToFront();
        }

        static IEnumerable<Control> EnumControls(Control owner) { foreach (Control c in owner.Controls) yield return c; }

        TabControl NewTabs(Control ctl, TabPage page, DockingStyle style, int size)
        {
            var tabs = new TabControl { Dock = ToDock(style), ImageList = _icons, Alignment = TabAlignment.Bottom };
            if (style == DockingStyle.Left || style == DockingStyle.Right) tabs.Width = size;
            else if (style != DockingStyle.Fill) tabs.Height = size;
            tabs.TabPages.Add(page);
            _groups[ctl] = tabs;
            tabs.SelectedIndexChanged += delegate
            {
                if (tabs.SelectedTab != null) OnDockControlActivated(new DockActivationChangedEventArgs((Control)tabs.SelectedTab.Tag));
            };
            return tabs;
        }

        static DockStyle ToDock(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                default: return DockStyle.Fill;
            }
        }

        public bool GetDockVisibility(Control ctl) { TabPage p; return _pages.TryGetValue(ctl, out p) && p.Parent != null; }

        /// <summary>Shows or hides a docked control (its tab leaves its group while hidden).</summary>
        public void SetDockVisibility(Control ctl, bool visible)
        {
            TabPage p;
            if (!_pages.TryGetValue(ctl, out p) || (p.Parent != null) == visible) return;
            TabControl tabs = _groups[ctl];
            if (visible) { tabs.TabPages.Add(p); tabs.SelectedTab = p; }
            else tabs.TabPages.Remove(p);
            UpdateVisibility(tabs);
            if (DockVisibilityChanged != null) DockVisibilityChanged(this, new DockVisibilityChangedEventArgs(ctl));
        }

        /// <summary>Brings the docked control's tab to the front and focuses it.</summary>
        public void ActivateControl(Control ctl)
        {
            TabPage p;
            if (!_pages.TryGetValue(ctl, out p)) return;
            if (p.Parent == null) SetDockVisibility(ctl, true);
            ((TabControl)p.Parent).SelectedTab = p;
            ctl.Focus();
            OnDockControlActivated(new DockActivationChangedEventArgs(ctl));
        }

        protected virtual void OnDockControlActivated(DockActivationChangedEventArgs e) { if (DockControlActivated != null) DockControlActivated(this, e); }

        void OnControlEnter(object sender, EventArgs e) { OnDockControlActivated(new DockActivationChangedEventArgs((Control)sender)); }

        void OnControlDisposed(object sender, EventArgs e) { if (_pages.ContainsKey((Control)sender)) Undock((Control)sender); }

        void Undock(Control ctl)
        {
            TabPage p = _pages[ctl];
            _pages.Remove(ctl);
            ctl.Enter -= OnControlEnter;
            ctl.Disposed -= OnControlDisposed;
            TabControl tabs = _groups[ctl];
            _groups.Remove(ctl);
            if (p.Parent != null) tabs.TabPages.Remove(p);
            if (!ctl.IsDisposed && ctl.Parent == p) p.Controls.Remove(ctl);
            UpdateVisibility(tabs);
        }

        void UpdateVisibility(TabControl tabs)
        {
            bool any = tabs.TabPages.Count > 0;
            tabs.Visible = any;
            Splitter sp;
            if (_splitters.TryGetValue(tabs, out sp)) sp.Visible = any;
            Control side = tabs.Parent;
            if (side == null || side == HostControl) return;
            bool sideVisible = false, fillShown = false;
            foreach (Control c in side.Controls)
            {
                var t = c as TabControl;
                if (t == null || t.TabPages.Count == 0) continue;
                sideVisible = true;
                if (!_splitters.ContainsKey(t)) fillShown = true;
            }
            // while the main group of a side is hidden, the first shown group beside it takes its room
            bool filled = fillShown;
            foreach (Control c in side.Controls)
            {
                var t = c as TabControl;
                Splitter tsp;
                if (t == null || !_splitters.TryGetValue(t, out tsp)) continue;
                bool take = !filled && t.TabPages.Count > 0;
                if (take && t.Dock != DockStyle.Fill) _sizes[t] = t.Size;
                if (!take && t.Dock == DockStyle.Fill) { t.Dock = tsp.Dock; t.Size = _sizes[t]; }
                if (take) t.Dock = DockStyle.Fill;
                tsp.Visible = t.TabPages.Count > 0 && !take;
                filled |= take;
            }
            side.Visible = sideVisible;
            if (_splitters.TryGetValue(side, out sp)) sp.Visible = sideVisible;
        }
    }

    /// <summary>The strip of document tabs shown by TabbedMDIManager over the MDI area.</summary>
    internal class MdiTabStrip : ToolStrip
    {
        public MdiTabStrip() { Dock = DockStyle.Top; GripStyle = ToolStripGripStyle.Hidden; RenderMode = ToolStripRenderMode.System; }
    }

    /// <summary>Shows the MDI children of the attached form maximized, one tab per child; a tab click activates it.</summary>
    public class TabbedMDIManager : Component
    {
        Form _parent;
        MdiTabStrip _strip;
        readonly Dictionary<Form, FormBorderStyle> _borders = new Dictionary<Form, FormBorderStyle>();

        public TabbedMDIManager() { }
        public TabbedMDIManager(IContainer container) { if (container != null) container.Add(this); }

        /// <summary>Renderer type of the tabs (kept; the tabs are drawn as plain buttons).</summary>
        public Type TabStyle { get; set; }
        public Form MdiParent { get { return _parent; } }
        public bool IsAttached { get { return _parent != null; } }

        public void AttachToMdiContainer(Form mdiParent)
        {
            if (_parent == mdiParent) return;
            if (_parent != null) DetachFromMdiContainer(_parent, false);
            _parent = mdiParent;
            mdiParent.IsMdiContainer = true;
            // One flat strip of buttons is built for all the MDI children; the library's manager
            // can also split the children into several horizontal or vertical tab groups, which
            // this stub doesn't do.
            _strip = new MdiTabStrip();
            mdiParent.Controls.Add(_strip);
            DockingManager.BringCenterToFront(mdiParent);
            mdiParent.MdiChildActivate += OnMdiChildActivate;
            foreach (Form child in mdiParent.MdiChildren) Track(child);
            Rebuild();
        }

        /// <summary>Ends the tabbed mode: children get their borders back and are shown as normal windows (cascaded if asked).</summary>
        public void DetachFromMdiContainer(Form mdiParent, bool cascade)
        {
            if (_parent != mdiParent || _parent == null) return;
            _parent.MdiChildActivate -= OnMdiChildActivate;
            _strip.Dispose();
            _strip = null;
            foreach (KeyValuePair<Form, FormBorderStyle> kv in _borders)
            {
                if (kv.Key.IsDisposed) continue;
                kv.Key.TextChanged -= OnChildChanged;
                kv.Key.FormClosed -= OnChildClosed;
                kv.Key.Dock = DockStyle.None;
                kv.Key.FormBorderStyle = kv.Value;
            }
            _borders.Clear();
            _parent = null;
            if (cascade) mdiParent.LayoutMdi(MdiLayout.Cascade);
        }

        void Track(Form child)
        {
            if (_borders.ContainsKey(child)) return;
            _borders[child] = child.FormBorderStyle;
            child.TextChanged += OnChildChanged;
            child.FormClosed += OnChildClosed;
            child.FormBorderStyle = FormBorderStyle.None;
            child.Dock = DockStyle.Fill;
        }

        void OnMdiChildActivate(object sender, EventArgs e)
        {
            foreach (Form child in _parent.MdiChildren) if (!child.IsDisposed) Track(child);
            Rebuild();
        }

        void OnChildChanged(object sender, EventArgs e) { Rebuild(); }

        void OnChildClosed(object sender, FormClosedEventArgs e)
        {
            var child = (Form)sender;
            child.TextChanged -= OnChildChanged;
            child.FormClosed -= OnChildClosed;
            _borders.Remove(child);
            Rebuild();
        }

        void Rebuild()
        {
            if (_strip == null) return;
            _strip.Items.Clear();
            Form active = _parent.ActiveMdiChild;
            foreach (Form child in _parent.MdiChildren)
            {
                if (child.IsDisposed || !_borders.ContainsKey(child)) continue;
                Form f = child;
                var tab = new ToolStripButton(f.Text) { Checked = f == active, CheckOnClick = false };
                tab.Click += delegate { f.Activate(); };
                _strip.Items.Add(tab);
            }
            // This close button is part of this stub's strip and always sits at its right end. It
            // is disabled while no child is active, and a click on it closes whichever child is
            // active then.
            var close = new ToolStripButton("\u00D7") { Alignment = ToolStripItemAlignment.Right, Enabled = active != null, ToolTipText = "Close" };
            close.Click += delegate { if (_parent != null && _parent.ActiveMdiChild != null) _parent.ActiveMdiChild.Close(); };
            _strip.Items.Add(close);
            _strip.Visible = _strip.Items.Count > 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _parent != null) DetachFromMdiContainer(_parent, false);
            base.Dispose(disposing);
        }
    }

    public class ToolTipItem { public string Text { get; set; } }

    public class ToolTipInfo
    {
        public ToolTipItem Header { get; } = new ToolTipItem();
        public ToolTipItem Body { get; } = new ToolTipItem();
        public ToolTipItem Footer { get; } = new ToolTipItem();
    }

    /// <summary>Shows a header/body/footer tool tip on controls (through a WinForms ToolTip).</summary>
    public class SuperToolTip : Component
    {
        readonly ToolTip _tip = new ToolTip();
        readonly Dictionary<Control, ToolTipInfo> _infos = new Dictionary<Control, ToolTipInfo>();

        public SuperToolTip() { }
        public SuperToolTip(IContainer container) { if (container != null) container.Add(this); }

        public void SetToolTip(Control control, ToolTipInfo info)
        {
            if (info == null) { _infos.Remove(control); _tip.SetToolTip(control, null); return; }
            _infos[control] = info;
            var parts = new List<string>();
            foreach (ToolTipItem i in new[] { info.Header, info.Body, info.Footer }) if (!string.IsNullOrEmpty(i.Text)) parts.Add(i.Text);
            // The header, body and footer are joined as plain lines of one WinForms tool tip, with
            // empty parts dropped. The library's SuperToolTip draws them as separate formatted
            // sections.
            _tip.SetToolTip(control, string.Join(Environment.NewLine, parts.ToArray()));
        }

        public ToolTipInfo GetToolTip(Control control) { ToolTipInfo i; return _infos.TryGetValue(control, out i) ? i : null; }

        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// This class has no members here, unlike the library's caption button class, so nothing can be
    /// set on it or added to a pane's caption.
    /// </summary>
    public class CaptionButton { }
}
