// Stand-in for the Syncfusion Essential Diagram model (nodes, groups, shapes, connectors, ports, events,
// printing), written from the calls this project's code makes and the behaviour its diagrams need.
// Coordinates: top-level nodes are in model units (pixels); the children of a Group are relative to the
// group's own top-left corner. PinPoint is the centre of a node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram
{
    using DiagramControl = global::Syncfusion.Windows.Forms.Diagram.Controls.Diagram;

    #region Events

    public enum CollectionExChangeType { Insert, Remove, Clear }

    public class CollectionExEventArgs : EventArgs
    {
        public CollectionExEventArgs(CollectionExChangeType changeType, object element, int index) { ChangeType = changeType; Element = element; Index = index; }
        public CollectionExChangeType ChangeType { get; private set; }
        /// <summary>The node inserted or removed (null for Clear).</summary>
        public object Element { get; private set; }
        public int Index { get; private set; }
    }
    public delegate void CollectionExEventHandler(CollectionExEventArgs evtArgs);

    public class PropertyChangingEventArgs : EventArgs
    {
        public PropertyChangingEventArgs(Node node, string propertyName, object oldValue, object newValue) { NodeAffected = node; PropertyName = propertyName; OldValue = oldValue; NewValue = newValue; }
        public Node NodeAffected { get; private set; }
        public string PropertyName { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        /// <summary>Set by a handler to refuse the change.</summary>
        public bool Cancel { get; set; }
    }
    public delegate void PropertyChangingEventHandler(PropertyChangingEventArgs evtArgs);

    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(Node node, string propertyName, object oldValue, object newValue) { NodeAffected = node; PropertyName = propertyName; OldValue = oldValue; NewValue = newValue; }
        public Node NodeAffected { get; private set; }
        public string PropertyName { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }
    public delegate void PropertyChangedEventHandler(PropertyChangedEventArgs evtArgs);

    public class NodeMouseEventArgs : EventArgs
    {
        public NodeMouseEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }
    public delegate void NodeMouseEventHandler(NodeMouseEventArgs evtArgs);

    /// <summary>Marks a diagram event handler as one to run ahead of the others (kept as a marker).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class EventHandlerPriorityAttribute : Attribute
    {
        /// <summary>
        /// Nothing in this stub reads HighPriority, so a marked handler runs in the order it was
        /// subscribed; Syncfusion runs handlers marked true ahead of the others.
        /// </summary>
        public EventHandlerPriorityAttribute(bool highPriority) { HighPriority = highPriority; }
        public bool HighPriority { get; private set; }
    }

    /// <summary>The events of a model (Model.EventSink, also Diagram.EventSink).</summary>
    public class DiagramEventSink
    {
        /// <summary>A top-level node was added to or removed from the model.</summary>
        public event CollectionExEventHandler NodeCollectionChanged;
        /// <summary>A connector in the model became connected at both ends (Insert) or lost that (Remove).</summary>
        public event CollectionExEventHandler ConnectionsChanged;
        /// <summary>Before Name, Text or PinPoint (end of a drag) of a node in the model changes; Cancel refuses it.</summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        public event NodeMouseEventHandler NodeClick;
        public event NodeMouseEventHandler NodeDoubleClick;
        public event NodeMouseEventHandler NodeMouseEnter;
        public event NodeMouseEventHandler NodeMouseLeave;

        internal void OnNodeCollectionChanged(CollectionExEventArgs e) { if (NodeCollectionChanged != null) NodeCollectionChanged(e); }
        internal void OnConnectionsChanged(CollectionExEventArgs e) { if (ConnectionsChanged != null) ConnectionsChanged(e); }
        internal bool OnPropertyChanging(PropertyChangingEventArgs e) { if (PropertyChanging != null) PropertyChanging(e); return !e.Cancel; }
        internal void OnPropertyChanged(PropertyChangedEventArgs e) { if (PropertyChanged != null) PropertyChanged(e); }
        internal void OnNodeClick(Node n) { if (NodeClick != null) NodeClick(new NodeMouseEventArgs(n)); }
        internal void OnNodeDoubleClick(Node n) { if (NodeDoubleClick != null) NodeDoubleClick(new NodeMouseEventArgs(n)); }
        internal void OnNodeMouseEnter(Node n) { if (NodeMouseEnter != null) NodeMouseEnter(new NodeMouseEventArgs(n)); }
        internal void OnNodeMouseLeave(Node n) { if (NodeMouseLeave != null) NodeMouseLeave(new NodeMouseEventArgs(n)); }
    }

    #endregion

    #region Styles

    public class FillStyle { public Color Color { get; set; } = Color.White; }
    public class LineStyle
    {
        public Color LineColor { get; set; } = Color.Black;
        public float LineWidth { get; set; } = 1f;
        public DashStyle DashStyle { get; set; }
    }
    public class DiagramFontStyle
    {
        public string Family { get; set; } = "Arial";
        public float Size { get; set; } = 9f;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        internal Font CreateFont() { return new Font(Family, Size, (Bold ? System.Drawing.FontStyle.Bold : 0) | (Italic ? System.Drawing.FontStyle.Italic : 0)); }
    }
    public class ColorStyle { public Color Color { get; set; } = Color.Black; }
    public enum PathGradientBrushStyle { Rectangle = 0, Ellipse = 1, Target = 2 }
    public class DiagramBackgroundStyle { public Color Color { get; set; } = Color.White; public PathGradientBrushStyle PathBrushStyle { get; set; } }
    public class DiagramRenderingStyle
    {
        public InterpolationMode InterpolationMode { get; set; } = InterpolationMode.Bilinear;
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;
        public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
    }
    public class DiagramShadowStyle { public Color Color { get; set; } public Color ForeColor { get; set; } }

    /// <summary>Header or footer text printed on each page.</summary>
    public class HeaderFooterBase
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public float Height { get; set; } = 30f;
        public DiagramFontStyle FontStyle { get; } = new DiagramFontStyle();
    }
    public class HeaderFooterData
    {
        public HeaderFooterBase Header { get; } = new HeaderFooterBase();
        public HeaderFooterBase Footer { get; } = new HeaderFooterBase();
    }
    /// <summary>The border drawn round the printed diagram.</summary>
    public class PageBorderStyle
    {
        public bool Visible { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; } = 1f;
    }

    #endregion

    #region Nodes

    public interface ISymbol : IDisposable { }

    /// <summary>Something that holds nodes: a Model or a Group.</summary>
    public interface ICompositeNode
    {
        DiagramControl ParentDiagram { get; }
        NodeCollection Nodes { get; }
        int AppendChild(Node child);
        void RemoveChild(Node child);
    }

    /// <summary>A list of nodes; the lists of a Model or Group tell their owner, every list raises Changed.</summary>
    public class NodeCollection : Collection<Node>
    {
        internal Action<Node, bool> Owner;
        public NodeCollection() { }
        public event CollectionExEventHandler Changed;
        public void AddRange(IEnumerable<Node> nodes) { foreach (Node n in nodes) Add(n); }
        protected override void InsertItem(int index, Node item)
        {
            base.InsertItem(index, item);
            if (Owner != null) Owner(item, true);
            OnChanged(new CollectionExEventArgs(CollectionExChangeType.Insert, item, index));
        }
        protected override void RemoveItem(int index)
        {
            Node item = this[index];
            base.RemoveItem(index);
            if (Owner != null) Owner(item, false);
            OnChanged(new CollectionExEventArgs(CollectionExChangeType.Remove, item, index));
        }
        protected override void SetItem(int index, Node item) { RemoveItem(index); InsertItem(index, item); }
        protected override void ClearItems()
        {
            var old = new List<Node>(this);
            base.ClearItems();
            if (Owner != null) foreach (Node n in old) Owner(n, false);
            OnChanged(new CollectionExEventArgs(CollectionExChangeType.Clear, null, -1));
        }
        void OnChanged(CollectionExEventArgs e) { if (Changed != null) Changed(e); }
    }

    public class Node : ISymbol
    {
        string _name;
        PointF _pin;
        SizeF _size;
        bool _visible = true;
        internal List<ConnectorBase> Edges = new List<ConnectorBase>();

        public Node() { CentralPort = new Port(this); }

        public string Name { get { return _name; } set { Set(ref _name, value, "Name"); } }
        /// <summary>The centre of the node (model units; for a group's child, relative to the group).</summary>
        public virtual PointF PinPoint { get { return _pin; } set { _pin = value; Invalidate(); } }
        public virtual SizeF Size { get { return _size; } set { _size = value; Invalidate(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Invalidate(); } }
        public object Tag { get; set; }
        public ICompositeNode ParentGraph { get; internal set; }
        public FillStyle FillStyle { get; private set; } = new FillStyle();
        public LineStyle LineStyle { get; private set; } = new LineStyle();
        /// <summary>The port in the middle of the node that connectors attach to.</summary>
        public Port CentralPort { get; private set; }
        public bool IsDisposed { get; private set; }

        public virtual RectangleF BoundingRectangle
        {
            get { SizeF s = Size; return new RectangleF(PinPoint.X - s.Width / 2, PinPoint.Y - s.Height / 2, s.Width, s.Height); }
        }

        /// <summary>The bounds in model units, through the groups that hold the node.</summary>
        public RectangleF ModelBounds
        {
            get
            {
                RectangleF r = BoundingRectangle;
                var g = ParentGraph as Group;
                if (g != null) { PointF o = g.ChildOffset(); r.Offset(o); }
                return r;
            }
        }

        /// <summary>The model that holds the node, directly or through groups.</summary>
        public Model Root
        {
            get
            {
                ICompositeNode p = ParentGraph;
                while (p is Group) p = ((Group)p).ParentGraph;
                return p as Model;
            }
        }

        public IList<ConnectorBase> EdgesEntering { get { return Edges.FindAll(c => c.ToNode == this).AsReadOnly(); } }
        public IList<ConnectorBase> EdgesLeaving { get { return Edges.FindAll(c => c.FromNode == this).AsReadOnly(); } }

        protected virtual void OnMouseEnter() { Model m = Root; if (m != null) m.EventSink.OnNodeMouseEnter(this); }
        protected virtual void OnMouseLeave() { Model m = Root; if (m != null) m.EventSink.OnNodeMouseLeave(this); }
        protected virtual void OnMouseDoubleClick() { Model m = Root; if (m != null) m.EventSink.OnNodeDoubleClick(this); }
        internal void DoMouseEnter() { OnMouseEnter(); }
        internal void DoMouseLeave() { OnMouseLeave(); }
        internal void DoMouseDoubleClick() { OnMouseDoubleClick(); }

        /// <summary>Sets a field after asking the model's PropertyChanging handlers; false when refused.</summary>
        protected bool Set<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value)) return true;
            Model m = Root;
            if (m != null && !m.EventSink.OnPropertyChanging(new PropertyChangingEventArgs(this, propertyName, field, value))) return false;
            T old = field;
            field = value;
            Invalidate();
            if (m != null) m.EventSink.OnPropertyChanged(new PropertyChangedEventArgs(this, propertyName, old, value));
            return true;
        }

        protected void Invalidate()
        {
            Model m = Root;
            if (m != null && m.ParentDiagram != null) m.ParentDiagram.Invalidate();
        }

        internal virtual bool Contains(PointF p) { return BoundingRectangle.Contains(p); }

        internal virtual void Draw(Graphics g) { }

        internal Pen MakePen() { return new Pen(LineStyle.LineColor, LineStyle.LineWidth) { DashStyle = LineStyle.DashStyle }; }

        /// <summary>A copy of the node (a new instance of the same type for derived symbols).</summary>
        public virtual Node Clone()
        {
            var n = (Node)MemberwiseClone();
            n.ParentGraph = null;
            n.CentralPort = new Port(n);
            n.IsDisposed = false;
            n.FillStyle = new FillStyle { Color = FillStyle.Color };
            n.LineStyle = new LineStyle { LineColor = LineStyle.LineColor, LineWidth = LineStyle.LineWidth, DashStyle = LineStyle.DashStyle };
            n.Edges = new List<ConnectorBase>();
            return n;
        }

        public virtual void Dispose() { IsDisposed = true; }
    }

    public class Rectangle : Node
    {
        public Rectangle() { Size = new SizeF(60, 40); }
        public Rectangle(float x, float y, float width, float height) { Size = new SizeF(width, height); PinPoint = new PointF(x + width / 2, y + height / 2); }
        internal override void Draw(Graphics g)
        {
            RectangleF r = BoundingRectangle;
            using (var b = new SolidBrush(FillStyle.Color)) g.FillRectangle(b, r);
            using (Pen p = MakePen()) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
    }

    public class Ellipse : Node
    {
        public Ellipse() { Size = new SizeF(60, 40); }
        public Ellipse(float x, float y, float width, float height) { Size = new SizeF(width, height); PinPoint = new PointF(x + width / 2, y + height / 2); }
        internal override void Draw(Graphics g)
        {
            RectangleF r = BoundingRectangle;
            using (var b = new SolidBrush(FillStyle.Color)) g.FillEllipse(b, r);
            using (Pen p = MakePen()) g.DrawEllipse(p, r);
        }
        internal override bool Contains(PointF p)
        {
            RectangleF r = BoundingRectangle;
            if (r.Width <= 0 || r.Height <= 0) return false;
            float dx = (p.X - PinPoint.X) / (r.Width / 2), dy = (p.Y - PinPoint.Y) / (r.Height / 2);
            return dx * dx + dy * dy <= 1;
        }
    }

    public class Polygon : Node
    {
        PointF[] _points;
        RectangleF _ptBounds;
        public Polygon() : this(new[] { new PointF(0, 0), new PointF(40, 0), new PointF(20, 30) }) { }
        /// <summary>The points give the shape; the node is placed where the points lie.</summary>
        public Polygon(PointF[] points)
        {
            _points = (PointF[])points.Clone();
            float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
            foreach (PointF p in _points) { x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); }
            _ptBounds = RectangleF.FromLTRB(x0, y0, x1, y1);
            Size = _ptBounds.Size;
            PinPoint = new PointF(_ptBounds.X + _ptBounds.Width / 2, _ptBounds.Y + _ptBounds.Height / 2);
        }
        public PointF[] Points
        {
            get
            {
                RectangleF r = BoundingRectangle;
                float sx = _ptBounds.Width == 0 ? 1 : r.Width / _ptBounds.Width, sy = _ptBounds.Height == 0 ? 1 : r.Height / _ptBounds.Height;
                return Array.ConvertAll(_points, p => new PointF(r.X + (p.X - _ptBounds.X) * sx, r.Y + (p.Y - _ptBounds.Y) * sy));
            }
        }
        internal override void Draw(Graphics g)
        {
            PointF[] pts = Points;
            if (pts.Length < 2) return;
            using (var b = new SolidBrush(FillStyle.Color)) g.FillPolygon(b, pts);
            using (Pen p = MakePen()) g.DrawPolygon(p, pts);
        }
    }

    public class BitmapNode : Node
    {
        public BitmapNode() { Size = new SizeF(32, 32); }
        public BitmapNode(Image image) { Image = image; Size = image != null ? (SizeF)image.Size : new SizeF(32, 32); }
        public BitmapNode(string fileName) : this(Image.FromFile(fileName)) { }
        public Image Image { get; set; }
        internal override void Draw(Graphics g) { if (Image != null) g.DrawImage(Image, BoundingRectangle); }
    }

    public class TextNode : Node
    {
        string _text;
        public TextNode() : this("") { }
        public TextNode(string text)
        {
            _text = text;
            FillStyle.Color = Color.Transparent;
            LineStyle.LineColor = Color.Transparent;
            Size d = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, SystemFonts.DefaultFont);
            Size = new SizeF(d.Width + 4, d.Height + 2);
        }
        public TextNode(string text, RectangleF bounds) : this(text) { Size = bounds.Size; PinPoint = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2); }

        /// <summary>The text; a change is offered to the model's PropertyChanging handlers ("Text").</summary>
        public string Text { get { return _text; } set { Set(ref _text, value, "Text"); } }
        public DiagramFontStyle FontStyle { get; private set; } = new DiagramFontStyle();
        public ColorStyle FontColorStyle { get; private set; } = new ColorStyle();
        public StringAlignment HorizontalAlignment { get; set; } = StringAlignment.Center;
        public StringAlignment VerticalAlignment { get; set; } = StringAlignment.Center;

        internal override void Draw(Graphics g)
        {
            RectangleF r = BoundingRectangle;
            if (FillStyle.Color.A > 0) using (var b = new SolidBrush(FillStyle.Color)) g.FillRectangle(b, r);
            if (LineStyle.LineColor.A > 0) using (Pen p = MakePen()) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            if (string.IsNullOrEmpty(_text)) return;
            using (Font f = FontStyle.CreateFont())
            using (var b = new SolidBrush(FontColorStyle.Color))
                DrawAligned(g, _text, f, b, r, HorizontalAlignment, VerticalAlignment);
        }

        /// <summary>Set while a page is printed (not previewed): Mono's printer graphics draw text 100/72 times
        /// too large, and as far from the origin, while they measure it right.</summary>
        [ThreadStatic] internal static bool Printing;

        /// <summary>
        /// Draws the text at the point that aligns its measured size in the rectangle (not laid out in the
        /// rectangle, which Mono's printer graphics clip), scaled back to its measured size when printing.
        /// </summary>
        internal static void DrawAligned(Graphics g, string text, Font f, Brush b, RectangleF r, StringAlignment h, StringAlignment v)
        {
            SizeF size = g.MeasureString(text, f);
            float x = h == StringAlignment.Near ? r.X : h == StringAlignment.Far ? r.Right - size.Width : r.X + (r.Width - size.Width) / 2;
            float y = v == StringAlignment.Near ? r.Y : v == StringAlignment.Far ? r.Bottom - size.Height : r.Y + (r.Height - size.Height) / 2;
            GraphicsState st = g.Save();
            g.TranslateTransform(x, y);
            if (Printing) g.ScaleTransform(72f / 100f, 72f / 100f);
            g.DrawString(text, f, b, 0, 0);
            g.Restore(st);
        }

        public override Node Clone()
        {
            var n = (TextNode)base.Clone();
            n.FontStyle = new DiagramFontStyle { Family = FontStyle.Family, Size = FontStyle.Size, Bold = FontStyle.Bold, Italic = FontStyle.Italic };
            n.FontColorStyle = new ColorStyle { Color = FontColorStyle.Color };
            return n;
        }
    }

    /// <summary>A node made of child nodes (placed relative to the group's top-left corner).</summary>
    public class Group : Node, ICompositeNode, ISymbol
    {
        public Group() { Nodes = new NodeCollection(); Nodes.Owner = OnChild; }

        public NodeCollection Nodes { get; private set; }
        public DiagramControl ParentDiagram { get { Model m = Root; return m != null ? m.ParentDiagram : null; } }

        public int AppendChild(Node child) { Nodes.Add(child); return Nodes.Count - 1; }
        public void RemoveChild(Node child) { Nodes.Remove(child); }

        void OnChild(Node child, bool added) { child.ParentGraph = added ? this : null; Invalidate(); }

        /// <summary>The union of the children's bounds, in the group's own units.</summary>
        RectangleF ChildBounds()
        {
            bool any = false;
            RectangleF u = RectangleF.Empty;
            foreach (Node n in Nodes) { if (!any) u = n.BoundingRectangle; else u = RectangleF.Union(u, n.BoundingRectangle); any = true; }
            return u;
        }

        /// <summary>The group's size: that of its children, or the size set when it has none.</summary>
        public override SizeF Size { get { return Nodes.Count > 0 ? ChildBounds().Size : base.Size; } set { base.Size = value; } }

        /// <summary>Where the children's origin lies in model units.</summary>
        internal PointF ChildOffset()
        {
            RectangleF b = ModelBounds, c = ChildBounds();
            return new PointF(b.X - c.X, b.Y - c.Y);
        }

        internal override void Draw(Graphics g)
        {
            RectangleF b = BoundingRectangle, c = ChildBounds();
            GraphicsState st = g.Save();
            g.TranslateTransform(b.X - c.X, b.Y - c.Y);
            foreach (Node n in Nodes) if (n.Visible) n.Draw(g);
            g.Restore(st);
        }

        /// <summary>
        /// A copy: a derived symbol is made anew through its parameterless constructor (which builds its
        /// own children), taking the name, size set and position; a plain group copies its children.
        /// </summary>
        public override Node Clone()
        {
            Group copy;
            if (GetType() != typeof(Group) && GetType().GetConstructor(Type.EmptyTypes) != null)
                copy = (Group)Activator.CreateInstance(GetType());
            else
                copy = new Group();
            copy.Name = Name;
            copy.Tag = Tag;
            if (copy.Nodes.Count == 0) foreach (Node n in Nodes) copy.AppendChild(n.Clone());
            if (copy.Nodes.Count == 0) copy.Size = base.Size;
            copy.PinPoint = PinPoint;
            return copy;
        }

        public override void Dispose() { if (IsDisposed) return; foreach (Node n in Nodes) n.Dispose(); base.Dispose(); }
    }

    #endregion

    #region Connectors and ports

    public enum DecoratorShape { None, Filled45Arrow, OpenArrow, Circle, Diamond }
    public class Decorator { public DecoratorShape DecoratorShape { get; set; } }

    /// <summary>One end of a connector; Port.TryConnect attaches it to a node.</summary>
    public class EndPoint
    {
        internal EndPoint(ConnectorBase owner, PointF location) { Owner = owner; Location = location; }
        public ConnectorBase Owner { get; private set; }
        /// <summary>The point where the end lies when it is not connected.</summary>
        public PointF Location { get; set; }
        public Port Port { get; internal set; }
        public bool IsConnected { get { return Port != null; } }
        /// <summary>Detaches the end from its port.</summary>
        public void Disconnect() { if (Port != null) Owner.Attach(this, null); }
    }

    /// <summary>A place on a node that connector ends attach to (each node has a CentralPort).</summary>
    public class Port
    {
        internal Port(Node container) { Container = container; }
        public Node Container { get; private set; }
        public PointF Location { get { RectangleF r = Container.ModelBounds; return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2); } }
        /// <summary>Attaches a connector end to this port; false for an end of a connector on this very node.</summary>
        public bool TryConnect(EndPoint endPoint)
        {
            if (endPoint == null || endPoint.Owner == Container) return false;
            endPoint.Owner.Attach(endPoint, this);
            return true;
        }
    }

    /// <summary>A line between two points or two nodes. Tail = from, head = to.</summary>
    public abstract class ConnectorBase : Node
    {
        protected ConnectorBase(PointF tail, PointF head)
        {
            TailEndPoint = new EndPoint(this, tail);
            HeadEndPoint = new EndPoint(this, head);
            LineStyle.LineWidth = 1.5f;
        }
        public EndPoint TailEndPoint { get; private set; }
        public EndPoint HeadEndPoint { get; private set; }
        public Node FromNode { get { return TailEndPoint.Port != null ? TailEndPoint.Port.Container : null; } }
        public Node ToNode { get { return HeadEndPoint.Port != null ? HeadEndPoint.Port.Container : null; } }
        public Decorator HeadDecorator { get; } = new Decorator { DecoratorShape = DecoratorShape.Filled45Arrow };
        public Decorator TailDecorator { get; } = new Decorator();
        public bool IsFullyConnected { get { return FromNode != null && ToNode != null; } }

        internal void Attach(EndPoint end, Port port)
        {
            bool was = IsFullyConnected;
            if (end.Port != null) end.Port.Container.Edges.Remove(this);
            if (end.Port != null && port == null) end.Location = end.Port.Location;
            end.Port = port;
            if (port != null) port.Container.Edges.Add(this);
            Model m = Root;
            if (m != null && was != IsFullyConnected)
                m.EventSink.OnConnectionsChanged(new CollectionExEventArgs(IsFullyConnected ? CollectionExChangeType.Insert : CollectionExChangeType.Remove, this, m.Nodes.IndexOf(this)));
            Invalidate();
        }

        /// <summary>Where the ends lie now: a connected end on the border of its node, towards the other end.</summary>
        internal void Ends(out PointF tail, out PointF head)
        {
            PointF t = TailEndPoint.Port != null ? TailEndPoint.Port.Location : TailEndPoint.Location;
            PointF h = HeadEndPoint.Port != null ? HeadEndPoint.Port.Location : HeadEndPoint.Location;
            tail = TailEndPoint.Port != null ? Border(TailEndPoint.Port.Container.ModelBounds, t, FirstTarget(t, h, true)) : t;
            head = HeadEndPoint.Port != null ? Border(HeadEndPoint.Port.Container.ModelBounds, h, FirstTarget(t, h, false)) : h;
        }

        internal virtual PointF FirstTarget(PointF tail, PointF head, bool fromTail) { return fromTail ? head : tail; }

        /// <summary>The point where the line from the centre c of r towards p leaves r.</summary>
        static PointF Border(RectangleF r, PointF c, PointF p)
        {
            float dx = p.X - c.X, dy = p.Y - c.Y;
            if (dx == 0 && dy == 0) return c;
            float sx = dx == 0 ? float.MaxValue : (r.Width / 2) / Math.Abs(dx);
            float sy = dy == 0 ? float.MaxValue : (r.Height / 2) / Math.Abs(dy);
            float s = Math.Min(Math.Min(sx, sy), 1f);
            return new PointF(c.X + dx * s, c.Y + dy * s);
        }

        /// <summary>The points of the line (model units).</summary>
        public PointF[] Points { get { PointF t, h; Ends(out t, out h); return Route(t, h); } }

        internal abstract PointF[] Route(PointF tail, PointF head);

        public override RectangleF BoundingRectangle
        {
            get
            {
                PointF[] pts = Points;
                float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
                foreach (PointF p in pts) { x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); }
                return RectangleF.FromLTRB(x0, y0, x1, y1);
            }
        }
        public override SizeF Size { get { return BoundingRectangle.Size; } set { } }
        /// <summary>Moving a connector moves its free ends.</summary>
        public override PointF PinPoint
        {
            get { RectangleF r = BoundingRectangle; return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2); }
            set
            {
                PointF p = PinPoint;
                float dx = value.X - p.X, dy = value.Y - p.Y;
                foreach (EndPoint e in new[] { TailEndPoint, HeadEndPoint })
                    if (e.Port == null) e.Location = new PointF(e.Location.X + dx, e.Location.Y + dy);
                Invalidate();
            }
        }

        internal override bool Contains(PointF p)
        {
            PointF[] pts = Points;
            for (int i = 1; i < pts.Length; i++) if (Distance(p, pts[i - 1], pts[i]) <= 4) return true;
            return false;
        }

        static float Distance(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        internal override void Draw(Graphics g)
        {
            PointF[] pts = Points;
            using (Pen p = MakePen())
            {
                g.DrawLines(p, pts);
                DrawDecorator(g, p, HeadDecorator.DecoratorShape, pts[pts.Length - 1], pts[pts.Length - 2]);
                DrawDecorator(g, p, TailDecorator.DecoratorShape, pts[0], pts[1]);
            }
        }

        static void DrawDecorator(Graphics g, Pen pen, DecoratorShape shape, PointF tip, PointF from)
        {
            if (shape == DecoratorShape.None) return;
            double a = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
            Func<double, float, PointF> at = (ang, len) => new PointF(tip.X - (float)(Math.Cos(ang) * len), tip.Y - (float)(Math.Sin(ang) * len));
            using (var b = new SolidBrush(pen.Color))
                switch (shape)
                {
                    case DecoratorShape.Filled45Arrow: g.FillPolygon(b, new[] { tip, at(a + 0.4, 10), at(a - 0.4, 10) }); break;
                    case DecoratorShape.OpenArrow: g.DrawLines(pen, new[] { at(a + 0.4, 10), tip, at(a - 0.4, 10) }); break;
                    case DecoratorShape.Circle: PointF c = at(a, 4); g.FillEllipse(b, c.X - 4, c.Y - 4, 8, 8); break;
                    case DecoratorShape.Diamond: g.FillPolygon(b, new[] { tip, at(a + 0.5, 7), at(a, 12), at(a - 0.5, 7) }); break;
                }
        }

        public override Node Clone()
        {
            var c = (ConnectorBase)base.Clone();
            PointF t, h;
            Ends(out t, out h);
            c.TailEndPoint = new EndPoint(c, t);
            c.HeadEndPoint = new EndPoint(c, h);
            return c;
        }
    }

    /// <summary>A straight connector.</summary>
    public class LineConnector : ConnectorBase
    {
        public LineConnector(PointF tail, PointF head) : base(tail, head) { }
        internal override PointF[] Route(PointF tail, PointF head) { return new[] { tail, head }; }
    }

    /// <summary>An org-chart connector: down from the tail, across, and down into the head.</summary>
    public class OrgLineConnector : ConnectorBase
    {
        public OrgLineConnector(PointF tail, PointF head) : base(tail, head) { }
        internal override PointF FirstTarget(PointF tail, PointF head, bool fromTail)
        {
            // the ends leave their nodes vertically
            return fromTail ? new PointF(tail.X, head.Y) : new PointF(head.X, tail.Y);
        }
        internal override PointF[] Route(PointF tail, PointF head)
        {
            float midY = (tail.Y + head.Y) / 2;
            return new[] { tail, new PointF(tail.X, midY), new PointF(head.X, midY), head };
        }
    }

    #endregion

    #region Model, palette, view helpers

    public class Model : Component, ISupportInitialize, ICompositeNode
    {
        public Model() { Nodes = new NodeCollection(); Nodes.Owner = OnChild; }
        public Model(IContainer container) : this() { if (container != null) container.Add(this); }

        public string Name { get; set; }
        public NodeCollection Nodes { get; private set; }
        public DiagramEventSink EventSink { get; } = new DiagramEventSink();
        public DiagramBackgroundStyle BackgroundStyle { get; } = new DiagramBackgroundStyle();
        public DiagramRenderingStyle RenderingStyle { get; } = new DiagramRenderingStyle();
        public DiagramShadowStyle ShadowStyle { get; } = new DiagramShadowStyle();
        public bool CanUngroup { get; set; }
        public DiagramControl ParentDiagram { get; internal set; }
        /// <summary>Print settings: page setup, header and footer, page border.</summary>
        public PageSettings PageSettings { get; } = new PageSettings();
        public HeaderFooterData HeaderFooterData { get; } = new HeaderFooterData();
        public PageBorderStyle PageBorderStyle { get; } = new PageBorderStyle();

        public int AppendChild(Node child) { Nodes.Add(child); return Nodes.Count - 1; }
        public void RemoveChild(Node child) { Nodes.Remove(child); }
        public void RemoveChild(int index) { Nodes.RemoveAt(index); }

        void OnChild(Node child, bool added)
        {
            var con = child as ConnectorBase;
            if (added)
            {
                child.ParentGraph = this;
                EventSink.OnNodeCollectionChanged(new CollectionExEventArgs(CollectionExChangeType.Insert, child, Nodes.IndexOf(child)));
                if (con != null && con.IsFullyConnected) EventSink.OnConnectionsChanged(new CollectionExEventArgs(CollectionExChangeType.Insert, con, Nodes.IndexOf(con)));
            }
            else
            {
                if (con != null && con.IsFullyConnected) EventSink.OnConnectionsChanged(new CollectionExEventArgs(CollectionExChangeType.Remove, con, -1));
                child.ParentGraph = null;
                if (ParentDiagram != null) ParentDiagram.View.SelectionList.Remove(child);
                EventSink.OnNodeCollectionChanged(new CollectionExEventArgs(CollectionExChangeType.Remove, child, -1));
                // a removed connector lets go of its nodes; connectors attached to a removed node go with it
                if (con != null) { con.TailEndPoint.Disconnect(); con.HeadEndPoint.Disconnect(); }
                foreach (ConnectorBase c in child.Edges.ToArray()) if (c.ParentGraph == this) RemoveChild(c);
            }
            if (ParentDiagram != null) ParentDiagram.Invalidate();
        }

        /// <summary>The union of the bounds of all visible nodes (empty for an empty model).</summary>
        public RectangleF Bounds
        {
            get
            {
                RectangleF u = RectangleF.Empty;
                bool any = false;
                foreach (Node n in Nodes) if (n.Visible) { u = any ? RectangleF.Union(u, n.BoundingRectangle) : n.BoundingRectangle; any = true; }
                return u;
            }
        }

        /// <summary>Draws all nodes (connectors behind the shapes) in model units.</summary>
        internal void Draw(Graphics g)
        {
            g.SmoothingMode = RenderingStyle.SmoothingMode;
            g.InterpolationMode = RenderingStyle.InterpolationMode;
            g.TextRenderingHint = RenderingStyle.TextRenderingHint;
            foreach (Node n in Nodes) if (n.Visible && n is ConnectorBase) n.Draw(g);
            foreach (Node n in Nodes) if (n.Visible && !(n is ConnectorBase)) n.Draw(g);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Drag data for nodes dragged from a palette onto a diagram.</summary>
    public class DragDropData
    {
        public DragDropData(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class SymbolPaletteItem
    {
        public SymbolPaletteItem() { }
        public SymbolPaletteItem(Node symbol) { Symbol = symbol; }
        public Node Symbol { get; set; }
    }
    public class SymbolPaletteItemCollection : List<SymbolPaletteItem> { }

    /// <summary>The symbols a palette link shows.</summary>
    public class SymbolPaletteLinkCollection : List<Node>
    {
        /// <summary>Adds the symbols; replace empties the list first.</summary>
        public void AddRange(IEnumerable symbols, bool replace) { if (replace) Clear(); foreach (object o in symbols) if (o is Node) Add((Node)o); }
    }

    /// <summary>A named set of symbols; RootNode is a group holding the palette's symbols.</summary>
    public class SymbolPalette
    {
        public SymbolPalette() { RootNode = new Group(); }
        public SymbolPalette(string name) : this() { Name = name; }
        public string Name { get { return RootNode.Name; } set { RootNode.Name = value; } }
        public SymbolPaletteItemCollection LinkSymbols { get; } = new SymbolPaletteItemCollection();
        public SymbolPaletteItemCollection Symbols { get; } = new SymbolPaletteItemCollection();
        public List<SymbolPaletteLinkCollection> SymbolPaletteLinks { get; } = new List<SymbolPaletteLinkCollection>();
        public Group RootNode { get; private set; }

        /// <summary>Adds a symbol to the palette (to Symbols and to the root group).</summary>
        public void AppendChild(Node symbol) { Symbols.Add(new SymbolPaletteItem(symbol)); RootNode.AppendChild(symbol); }

        /// <summary>The palette's symbols by name.</summary>
        public Dictionary<string, Node> GetSymbolMap()
        {
            var map = new Dictionary<string, Node>();
            foreach (Node n in RootNode.Nodes) if (n.Name != null) map[n.Name] = n;
            return map;
        }
    }

    public class DiagramController
    {
        internal DiagramController(DiagramView view) { View = view; }
        internal DiagramView View { get; private set; }
        public SizeF PasteOffset { get; set; }
        public NodeCollection SelectionList { get { return View.SelectionList; } }
        /// <summary>The tool the mouse works with: "SelectTool" (default), "LineTool" or "OrgLineConnectorTool".</summary>
        public string ActiveTool { get; private set; } = "SelectTool";
        /// <summary>Makes a tool active; a connector tool joins the node pressed on to the node released on, once.</summary>
        public void ActivateTool(string toolName) { ActiveTool = toolName ?? "SelectTool"; }
    }

    public class DiagramGrid { public float HorizontalSpacing { get; set; } = 10; public float VerticalSpacing { get; set; } = 10; public bool Visible { get; set; } public Color Color { get; set; } = Color.Gainsboro; }

    public class DiagramView
    {
        readonly DiagramControl _owner;
        internal DiagramView(DiagramControl owner) { _owner = owner; }
        /// <summary>The model point shown at the top-left corner of the diagram (follows scrolling).</summary>
        public PointF Origin
        {
            get { return new PointF(-_owner.AutoScrollPosition.X, -_owner.AutoScrollPosition.Y); }
            set { _owner.AutoScrollPosition = new Point((int)value.X, (int)value.Y); }
        }
        public DiagramGrid Grid { get; } = new DiagramGrid();
        public bool MouseTrackingEnabled { get; set; }
        /// <summary>The selected nodes; Changed fires on each change.</summary>
        public NodeCollection SelectionList { get; } = new NodeCollection();
    }

    /// <summary>
    /// The class is empty here and arranges nothing, unlike Syncfusion's layout manager base class,
    /// whose derived managers lay out the model's nodes.
    /// </summary>
    public class DiagramLayoutManager { }

    /// <summary>Prints the model of a diagram on one page, scaled down to fit, with header, footer and border.</summary>
    public class DiagramPrintDocument : PrintDocument
    {
        readonly DiagramControl _diagram;
        public DiagramPrintDocument(DiagramControl diagram)
        {
            _diagram = diagram;
            if (diagram.Model != null) DefaultPageSettings = diagram.Model.PageSettings;
            DocumentName = diagram.Text;
        }

        /// <summary>The job takes the name of the document that shows the diagram, else the model's.</summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            Control document = _diagram.Parent;
            DocumentName = document != null && !string.IsNullOrEmpty(document.Text) ? document.Text : _diagram.Model != null ? _diagram.Model.Name : DocumentName;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            TextNode.Printing = !PrintController.IsPreview;
            Model model = _diagram.Model;
            RectangleF area = e.MarginBounds;
            Graphics g = e.Graphics;
            if (model != null)
            {
                HeaderFooterBase header = model.HeaderFooterData.Header, footer = model.HeaderFooterData.Footer;
                if (header.Visible) { PrintText(g, header, new RectangleF(area.X, area.Y, area.Width, header.Height)); area.Y += header.Height; area.Height -= header.Height; }
                if (footer.Visible) { area.Height -= footer.Height; PrintText(g, footer, new RectangleF(area.X, area.Bottom, area.Width, footer.Height)); }
                if (model.PageBorderStyle.Visible)
                    using (var p = new Pen(model.PageBorderStyle.Color, model.PageBorderStyle.Width)) g.DrawRectangle(p, area.X, area.Y, area.Width, area.Height);
                RectangleF b = model.Bounds;
                if (b.Width > 0 && b.Height > 0)
                {
                    b.Inflate(5, 5);
                    float scale = Math.Min(1f, Math.Min(area.Width / b.Width, area.Height / b.Height));
                    GraphicsState st = g.Save();
                    g.SetClip(area);
                    g.TranslateTransform(area.X, area.Y);
                    g.ScaleTransform(scale, scale);
                    g.TranslateTransform(-b.X, -b.Y);
                    model.Draw(g);
                    g.Restore(st);
                }
            }
            TextNode.Printing = false;
            e.HasMorePages = false;
        }

        static void PrintText(Graphics g, HeaderFooterBase hf, RectangleF r)
        {
            if (string.IsNullOrEmpty(hf.Text)) return;
            using (Font f = hf.FontStyle.CreateFont())
                TextNode.DrawAligned(g, hf.Text, f, Brushes.Black, r, StringAlignment.Center, StringAlignment.Center);
        }
    }

    #endregion
}

namespace Syncfusion.Windows.Forms.Diagram.Utilities
{
    // The project imports this namespace but uses none of its types.
    internal static class UtilitiesNamespace { }
}
