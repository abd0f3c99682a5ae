// Stand-in for the Syncfusion Essential Diagram OverviewControl, added for the docking module's
// Overview pane: shows the whole model of a Diagram scaled to fit, with a frame around the part the
// diagram shows; pressing or dragging in it scrolls the diagram there.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram.Controls
{
    public class OverviewControl : Control
    {
        Diagram _diagram;
        RectangleF _world;
        float _scale;

        public OverviewControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        /// <summary>The diagram shown (null shows nothing); the overview follows its changes.</summary>
        public Diagram Diagram
        {
            get { return _diagram; }
            set
            {
                if (_diagram == value) return;
                if (_diagram != null) { _diagram.Invalidated -= OnDiagramChanged; _diagram.Scroll -= OnDiagramScroll; _diagram.Resize -= OnDiagramChanged; _diagram.Disposed -= OnDiagramDisposed; }
                _diagram = value;
                if (value != null) { value.Invalidated += OnDiagramChanged; value.Scroll += OnDiagramScroll; value.Resize += OnDiagramChanged; value.Disposed += OnDiagramDisposed; }
                Invalidate();
            }
        }

        void OnDiagramChanged(object sender, EventArgs e) { Invalidate(); }
        void OnDiagramScroll(object sender, ScrollEventArgs e) { Invalidate(); }
        void OnDiagramDisposed(object sender, EventArgs e) { Diagram = null; }

        /// <summary>The part of the model the diagram shows, in model units.</summary>
        RectangleF ViewArea
        {
            get { PointF o = _diagram.View.Origin; return new RectangleF(o.X, o.Y, _diagram.ClientSize.Width, _diagram.ClientSize.Height); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (_diagram == null || _diagram.Model == null || _diagram.IsDisposed) return;
            RectangleF b = _diagram.Model.Bounds, view = ViewArea;
            _world = b.IsEmpty ? view : RectangleF.Union(RectangleF.Union(b, view), new RectangleF(0, 0, 1, 1));
            _scale = Math.Min((Width - 4) / Math.Max(1f, _world.Width), (Height - 4) / Math.Max(1f, _world.Height));
            if (_scale <= 0) return;
            GraphicsState st = g.Save();
            g.TranslateTransform(2, 2);
            g.ScaleTransform(_scale, _scale);
            g.TranslateTransform(-_world.X, -_world.Y);
            _diagram.Model.Draw(g);
            using (var pen = new Pen(Color.Red, 2 / _scale)) g.DrawRectangle(pen, view.X, view.Y, view.Width, view.Height);
            g.Restore(st);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); ScrollTo(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (e.Button == MouseButtons.Left) ScrollTo(e); }

        /// <summary>Centres the diagram's view on the model point under the mouse.</summary>
        void ScrollTo(MouseEventArgs e)
        {
            if (_diagram == null || _scale <= 0 || e.Button != MouseButtons.Left) return;
            RectangleF view = ViewArea;
            float x = (e.X - 2) / _scale + _world.X - view.Width / 2, y = (e.Y - 2) / _scale + _world.Y - view.Height / 2;
            _diagram.View.Origin = new PointF(Math.Max(0, x), Math.Max(0, y));
            Invalidate();
        }
    }
}
