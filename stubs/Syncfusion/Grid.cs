// Stand-in for the Syncfusion Essential Grid control,
// written from the calls this project's code makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridHorizontalAlignment { Left = 0, Center = 1, Right = 2 }
    public enum GridBorderStyle { None = 0, Solid = 1 }
    public enum GridBorderWeight { Thin = 0, Medium = 1, Thick = 2 }
    public class GridBorder { public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight) { } }
    public class GridBordersInfo { public GridBorder Top { get; set; } public GridBorder Bottom { get; set; } public GridBorder Left { get; set; } public GridBorder Right { get; set; } }
    public class GridFontInfo { public float Size { get; set; } }
    public class GridModel { }
    public class GridRangeStyle
    {
        public GridRangeStyle() { }
        public GridRangeStyle(GridModel model) { }
        public GridHorizontalAlignment TextAlign { get; set; }
        public string CellType { get; set; }
        public bool Enabled { get; set; }
        public GridBordersInfo Borders { get; } = new GridBordersInfo();
        public Color BackColor2 { get; set; }
        public int PushButtonButtonCount { get; set; }
        public string RowHeaderAutoText { get; set; }
        public GridFontInfo Font { get; } = new GridFontInfo();
        public Size ControlSize { get; set; }
        public Control Control { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public void PerformBeforePaint() { }
        internal GridRangeStyle Clone() { var c = (GridRangeStyle)MemberwiseClone(); return c; }
    }
    public class GridRowCol { public string HeaderText { get; set; } public GridRangeStyle Style { get; set; } }
    public class GridRowColCollection
    {
        public int HeaderCount { get; set; }
        public GridRowCol this[int index] { get { return new GridRowCol(); } }
        public void RemoveAt(int index) { }
    }
    public class GridSizeCollection { public int this[int index] { get { return 0; } set { } } }
    public class GridCurrentCell
    {
        public int RowIndex { get; set; }
        public int ColIndex { get; set; }
        public string Text { get; set; }
        public void EndEdit() { }
        public void ShowCellBox() { }
    }
    public class GridRangeInfo { public int Top { get; set; } public int Left { get; set; } }
    public class GridCellsChangedEventArgs : EventArgs { public GridRangeInfo Range { get; set; } }
    public class GridRangeMovedEventArgs : EventArgs { public int TopRow { get; set; } public int InsertAtRow { get; set; } }
    public class GridCurrentCellMovingEventArgs : CancelEventArgs { }
    public class GridSelectionChangingEventArgs : CancelEventArgs { }
    public class GridSelectionChangedEventArgs : EventArgs { }
    public class GridResizingColumnsEventArgs : CancelEventArgs { }
    public delegate void GridCellsChangedEventHandler(object sender, GridCellsChangedEventArgs e);
    public delegate void GridRangeMovedEventHandler(object sender, GridRangeMovedEventArgs e);
    public delegate void GridCurrentCellMovingEventHandler(object sender, GridCurrentCellMovingEventArgs e);
    public delegate void GridSelectionChangingEventHandler(object sender, GridSelectionChangingEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
    public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);
    public class GridControl : UserControl, ISupportInitialize
    {
        public int RowCount { get; set; }
        public int ColCount { get; set; }
        public GridRowColCollection Rows { get; } = new GridRowColCollection();
        public GridRowColCollection Cols { get; } = new GridRowColCollection();
        public GridSizeCollection ColWidths { get; } = new GridSizeCollection();
        public GridSizeCollection RowHeights { get; } = new GridSizeCollection();
        public GridModel Model { get; } = new GridModel();
        public GridCurrentCell CurrentCell { get; } = new GridCurrentCell();
        readonly Dictionary<long, GridRangeStyle> _cells = new Dictionary<long, GridRangeStyle>();
        // get returns the cell's own persistent style (so '.Text = x' sticks); set copies the given style into the cell.
        public GridRangeStyle this[int row, int col]
        {
            get { long k = ((long)row << 32) | (uint)col; GridRangeStyle st; if (!_cells.TryGetValue(k, out st)) { st = new GridRangeStyle(); _cells[k] = st; } return st; }
            set { long k = ((long)row << 32) | (uint)col; _cells[k] = value == null ? new GridRangeStyle() : value.Clone(); }
        }
        public void Close() { }
        public event GridCellsChangedEventHandler CellsChanged;
        public event EventHandler CurrentCellChanged;
        public event GridCurrentCellMovingEventHandler CurrentCellMoving;
        public event GridRangeMovedEventHandler RowsMoved;
        public event GridSelectionChangingEventHandler SelectionChanging;
        public event GridSelectionChangedEventHandler SelectionChanged;
        public event GridResizingColumnsEventHandler ResizingColumns;
        public void BeginInit() { }
        public void EndInit() { }
    }
}
