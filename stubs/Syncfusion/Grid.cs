// Stand-in for the Syncfusion Essential Grid (GridControl and its cell styles),
// written from the calls this project's code makes: a painted, scrollable grid whose cells hold
// style objects (text, cell type, alignment, borders, embedded control) and are edited in place.
// Row 0 and column 0 are headers (more with Rows/Cols.HeaderCount); Rows[i]/Cols[j].HeaderText
// show in the header cells that have no text of their own.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// Cell styles live in GridModel in a dictionary keyed by row and column packed into one long,
    /// and a style is created the first time it is read. Assigning a style stores a copy that
    /// points back at the model, so later Text changes go through OnTextChanged to GridControl's
    /// CellsChanged, and a counter stops changes made inside a handler from raising it again. Each
    /// paint walks every cell from 0 to RowCount and ColCount, places the embedded controls and
    /// removes any other child control except the editor. Editing puts a TextBox or ComboBox over
    /// the current cell, and EndEdit writes its text back and disposes it. MoveTo ends any edit
    /// before CurrentCellMoving or SelectionChanging can cancel the move, and a row-header drag
    /// shifts cells through Model.MoveRow before Rows.Move.
    /// </summary>
    public enum GridHorizontalAlignment { Left = 0, Center = 1, Right = 2 }
    public enum GridBorderStyle { None = 0, Solid = 1 }
    public enum GridBorderWeight { Thin = 0, Medium = 1, Thick = 2 }

    public class GridBorder
    {
        public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight) { Style = style; Color = color; Weight = weight; }
        public GridBorderStyle Style { get; private set; }
        public Color Color { get; private set; }
        public GridBorderWeight Weight { get; private set; }
    }
    public class GridBordersInfo
    {
        public GridBorder Top { get; set; }
        public GridBorder Bottom { get; set; }
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
    }
    public class GridFontInfo { public float Size { get; set; } }

    /// <summary>The style (and content) of one cell. A style assigned to a cell is copied into it.</summary>
    public class GridRangeStyle
    {
        string _text;
        bool _enabled = true;
        internal GridModel Owner;
        internal int Row, Col;

        public GridRangeStyle() { }
        public GridRangeStyle(GridModel model) { }

        public GridHorizontalAlignment TextAlign { get; set; }
        /// <summary>"Header", "StaticText", "TextBox", "ComboBox", "GridCell"; null takes the header/text box default.</summary>
        public string CellType { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; PerformBeforePaint(); } }
        public GridBordersInfo Borders { get; private set; } = new GridBordersInfo();
        public Color BackColor2 { get; set; }
        public int PushButtonButtonCount { get; set; }
        public string RowHeaderAutoText { get; set; }
        public GridFontInfo Font { get; private set; } = new GridFontInfo();
        public Size ControlSize { get; set; }
        /// <summary>A control shown inside the cell.</summary>
        public Control Control { get; set; }
        /// <summary>Choices of a ComboBox cell.</summary>
        public StringCollection ChoiceList { get; set; }
        /// <summary>The cell's text; a change of a cell's text raises the grid's CellsChanged.</summary>
        public string Text
        {
            get { return _text; }
            set { if (_text == value) return; _text = value; if (Owner != null) Owner.OnTextChanged(Row, Col); }
        }
        /// <summary>Tool tip of the cell.</summary>
        public string Description { get; set; }

        /// <summary>Repaints the cell with its current style.</summary>
        public void PerformBeforePaint() { if (Owner != null && Owner.Grid != null) Owner.Grid.Invalidate(); }

        internal GridRangeStyle Copy()
        {
            var c = (GridRangeStyle)MemberwiseClone();
            c.Owner = null;
            c.Borders = new GridBordersInfo { Top = Borders.Top, Bottom = Borders.Bottom, Left = Borders.Left, Right = Borders.Right };
            c.Font = new GridFontInfo { Size = Font.Size };
            return c;
        }
    }

    public class GridRowCol
    {
        public string HeaderText { get; set; }
        public GridRangeStyle Style { get; set; }
    }

    public class GridRowColCollection
    {
        readonly List<GridRowCol> _items = new List<GridRowCol>();
        readonly GridModel _model;
        readonly bool _rows;
        internal GridRowColCollection(GridModel model, bool rows) { _model = model; _rows = rows; }
        /// <summary>Index of the last header row (column): 0 means only the first one is a header.</summary>
        public int HeaderCount { get; set; }
        public GridRowCol this[int index]
        {
            get { while (_items.Count <= index) _items.Add(new GridRowCol()); return _items[index]; }
        }
        /// <summary>Removes the row (column) and its cells; the ones after it move up (left).</summary>
        public void RemoveAt(int index)
        {
            if (index < _items.Count) _items.RemoveAt(index);
            _model.RemoveLine(index, _rows);
        }
        internal void Move(int from, int to)
        {
            GridRowCol last = this[Math.Max(from, to)];
            GridRowCol item = _items[from];
            _items.RemoveAt(from);
            _items.Insert(Math.Min(to, _items.Count), item);
        }
    }

    public class GridSizeCollection
    {
        readonly Dictionary<int, int> _sizes = new Dictionary<int, int>();
        readonly int _default;
        internal Action Changed;
        internal GridSizeCollection(int defaultSize) { _default = defaultSize; }
        public int this[int index]
        {
            get { int v; return _sizes.TryGetValue(index, out v) ? v : _default; }
            set { _sizes[index] = Math.Max(0, value); if (Changed != null) Changed(); }
        }
    }

    /// <summary>The data of a grid: counts, row/column headers, sizes and the cells.</summary>
    public class GridModel
    {
        readonly Dictionary<long, GridRangeStyle> _cells = new Dictionary<long, GridRangeStyle>();
        int _inCellsChanged;
        internal GridControl Grid;

        internal GridModel(GridControl grid)
        {
            Grid = grid;
            Rows = new GridRowColCollection(this, true);
            Cols = new GridRowColCollection(this, false);
            ColWidths = new GridSizeCollection(65);
            RowHeights = new GridSizeCollection(20);
            ColWidths.Changed = RowHeights.Changed = () => { if (Grid != null) Grid.UpdateExtent(); };
        }

        public int RowCount { get; set; }
        public int ColCount { get; set; }
        public GridRowColCollection Rows { get; private set; }
        public GridRowColCollection Cols { get; private set; }
        public GridSizeCollection ColWidths { get; private set; }
        public GridSizeCollection RowHeights { get; private set; }

        static long Key(int row, int col) { return ((long)row << 32) | (uint)col; }

        /// <summary>The cell's own style (made on first use).</summary>
        public GridRangeStyle this[int row, int col]
        {
            get
            {
                GridRangeStyle st;
                if (!_cells.TryGetValue(Key(row, col), out st)) { st = new GridRangeStyle(); Adopt(st, row, col); }
                return st;
            }
            set
            {
                GridRangeStyle old;
                _cells.TryGetValue(Key(row, col), out old);
                GridRangeStyle st = value == null ? new GridRangeStyle() : value.Copy();
                Adopt(st, row, col);
                if (old != null && old.Control != null && old.Control != st.Control && Grid != null) Grid.Controls.Remove(old.Control);
                if ((old != null ? old.Text : null) != st.Text) OnTextChanged(row, col);
                else if (Grid != null) Grid.Invalidate();
            }
        }

        void Adopt(GridRangeStyle st, int row, int col) { st.Owner = this; st.Row = row; st.Col = col; _cells[Key(row, col)] = st; }

        internal bool TryGet(int row, int col, out GridRangeStyle st) { return _cells.TryGetValue(Key(row, col), out st); }

        internal IEnumerable<GridRangeStyle> Cells { get { return _cells.Values; } }

        internal void OnTextChanged(int row, int col)
        {
            if (Grid == null) return;
            Grid.Invalidate();
            if (_inCellsChanged > 0) return;   // changes made by a CellsChanged handler do not raise it again
            _inCellsChanged++;
            try { Grid.RaiseCellsChanged(row, col); }
            finally { _inCellsChanged--; }
        }

        internal void RemoveLine(int index, bool row)
        {
            var moved = new List<GridRangeStyle>();
            foreach (GridRangeStyle st in new List<GridRangeStyle>(_cells.Values))
            {
                int at = row ? st.Row : st.Col;
                if (at < index) continue;
                _cells.Remove(Key(st.Row, st.Col));
                if (at == index) { if (st.Control != null && Grid != null) Grid.Controls.Remove(st.Control); continue; }
                if (row) st.Row--; else st.Col--;
                moved.Add(st);
            }
            foreach (GridRangeStyle st in moved) _cells[Key(st.Row, st.Col)] = st;
            if (row) RowCount = Math.Max(0, RowCount - 1); else ColCount = Math.Max(0, ColCount - 1);
            if (Grid != null) Grid.Invalidate();
        }

        internal void MoveRow(int from, int to)
        {
            var row = new List<GridRangeStyle>();
            foreach (GridRangeStyle st in new List<GridRangeStyle>(_cells.Values)) if (st.Row == from) { _cells.Remove(Key(st.Row, st.Col)); row.Add(st); }
            int step = to > from ? -1 : 1;
            var shifted = new List<GridRangeStyle>();
            foreach (GridRangeStyle st in new List<GridRangeStyle>(_cells.Values))
                if (to > from ? st.Row > from && st.Row <= to : st.Row >= to && st.Row < from) { _cells.Remove(Key(st.Row, st.Col)); st.Row += step; shifted.Add(st); }
            foreach (GridRangeStyle st in shifted) _cells[Key(st.Row, st.Col)] = st;
            foreach (GridRangeStyle st in row) { st.Row = to; _cells[Key(st.Row, st.Col)] = st; }
            Rows.Move(from, to);
        }
    }

    public class GridCurrentCell
    {
        readonly GridControl _grid;
        internal GridCurrentCell(GridControl grid) { _grid = grid; }
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
        /// <summary>The text being edited, else the cell's text.</summary>
        public string Text
        {
            get { return _grid.Editor != null ? _grid.Editor.Text : _grid[RowIndex, ColIndex].Text; }
            set { if (_grid.Editor != null) _grid.Editor.Text = value; else _grid[RowIndex, ColIndex].Text = value; }
        }
        /// <summary>Ends editing, writing the edited text into the cell.</summary>
        public void EndEdit() { _grid.EndEdit(true); }
        /// <summary>Starts editing the cell; a ComboBox cell drops its list down.</summary>
        public void ShowCellBox() { _grid.BeginEdit(true); }
    }

    public class GridRangeInfo
    {
        public GridRangeInfo(int top, int left) { Top = top; Left = left; }
        public int Top { get; private set; }
        public int Left { get; private set; }
    }
    public class GridCellsChangedEventArgs : EventArgs
    {
        public GridCellsChangedEventArgs(GridRangeInfo range) { Range = range; }
        public GridRangeInfo Range { get; private set; }
    }
    public class GridRangeMovedEventArgs : EventArgs
    {
        public GridRangeMovedEventArgs(int topRow, int insertAtRow) { TopRow = topRow; InsertAtRow = insertAtRow; }
        public int TopRow { get; private set; }
        public int InsertAtRow { get; private set; }
    }
    public class GridCurrentCellMovingEventArgs : CancelEventArgs
    {
        public GridCurrentCellMovingEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
    }
    public class GridSelectionChangingEventArgs : CancelEventArgs { }
    public class GridSelectionChangedEventArgs : EventArgs { }
    public class GridResizingColumnsEventArgs : CancelEventArgs
    {
        public GridResizingColumnsEventArgs(int col, int width) { Col = col; Width = width; }
        public int Col { get; private set; }
        public int Width { get; private set; }
    }
    public delegate void GridCellsChangedEventHandler(object sender, GridCellsChangedEventArgs e);
    public delegate void GridRangeMovedEventHandler(object sender, GridRangeMovedEventArgs e);
    public delegate void GridCurrentCellMovingEventHandler(object sender, GridCurrentCellMovingEventArgs e);
    public delegate void GridSelectionChangingEventHandler(object sender, GridSelectionChangingEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
    public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);

    /// <summary>
    /// The grid: click a cell to make it current (and edit a TextBox/ComboBox cell), Enter/Tab/arrows move,
    /// Escape cancels an edit; drag a row header to move the row (RowsMoved), drag a column header's right
    /// edge to resize the column (ResizingColumns).
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        readonly ToolTip _tip = new ToolTip();
        internal Control Editor;
        int _dragRow = -1, _resizeCol = -1, _resizeStart, _resizeWidth;
        GridRangeStyle _tipCell;

        public GridControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Model = new GridModel(this);
            CurrentCell = new GridCurrentCell(this);
        }

        public GridModel Model { get; private set; }
        public int RowCount { get { return Model.RowCount; } set { Model.RowCount = value; UpdateExtent(); } }
        public int ColCount { get { return Model.ColCount; } set { Model.ColCount = value; UpdateExtent(); } }
        public GridRowColCollection Rows { get { return Model.Rows; } }
        public GridRowColCollection Cols { get { return Model.Cols; } }
        public GridSizeCollection ColWidths { get { return Model.ColWidths; } }
        public GridSizeCollection RowHeights { get { return Model.RowHeights; } }
        public GridCurrentCell CurrentCell { get; private set; }

        /// <summary>The cell's own style; assigning copies the given style into the cell.</summary>
        public GridRangeStyle this[int row, int col] { get { return Model[row, col]; } set { Model[row, col] = value; } }

        public event GridCellsChangedEventHandler CellsChanged;
        public event EventHandler CurrentCellChanged;
        public event GridCurrentCellMovingEventHandler CurrentCellMoving;
        public event GridRangeMovedEventHandler RowsMoved;
        public event GridSelectionChangingEventHandler SelectionChanging;
        public event GridSelectionChangedEventHandler SelectionChanged;
        public event GridResizingColumnsEventHandler ResizingColumns;

        /// <summary>Ends any edit (keeping the edited text).</summary>
        public void Close() { EndEdit(true); }

        public void BeginInit() { }
        public void EndInit() { }

        internal void RaiseCellsChanged(int row, int col) { if (CellsChanged != null) CellsChanged(this, new GridCellsChangedEventArgs(new GridRangeInfo(row, col))); }

        #region Geometry and painting

        int ColLeft(int col) { int x = 0; for (int c = 0; c < col; c++) x += ColWidths[c]; return x; }
        int RowTop(int row) { int y = 0; for (int r = 0; r < row; r++) y += RowHeights[r]; return y; }

        System.Drawing.Rectangle CellRect(int row, int col)
        {
            return new System.Drawing.Rectangle(ColLeft(col) + AutoScrollPosition.X, RowTop(row) + AutoScrollPosition.Y, ColWidths[col], RowHeights[row]);
        }

        bool HitCell(Point p, out int row, out int col)
        {
            row = col = -1;
            int x = p.X - AutoScrollPosition.X, y = p.Y - AutoScrollPosition.Y;
            for (int c = 0, left = 0; c <= ColCount; left += ColWidths[c], c++) if (x >= left && x < left + ColWidths[c]) { col = c; break; }
            for (int r = 0, top = 0; r <= RowCount; top += RowHeights[r], r++) if (y >= top && y < top + RowHeights[r]) { row = r; break; }
            return row >= 0 && col >= 0;
        }

        bool IsHeader(int row, int col, GridRangeStyle st)
        {
            if (st != null && st.CellType != null) return st.CellType == "Header";
            return row <= Rows.HeaderCount || col <= Cols.HeaderCount;
        }

        bool IsEditable(int row, int col)
        {
            GridRangeStyle st;
            Model.TryGet(row, col, out st);
            if (IsHeader(row, col, st) || row > RowCount || col > ColCount) return false;
            return st == null || (st.Enabled && st.Control == null && st.CellType != "StaticText" && st.CellType != "GridCell");
        }

        internal void UpdateExtent()
        {
            AutoScrollMinSize = new Size(ColLeft(ColCount + 1), RowTop(RowCount + 1));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var usedControls = new HashSet<Control>();
            for (int r = 0; r <= RowCount; r++)
                for (int c = 0; c <= ColCount; c++)
                {
                    System.Drawing.Rectangle rc = CellRect(r, c);
                    if (rc.Width <= 0 || rc.Height <= 0) continue;
                    GridRangeStyle st;
                    Model.TryGet(r, c, out st);
                    if (st != null && st.Control != null)
                    {
                        usedControls.Add(st.Control);
                        if (st.Control.Parent != this) Controls.Add(st.Control);
                        st.Control.Bounds = new System.Drawing.Rectangle(rc.X + 1, rc.Y + 1, rc.Width - 2, rc.Height - 2);
                    }
                    if (!rc.IntersectsWith(e.ClipRectangle)) continue;
                    bool header = IsHeader(r, c, st);
                    bool current = r == CurrentCell.RowIndex && c == CurrentCell.ColIndex && (r > 0 || c > 0);
                    Color back = header ? SystemColors.Control : st != null && !st.Enabled ? Color.Gainsboro : current ? Color.FromArgb(230, 240, 255) : SystemColors.Window;
                    using (var b = new SolidBrush(back)) g.FillRectangle(b, rc);
                    g.DrawRectangle(header ? SystemPens.ControlDark : Pens.Gainsboro, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                    if (st != null) DrawBorders(g, st.Borders, rc);
                    string text = st != null ? st.Text : null;
                    if (text == null && c == 0) text = Rows[r].HeaderText;
                    if (text == null && r == 0) text = Cols[c].HeaderText;
                    if (string.IsNullOrEmpty(text)) continue;
                    TextFormatFlags align = st == null || st.TextAlign == GridHorizontalAlignment.Left ? TextFormatFlags.Left
                        : st.TextAlign == GridHorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
                    if (header && (st == null || st.CellType == null) && (r == 0 || c == 0)) align = TextFormatFlags.HorizontalCenter;
                    var tr = new System.Drawing.Rectangle(rc.X + 2, rc.Y, rc.Width - 4, rc.Height);
                    if (st != null && st.Font.Size > 0)
                        using (var f = new Font(Font.FontFamily, st.Font.Size)) TextRenderer.DrawText(g, text, f, tr, ForeColor, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    else TextRenderer.DrawText(g, text, Font, tr, ForeColor, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            foreach (Control ctl in new List<Control>(EnumChildren())) if (ctl != Editor && !usedControls.Contains(ctl)) Controls.Remove(ctl);
            if (_dragRow > 0)
                using (var p = new Pen(Color.Black, 2)) { int y = PointToClient(MousePosition).Y; g.DrawLine(p, 0, y, Width, y); }
        }

        IEnumerable<Control> EnumChildren() { foreach (Control c in Controls) yield return c; }

        static void DrawBorders(Graphics g, GridBordersInfo b, System.Drawing.Rectangle r)
        {
            Action<GridBorder, int, int, int, int> line = (gb, x1, y1, x2, y2) =>
            {
                if (gb == null || gb.Style == GridBorderStyle.None) return;
                using (var p = new Pen(gb.Color, 1 + (int)gb.Weight)) g.DrawLine(p, x1, y1, x2, y2);
            };
            line(b.Top, r.Left, r.Top, r.Right - 1, r.Top);
            line(b.Bottom, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            line(b.Left, r.Left, r.Top, r.Left, r.Bottom - 1);
            line(b.Right, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }

        #endregion

        #region Current cell and editing

        /// <summary>Makes a cell current (CurrentCellMoving may refuse), ending any edit first.</summary>
        bool MoveTo(int row, int col)
        {
            if (row == CurrentCell.RowIndex && col == CurrentCell.ColIndex) return true;
            EndEdit(true);
            var moving = new GridCurrentCellMovingEventArgs(row, col);
            if (CurrentCellMoving != null) CurrentCellMoving(this, moving);
            var selecting = new GridSelectionChangingEventArgs();
            if (SelectionChanging != null) SelectionChanging(this, selecting);
            if (moving.Cancel || selecting.Cancel) return false;
            CurrentCell.RowIndex = row;
            CurrentCell.ColIndex = col;
            Invalidate();
            if (SelectionChanged != null) SelectionChanged(this, new GridSelectionChangedEventArgs());
            if (CurrentCellChanged != null) CurrentCellChanged(this, EventArgs.Empty);
            return true;
        }

        internal void BeginEdit(bool dropDown)
        {
            int row = CurrentCell.RowIndex, col = CurrentCell.ColIndex;
            if (Editor != null || !IsEditable(row, col)) return;
            GridRangeStyle st = this[row, col];
            Control ed;
            if (st.CellType == "ComboBox")
            {
                var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                if (st.ChoiceList != null) foreach (string s in st.ChoiceList) cb.Items.Add(s);
                cb.SelectionChangeCommitted += delegate { BeginInvoke((MethodInvoker)delegate { EndEdit(true); }); };
                ed = cb;
            }
            else ed = new TextBox { BorderStyle = BorderStyle.None };
            ed.Text = st.Text;
            ed.Bounds = CellRect(row, col);
            ed.KeyDown += OnEditorKeyDown;
            ed.Leave += delegate { EndEdit(true); };
            Editor = ed;
            Controls.Add(ed);
            ed.Focus();
            if (dropDown && ed is ComboBox && ((ComboBox)ed).Items.Count > 0) ((ComboBox)ed).DroppedDown = true;
        }

        internal void EndEdit(bool commit)
        {
            Control ed = Editor;
            if (ed == null) return;
            Editor = null;
            string text = ed.Text;
            Controls.Remove(ed);
            ed.Dispose();
            GridRangeStyle st = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
            if (commit && text != (st.Text ?? "")) st.Text = text;   // an empty cell left empty is no change
            Focus();
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled) { e.SuppressKeyPress = true; return; }
            if (e.KeyCode == Keys.Escape) { EndEdit(false); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) { EndEdit(true); Step(e.KeyCode == Keys.Tab ? 0 : 1, e.KeyCode == Keys.Tab ? 1 : 0); e.SuppressKeyPress = true; }
        }

        void Step(int dr, int dc)
        {
            int r = Math.Max(1, Math.Min(RowCount, CurrentCell.RowIndex + dr)), c = Math.Max(1, Math.Min(ColCount, CurrentCell.ColIndex + dc));
            MoveTo(r, c);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || k == Keys.Tab || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Editor != null) return;
            switch (e.KeyCode)
            {
                case Keys.Up: Step(-1, 0); break;
                case Keys.Down: Step(1, 0); break;
                case Keys.Left: Step(0, -1); break;
                case Keys.Right: case Keys.Tab: Step(0, 1); break;
                case Keys.F2: case Keys.Enter: BeginEdit(false); break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || Editor != null || char.IsControl(e.KeyChar)) return;
            BeginEdit(false);
            if (Editor is TextBox) { Editor.Text = e.KeyChar.ToString(); ((TextBox)Editor).SelectionStart = 1; e.Handled = true; }
            else if (Editor is ComboBox) { Editor.Text = e.KeyChar.ToString(); ((ComboBox)Editor).SelectionStart = 1; e.Handled = true; }
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int row, col;
            if (e.Button == MouseButtons.Left && HitCell(e.Location, out row, out col))
            {
                System.Drawing.Rectangle rc = CellRect(row, col);
                if (row == 0 && col > 0 && e.X >= rc.Right - 4) { _resizeCol = col; _resizeStart = e.X; _resizeWidth = ColWidths[col]; }
                else if (col == 0 && row > 0) _dragRow = row;
                else if (MoveTo(row, col) && IsEditable(row, col)) BeginEdit(false);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int row, col;
            if (_resizeCol > 0)
            {
                int w = Math.Max(5, _resizeWidth + e.X - _resizeStart);
                var args = new GridResizingColumnsEventArgs(_resizeCol, w);
                if (ResizingColumns != null) ResizingColumns(this, args);
                if (!args.Cancel) ColWidths[_resizeCol] = w;
            }
            else if (_dragRow > 0) Invalidate();
            else if (HitCell(e.Location, out row, out col))
            {
                Cursor = row == 0 && col > 0 && e.X >= CellRect(row, col).Right - 4 ? Cursors.VSplit : Cursors.Default;
                GridRangeStyle st;
                Model.TryGet(row, col, out st);
                if (st != _tipCell) { _tipCell = st; _tip.SetToolTip(this, st != null ? st.Description : null); }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            int row, col;
            if (_dragRow > 0 && HitCell(e.Location, out row, out col) && row > 0 && row != _dragRow)
            {
                int from = _dragRow;
                Model.MoveRow(from, row);
                Invalidate();
                if (RowsMoved != null) RowsMoved(this, new GridRangeMovedEventArgs(from, row));
            }
            _dragRow = _resizeCol = -1;
            Invalidate();
            base.OnMouseUp(e);
        }

        #endregion
    }
}
