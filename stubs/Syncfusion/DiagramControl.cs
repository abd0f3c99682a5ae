// Stand-in for the Syncfusion Essential Diagram controls (the Diagram control and the PaletteGroupBar),
// written from the calls this project's code makes and the behaviour its diagrams need.
// Diagram: paints the model, selects (click, Ctrl+click), moves the selection by dragging, deletes it with
// Delete, joins two nodes with the connector tools (Controller.ActivateTool), raises the node events on
// double-click and mouse enter/leave, takes drops, scrolls, and prints (PrintDocument).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;

namespace Syncfusion.Windows.Forms.Diagram.Controls
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class Diagram : UserControl, ISupportInitialize
    {
        Model _model;
        int _updates;
        Node _hover, _pressed, _connectFrom;
        PointF _last, _connectTo;
        bool _moved;
        Point _down;
        readonly Dictionary<Node, PointF> _startPins = new Dictionary<Node, PointF>();
        DragEventHandler _dragDrop;
        DragDropEffects _dragEffect;
        DiagramPrintDocument _printDocument;

        public Diagram()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = Color.White;
            View = new DiagramView(this);
            Controller = new DiagramController(View);
            View.SelectionList.Changed += delegate { Invalidate(); };
            Model = new Model();
        }
        public Diagram(IContainer container) : this() { if (container != null) container.Add(this); }

        /// <summary>The model shown; the instance set is the one returned.</summary>
        public Model Model
        {
            get { return _model; }
            set
            {
                if (_model != null && _model.ParentDiagram == this) _model.ParentDiagram = null;
                _model = value;
                if (value != null) value.ParentDiagram = this;
                View.SelectionList.Clear();
                _printDocument = null;
                Invalidate();
            }
        }
        public NodeCollection Nodes { get { return _model.Nodes; } }
        public DiagramEventSink EventSink { get { return _model.EventSink; } }
        public DiagramController Controller { get; private set; }
        public DiagramView View { get; private set; }
        /// <summary>
        /// LayoutManager is only stored in this stub; nothing here reads it or runs it, so setting
        /// it never arranges the nodes, unlike the Syncfusion Diagram, which lays out its model
        /// with the manager it is given.
        /// </summary>
        public DiagramLayoutManager LayoutManager { get; set; }
        public float ScrollGranularity { get; set; }
        /// <summary>
        /// ShowRulers is only stored in this stub and nothing reads it, so no rulers are ever
        /// painted, unlike the Syncfusion Diagram, which shows rulers along its edges when this is
        /// true.
        /// </summary>
        public bool ShowRulers { get; set; }
        public bool SmartSizeBox { get; set; }

        /// <summary>Stops painting until the matching EndUpdate (calls nest).</summary>
        public void BeginUpdate() { _updates++; }
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) Invalidate(); }

        /// <summary>The print document of this diagram (its page settings are the model's).</summary>
        public DiagramPrintDocument PrintDocument { get { return _printDocument ?? (_printDocument = CreatePrintDocument()); } }
        public DiagramPrintDocument CreatePrintDocument() { return new DiagramPrintDocument(this); }

        public void BeginInit() { }
        public void EndInit() { }

        PointF ToModel(Point client) { return new PointF(client.X - AutoScrollPosition.X, client.Y - AutoScrollPosition.Y); }

        /// <summary>The top-most node at a model point (shapes before connectors).</summary>
        internal Node GetNodeAtPoint(PointF p)
        {
            if (_model == null) return null;
            for (int pass = 0; pass < 2; pass++)
                for (int i = _model.Nodes.Count - 1; i >= 0; i--)
                {
                    Node n = _model.Nodes[i];
                    if (n.Visible && (n is ConnectorBase) == (pass == 1) && n.Contains(p)) return n;
                }
            return null;
        }

        #region Painting and scrolling

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (_model == null) return;
            RectangleF b = _model.Bounds;
            var min = new Size(Math.Max(0, (int)b.Right + 20), Math.Max(0, (int)b.Bottom + 20));
            if (min != AutoScrollMinSize) AutoScrollMinSize = min;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_updates > 0) return;
            Graphics g = e.Graphics;
            g.Clear(_model != null ? _model.BackgroundStyle.Color : BackColor);
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            DiagramGrid grid = View.Grid;
            if (grid.Visible && grid.HorizontalSpacing >= 2 && grid.VerticalSpacing >= 2)
                using (var p = new Pen(grid.Color))
                {
                    PointF o = View.Origin;
                    for (float x = o.X - o.X % grid.HorizontalSpacing; x < o.X + Width; x += grid.HorizontalSpacing) g.DrawLine(p, x, o.Y, x, o.Y + Height);
                    for (float y = o.Y - o.Y % grid.VerticalSpacing; y < o.Y + Height; y += grid.VerticalSpacing) g.DrawLine(p, o.X, y, o.X + Width, y);
                }
            if (_model == null) return;
            _model.Draw(g);
            g.SmoothingMode = SmoothingMode.None;
            using (var pen = new Pen(SystemColors.Highlight) { DashStyle = DashStyle.Dash })
                foreach (Node n in View.SelectionList)
                {
                    RectangleF r = n.BoundingRectangle;
                    r.Inflate(3, 3);
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    foreach (PointF c in new[] { r.Location, new PointF(r.Right, r.Y), new PointF(r.X, r.Bottom), new PointF(r.Right, r.Bottom) })
                        g.FillRectangle(SystemBrushes.Highlight, c.X - 2, c.Y - 2, 5, 5);
                }
            if (_connectFrom != null)
                using (var pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
                    g.DrawLine(pen, _connectFrom.CentralPort.Location, _connectTo);
        }

        #endregion

        #region Mouse and keyboard

        bool ConnectorTool { get { return Controller.ActiveTool == "LineTool" || Controller.ActiveTool == "OrgLineConnectorTool"; } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            PointF p = ToModel(e.Location);
            Node hit = GetNodeAtPoint(p);
            if (e.Button == MouseButtons.Left && ConnectorTool)
            {
                _connectFrom = hit is ConnectorBase ? null : hit;
                _connectTo = p;
            }
            else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                NodeCollection sel = View.SelectionList;
                if (hit == null) { if ((ModifierKeys & Keys.Control) == 0 && sel.Count > 0) sel.Clear(); }
                else if ((ModifierKeys & Keys.Control) != 0 && e.Button == MouseButtons.Left) { if (sel.Contains(hit)) sel.Remove(hit); else sel.Add(hit); }
                else if (!sel.Contains(hit)) { if (sel.Count > 0) sel.Clear(); sel.Add(hit); }
                if (hit != null) _model.EventSink.OnNodeClick(hit);
                if (e.Button == MouseButtons.Left)
                {
                    _pressed = hit;
                    _down = e.Location;
                    _last = p;
                    _moved = false;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PointF p = ToModel(e.Location);
            if (_connectFrom != null) { _connectTo = p; Invalidate(); }
            else if (_pressed != null && (e.Button & MouseButtons.Left) != 0)
            {
                if (!_moved && Math.Abs(e.X - _down.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - _down.Y) < SystemInformation.DragSize.Height) return;
                if (!_moved)
                {
                    _moved = true;
                    _startPins.Clear();
                    foreach (Node n in View.SelectionList) _startPins[n] = n.PinPoint;
                }
                float dx = p.X - _last.X, dy = p.Y - _last.Y;
                _last = p;
                foreach (Node n in View.SelectionList) n.PinPoint = new PointF(n.PinPoint.X + dx, n.PinPoint.Y + dy);
            }
            else
            {
                Node hit = GetNodeAtPoint(p);
                if (hit != _hover)
                {
                    if (_hover != null) _hover.DoMouseLeave();
                    _hover = hit;
                    if (hit != null) hit.DoMouseEnter();
                    Cursor = hit != null && !ConnectorTool ? Cursors.SizeAll : ConnectorTool ? Cursors.Cross : Cursors.Default;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_connectFrom != null)
            {
                Node target = GetNodeAtPoint(ToModel(e.Location));
                Node from = _connectFrom;
                _connectFrom = null;
                if (target != null && target != from && !(target is ConnectorBase))
                {
                    PointF a = from.CentralPort.Location, b = target.CentralPort.Location;
                    ConnectorBase c = Controller.ActiveTool == "OrgLineConnectorTool" ? (ConnectorBase)new OrgLineConnector(a, b) : new LineConnector(a, b);
                    from.CentralPort.TryConnect(c.TailEndPoint);
                    target.CentralPort.TryConnect(c.HeadEndPoint);
                    _model.AppendChild(c);
                }
                Controller.ActivateTool("SelectTool");
                Invalidate();
            }
            else if (_moved)
            {
                // a finished move is offered to the model's PropertyChanging handlers; a refused one goes back
                foreach (KeyValuePair<Node, PointF> kv in _startPins)
                {
                    Node n = kv.Key;
                    PointF now = n.PinPoint;
                    if (n.ParentGraph != _model) continue;
                    if (!_model.EventSink.OnPropertyChanging(new PropertyChangingEventArgs(n, "PinPoint", kv.Value, now))) n.PinPoint = kv.Value;
                    else _model.EventSink.OnPropertyChanged(new PropertyChangedEventArgs(n, "PinPoint", kv.Value, now));
                }
                _startPins.Clear();
            }
            _pressed = null;
            _moved = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (_hover != null) { _hover.DoMouseLeave(); _hover = null; }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            Node hit = GetNodeAtPoint(ToModel(e.Location));
            if (hit != null) hit.DoMouseDoubleClick();
            base.OnMouseDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && _model != null)
                foreach (Node n in new List<Node>(View.SelectionList)) if (n.ParentGraph == _model) _model.RemoveChild(n);
            if (e.KeyCode == Keys.Escape) { _connectFrom = null; Controller.ActivateTool("SelectTool"); Invalidate(); }
            base.OnKeyDown(e);
        }

        #endregion

        #region Drag and drop

        static DragDropData DropData(DragEventArgs e)
        {
            return e.Data != null && e.Data.GetDataPresent(typeof(DragDropData)) ? (DragDropData)e.Data.GetData(typeof(DragDropData)) : null;
        }

        /// <summary>
        /// Raised on a drop. Subscribing takes the drop over; without a subscriber the diagram adds a copy of
        /// the dragged palette node (DragDropData) at the drop point and selects it.
        /// </summary>
        public new event DragEventHandler DragDrop { add { _dragDrop += value; } remove { _dragDrop -= value; } }

        protected override void OnDragEnter(DragEventArgs e)
        {
            if (DropData(e) != null) e.Effect = DragDropEffects.Copy;
            base.OnDragEnter(e);
            _dragEffect = e.Effect;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.None) e.Effect = _dragEffect & e.AllowedEffect;
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (_dragDrop != null) { _dragDrop(this, e); return; }
            DragDropData data = DropData(e);
            if (data == null || data.Node == null || _model == null) return;
            Node n = data.Node.Clone();
            n.PinPoint = ToModel(PointToClient(new Point(e.X, e.Y)));
            _model.AppendChild(n);
            View.SelectionList.Clear();
            View.SelectionList.Add(n);
        }

        #endregion
    }

    public class PaletteNodeCollection : Collection<Node>
    {
        internal Action Changed;
        protected override void InsertItem(int index, Node item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void SetItem(int index, Node item) { base.SetItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    /// <summary>
    /// Shows palettes in a GroupBar: one group per node in Nodes (a plain Group lists its children, any
    /// other node lists itself). Selecting a symbol raises NodeSelected; dragging it starts a drag with a
    /// DragDropData (also offered under the symbol's own type).
    /// </summary>
    public class PaletteGroupBar : UserControl
    {
        Node _selected;
        bool _syncing;

        public PaletteGroupBar()
        {
            GroupBar = new Syncfusion.Windows.Forms.Tools.GroupBar { Dock = DockStyle.Fill };
            Controls.Add(GroupBar);
            Nodes = new PaletteNodeCollection();
            Nodes.Changed = Rebuild;
        }

        public bool CanEdit { get; set; }
        public int NavigationPanePreferredSize { get; set; }
        public Syncfusion.Windows.Forms.Tools.GroupBar GroupBar { get; private set; }
        public PaletteNodeCollection Nodes { get; private set; }
        public event NodeEventHandler NodeSelected;

        public Node SelectedNode
        {
            get { return _selected; }
            set { _selected = value; Sync(); }
        }

        void Rebuild()
        {
            foreach (Control c in GroupBar.Groups) c.Dispose();
            GroupBar.Groups.Clear();
            foreach (Node root in Nodes)
            {
                var list = new ListBox { Text = root.Name ?? "Symbols", DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 40, IntegralHeight = false, BorderStyle = BorderStyle.None };
                var group = root as Group;
                if (group != null && group.GetType() == typeof(Group)) foreach (Node n in group.Nodes) list.Items.Add(n);
                else list.Items.Add(root);
                list.DrawItem += DrawItem;
                list.SelectedIndexChanged += delegate
                {
                    if (_syncing) return;
                    _selected = list.SelectedItem as Node;
                    if (_selected != null && NodeSelected != null) NodeSelected(this, new NodeEventArgs(_selected));
                };
                Point down = Point.Empty;
                list.MouseDown += (s, e) => down = e.Location;
                list.MouseMove += (s, e) =>
                {
                    if (e.Button != MouseButtons.Left || list.SelectedItem == null) return;
                    if (Math.Abs(e.X - down.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - down.Y) < SystemInformation.DragSize.Height) return;
                    var node = (Node)list.SelectedItem;
                    var data = new DataObject();
                    data.SetData(typeof(DragDropData), new DragDropData(node));
                    data.SetData(node.GetType(), node);
                    list.DoDragDrop(data, DragDropEffects.Copy);
                };
                GroupBar.Groups.Add(list);
            }
            Sync();
        }

        void Sync()
        {
            _syncing = true;
            foreach (Control c in GroupBar.Groups)
            {
                var list = c as ListBox;
                if (list != null) list.SelectedItem = _selected != null && list.Items.Contains(_selected) ? _selected : null;
            }
            _syncing = false;
        }

        static void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            var node = (Node)((ListBox)sender).Items[e.Index];
            RectangleF b = node.BoundingRectangle;
            var box = new RectangleF(e.Bounds.X + 4, e.Bounds.Y + 4, 32, 32);
            if (b.Width > 0 && b.Height > 0)
            {
                GraphicsState st = e.Graphics.Save();
                float s = Math.Min(box.Width / b.Width, box.Height / b.Height);
                e.Graphics.TranslateTransform(box.X + (box.Width - b.Width * s) / 2, box.Y + (box.Height - b.Height * s) / 2);
                e.Graphics.ScaleTransform(s, s);
                e.Graphics.TranslateTransform(-b.X, -b.Y);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                node.Draw(e.Graphics);
                e.Graphics.Restore(st);
            }
            TextRenderer.DrawText(e.Graphics, node.Name ?? node.GetType().Name, e.Font, new System.Drawing.Rectangle(e.Bounds.X + 44, e.Bounds.Y, e.Bounds.Width - 44, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
