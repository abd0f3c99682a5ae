/*
 * Docked grid editor for the fields of one Thing. Row 0 holds headers, and element i of the Thing
 * fills row i+1 with its name, a type drop-down listing the ScalarType names, a size cell, a key
 * cell whose edits rename the element and a disabled copy of the name; the rows after the last
 * element accept new fields. LoadValues rebuilds the whole grid from the Thing each time one is
 * assigned or Refresh runs, and the _clearing flag keeps those programmatic writes out of
 * CellsChanged. Type, name and size edits, Ctrl+Delete and new names change the Thing at once and
 * are then reported through the presenter's ThingChanged; moving onto a field row reports that
 * field as selected.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Syncfusion.Windows.Forms.Grid;
using Solvovo.Foundations.UI.UserControls;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DockingModule
{
    [SmartPart]
    public class ThingBuilder : UserControl, IThingBuilder
    {
        /// <summary>
        /// Grid column indexes; column 0 is the row header and row 0 the column headers, so element
        /// i of the Thing sits in row i+1.
        /// </summary>
        private const int nameCol = 1;
        private const int typeCol = 2;
        private const int sizeCol = 3;
        private const int keyCol = 4;
        private const int valCol = 5;
        private const int endCol = 6;

        private Thing _thing;
        /// <summary>
        /// ScalarType names, used as the choices of every type cell.
        /// </summary>
        private StringCollection _types;

        //Row header, NameColumn, TypeColumn, SizeColumn, KeyColumn, ValidationColumn, EndColumn
        private GridRangeStyle _nameColumnStyle;
        private GridRangeStyle _typeColumnStyle;
        private GridRangeStyle _sizeColumnStyle;
        private GridRangeStyle _keyColumnStyle;
        private GridRangeStyle _validationColumnStyle;
        private GridRangeStyle _endColumnStyle;

        private GridRangeStyle _nameColumnHeaderStyle;
        private GridRangeStyle _typeColumnHeaderStyle;
        private GridRangeStyle _sizeColumnHeaderStyle;
        private GridRangeStyle _keyColumnHeaderStyle;
        private GridRangeStyle _validationColumnHeaderStyle;
        private GridRangeStyle _endColumnHeaderStyle;
        private GridRangeStyle _rowHeaderStyle;

        private GridRangeStyle _enumTypeColumnStyle;
        private GridRangeStyle _enumSizeColumnStyle;
        private GridRangeStyle _enumKeyColumnStyle;

        /// <summary>
        /// Suppresses CellsChanged while the grid is being rebuilt or a cell is cleared, so
        /// programmatic writes are not treated as user edits on the Thing.
        /// </summary>
        private bool _clearing = false;

        private ThingBuilderPresenter _presenter;

        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Grid.GridControl gridControl1;

        public ThingBuilder()
        {
            InitializeComponent();
        }

        private void LinkLabel_LinkClicked(object sender, MouseEventArgs e)
        {
        }

        public void Show(bool show)
        {
            if (show)
                this.Show();
            else
                this.Hide();
        }

        [CreateNew]
        public ThingBuilderPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        public Thing Thing
        {
            get { return _thing; }
            set
            {
                _thing = value;

                // The type list is rebuilt from the ScalarType names on every assignment, so it
                // always has as many entries as that enum.
                _types = new StringCollection();
                _types.AddRange(Enum.GetNames(typeof(ScalarType)));

                // Assigning null leaves the grid as it is, because LoadValues needs a Thing.
                LoadValues();
            }
        }

        /// <summary>
        /// Overridden so that Refresh rebuilds the grid from the Thing instead of only repainting;
        /// base.Refresh is not called.
        /// </summary>
        public override void Refresh()
        {
            LoadValues();
        }

        /// <summary>
        /// Removes every row and resets the column and header layout, with _clearing set so none of
        /// these writes counts as an edit.
        /// </summary>
        private void ClearGrid()
        {
            _clearing = true;
            
            // RowCount is read once because each removal at index 0 lowers it; the loop runs once
            // per row that was there.
            int rowCount = gridControl1.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                gridControl1.Rows.RemoveAt(0);
            }

            gridControl1.ColCount = endCol - 1;
            gridControl1.RowCount = endCol - 1;
            gridControl1.Rows.HeaderCount = 0;
            gridControl1.Rows[0].HeaderText = "Parameters";
            gridControl1.Cols.HeaderCount = 1;
            gridControl1.Cols[0].HeaderText = "Description";
            gridControl1.Cols[endCol-2].HeaderText = "Value";

            _clearing = false;
        }

        private void LoadValues()
        {
            // Guards calls that arrive before InitializeComponent has created the grid, or before a
            // Thing is given (the framework calls Refresh, e.g. when Enabled changes).
            if (gridControl1 == null || _thing == null)
                return;

            // ClearGrid resets _clearing on its way out, so it is set again here for the rebuild.
            ClearGrid();

            _clearing = true;

            gridControl1.Rows.HeaderCount = _thing.Elements.Count + 1;

            gridControl1.ColCount = endCol - 1;
            // One row per element plus five more; a Thing with 3 elements, for example, gets
            // RowCount 8, leaving the rows after row 3 free for new fields.
            gridControl1.RowCount = _thing.Elements.Count + (endCol - 1);

            gridControl1.Rows[0].HeaderText = "Parameters";
            gridControl1.Cols[1].HeaderText = "Description";
            gridControl1.Cols[valCol - 1].HeaderText = "Value";

            // Each column's cell and header styles are created afresh on every load and applied
            // cell by cell further down.
            _nameColumnStyle = new GridRangeStyle(gridControl1.Model);
            _nameColumnHeaderStyle = new GridRangeStyle(gridControl1.Model);
            _nameColumnStyle.TextAlign = GridHorizontalAlignment.Right;
            _nameColumnHeaderStyle.TextAlign = GridHorizontalAlignment.Center;

            _typeColumnHeaderStyle = new GridRangeStyle();
            _typeColumnStyle = new GridRangeStyle();
            _typeColumnHeaderStyle.CellType = "Header";
            _typeColumnStyle.CellType = "ComboBox";
            // The type cells offer exactly the ScalarType names, so a pick from the list is a
            // value Enum.Parse accepts in CellsChanged.
            _typeColumnStyle.ChoiceList = _types;
            _typeColumnStyle.Enabled = true;
            _typeColumnHeaderStyle.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _typeColumnHeaderStyle.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _typeColumnHeaderStyle.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);

            _sizeColumnHeaderStyle = new GridRangeStyle();
            _sizeColumnStyle = new GridRangeStyle();
            _sizeColumnHeaderStyle.CellType = "Header";
            _sizeColumnStyle.Enabled = true;

            _keyColumnHeaderStyle = new GridRangeStyle();
            _keyColumnHeaderStyle.CellType = "Header";
            _keyColumnHeaderStyle.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _keyColumnHeaderStyle.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _keyColumnHeaderStyle.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _keyColumnStyle = new GridRangeStyle();
            // _types comes from Enum.GetNames, so it is empty only if ScalarType has no members;
            // the key cells then fall back to plain text boxes.
            _keyColumnStyle.CellType = _types.Count > 0 ? "ComboBox" : "TextBox";
            _keyColumnStyle.Enabled = true;

            _validationColumnHeaderStyle = new GridRangeStyle();
            _validationColumnStyle = new GridRangeStyle();
            _validationColumnHeaderStyle.CellType = "Header";
            _validationColumnHeaderStyle.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _validationColumnHeaderStyle.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _validationColumnHeaderStyle.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
            _validationColumnStyle.CellType = "TextBox";
            // The value column is disabled, so it only mirrors the name; renames happen in the key
            // column.
            _validationColumnStyle.Enabled = false;
            _validationColumnStyle.BackColor2 = Color.Gray;
            _validationColumnStyle.PushButtonButtonCount = 0;

            _endColumnHeaderStyle = new GridRangeStyle();
            _endColumnStyle = new GridRangeStyle();
            _endColumnHeaderStyle.CellType = "GridCell";
            _endColumnStyle.CellType = "StaticText";
            _endColumnStyle.Enabled = false;
            _endColumnStyle.BackColor2 = Color.Gray;

            _rowHeaderStyle = new GridRangeStyle();
            _rowHeaderStyle.Borders.Top = new GridBorder(GridBorderStyle.Solid, Color.Gray, GridBorderWeight.Thin);

            _enumTypeColumnStyle = new GridRangeStyle();
            _enumTypeColumnStyle.RowHeaderAutoText = "x";

            _enumSizeColumnStyle = new GridRangeStyle();
            _enumSizeColumnStyle.RowHeaderAutoText = "x";

            _enumKeyColumnStyle = new GridRangeStyle();
            _enumKeyColumnStyle.RowHeaderAutoText = "x";

            gridControl1.RowHeights[0] = 22;
            gridControl1.ColWidths[nameCol] = 150;
            gridControl1.ColWidths[typeCol] = 50;
            gridControl1.ColWidths[sizeCol] = 80;
            gridControl1.ColWidths[keyCol] = 50;
            gridControl1.ColWidths[valCol] = 250;
            // The end column takes what is left after 555 pixels; a 700-pixel grid, for instance,
            // gives it 145.
            gridControl1.ColWidths[endCol] = (gridControl1.Width) - 555;

            gridControl1[0, nameCol] = _nameColumnHeaderStyle;
            gridControl1[0, typeCol] = _typeColumnHeaderStyle;
            gridControl1[0, sizeCol] = _sizeColumnHeaderStyle;
            gridControl1[0, keyCol] = _keyColumnHeaderStyle;
            gridControl1[0, valCol] = _validationColumnHeaderStyle;
            gridControl1[0, endCol] = _endColumnHeaderStyle;
            
            // Fills row i+1 from element i: the row header and the name cell show the name, the
            // type cell the ScalarType name and the value cell the name again; the size and key
            // cells get no text.
            for (int i = 0; i < _thing.Elements.Count; i++)
            {
                gridControl1.Rows[i + 1].HeaderText = _thing.Elements[i].Name;

                gridControl1[i + 1, nameCol] = _nameColumnStyle;
                gridControl1[i + 1, typeCol] = _typeColumnStyle;
                gridControl1[i + 1, sizeCol] = _sizeColumnStyle;
                gridControl1[i + 1, keyCol] = _keyColumnStyle;
                gridControl1[i + 1, valCol] = _validationColumnStyle;
                gridControl1[i + 1, endCol] = _endColumnStyle;
                gridControl1.Rows[i + 1].Style = _rowHeaderStyle;

                gridControl1[i + 1, nameCol].Text = _thing.Elements[i].Name;
                gridControl1[i + 1, typeCol].Text = _thing.Elements[i].Type.ToString();
                gridControl1[i + 1, valCol].Text = _thing.Elements[i].Name;
            }

            // Only when there are type names does the key column get its header text and each
            // field's description appear on its type, size, key and value cells.
            if (_types.Count > 0)
            {
                gridControl1[0, keyCol].Text = "Key";
                for (int i = 0; i < _thing.Elements.Count; i++)
                {
                    gridControl1[i + 1, typeCol].Description = _thing.Elements[i].Description;
                    gridControl1[i + 1, sizeCol].Description = _thing.Elements[i].Description;
                    gridControl1[i + 1, keyCol].Description = _thing.Elements[i].Description;
                    gridControl1[i + 1, valCol].Description = _thing.Elements[i].Description;
                }
            }

            // From here on, changes in the grid come from the user and reach CellsChanged.
            _clearing = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The presenter is told the view is ready only once the control loads;
            // ThingBuilderPresenter then hides it if no Thing is set yet.
            if (_presenter != null)
                _presenter.OnViewReady();
        }

        private void gridControl1_ResizingColumns(object sender, GridResizingColumnsEventArgs e)
        {
            // The end column takes the width the others leave, so it is not resized by hand.
            if (e.Col == endCol)
                e.Cancel = true;
        }

        private void gridControl1_SizeChanged(object sender, EventArgs e)
        {
            // Skipped while the grid has no columns; otherwise the end column again takes the
            // rest, here after 540 pixels, so a 700-pixel grid gives it 160.
            if (gridControl1.ColCount > 0)
                gridControl1.ColWidths[endCol] = (gridControl1.Width) - 540;
        }

        private void ThingBuilder_ParentChanged(object sender, EventArgs e)
        {
            // The grid ends any edit when the form that holds the builder closes.
            Form form = FindForm();
            if (form != null)
            {
                // Unsubscribing first keeps a single handler on the form when the parent changes
                // more than once within it.
                form.FormClosing -= parent_Closing;
                form.FormClosing += parent_Closing;
            }
        }

        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.V:
                    // e.Handled is set before the row check, so Ctrl+V is consumed even when the
                    // header row is current.
                    if (e.Control)
                    {
                        e.Handled = true;

                        // Try pasting into the current cell.
                        if (gridControl1.CurrentCell.RowIndex > 0)
                        {
                            // Paste the clipboard into the current cell.
                            gridControl1.CurrentCell.Text = Clipboard.GetText();
                            // In case this is in edit mode, end edit mode.
                            gridControl1.CurrentCell.EndEdit();
                        }
                    }

                    break;

                case Keys.Delete:
                    // Ctrl+Delete removes the field of the current row from the Thing.
                    int row = gridControl1.CurrentCell.RowIndex;
                    // Only field rows qualify; the header row and the spare rows below the fields
                    // are ignored, so with 3 fields only rows 1 to 3 act.
                    if (e.Control && _thing != null && row > 0 && row <= _thing.Elements.Count)
                    {
                        e.Handled = true;
                        // The element in grid row r is Elements[r - 1]; its Scalar's Id is the key
                        // removed from ScalarFields.
                        _thing.ScalarFields.Remove(_thing.Elements[row - 1].Scalar.Id);
                        // The grid is reloaded here because ThingBuilderPresenter skips the
                        // RefreshNeeded that it publishes itself from ThingChanged.
                        LoadValues();
                        ThingChanged();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Tells the presenter that an edit in the grid changed the Thing.
        /// </summary>
        private void ThingChanged()
        {
            if (_presenter != null)
                _presenter.ThingChanged();
        }

        private void gridControl1_CellsChanged(object sender, GridCellsChangedEventArgs e)
        {
            if (_clearing)
                return;

            // Only the top-left cell of the changed range is handled.
            int row = e.Range.Top;
            int col = e.Range.Left;

            GridCurrentCell currentCell = gridControl1.CurrentCell;

            // The empty rows below the fields add a field: its name is typed in the key column.
            if (row < 1 || row > _thing.Elements.Count)
            {
                string newName = gridControl1[row, col].Text;
                // Changes in the header row, and in any column but the key column, fall through to
                // the return; a new field starts as a String, and the grid is then reloaded from
                // the Thing.
                if (col == keyCol && row > 0 && !String.IsNullOrEmpty(newName))
                {
                    new Scalar(_thing, newName, ScalarType.String);
                    LoadValues();
                    ThingChanged();
                }
                return;
            }

            switch (col)
            {
                case typeCol:
                    // A different type empties the key cell; that write is fenced with _clearing
                    // so it is not handled as a rename.
                    if (String.Compare(_thing.Elements[row - 1].Type.ToString(), gridControl1[row, typeCol].Text) != 0)
                    {
                        _clearing = true;
                        gridControl1[row, keyCol].Text = "";
                        _clearing = false;
                        gridControl1[row, keyCol].PerformBeforePaint();
                    }
                    // Enumeration and Flag rows get a disabled, plainly styled size cell,
                    // replacing and disposing any size control the cell held.
                    if (gridControl1[row, typeCol].Text == "Enumeration" || gridControl1[row, typeCol].Text == "Flag")
                    {
                        GridRangeStyle sizeColumnStyle = new GridRangeStyle(gridControl1.Model);
                        sizeColumnStyle.Font.Size = 12;
                        sizeColumnStyle.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
                        sizeColumnStyle.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
                        sizeColumnStyle.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
                        if (gridControl1[row, sizeCol].Control != null)
                            gridControl1[row, sizeCol].Control.Dispose();
                        gridControl1[row, sizeCol] = sizeColumnStyle;
                        gridControl1[row, sizeCol].Enabled = false;
                        gridControl1[row, sizeCol].Description = _thing.Elements[row - 1].Description;
                        gridControl1[row, sizeCol].PerformBeforePaint();
                    }
                    else if (gridControl1[row, typeCol].Text == "String")
                    {
                        // A String row gets a size control hosted in the cell, starting from the
                        // element's current Size and wired to sizeControl_ValueChanged; any other
                        // type leaves the size cell as it was.
                        ScalarSizeControl sizeControl = new ScalarSizeControl();
                        sizeControl.BackColor = Color.White;
                        sizeControl.ForeColor = Color.Black;
                        sizeControl.Enabled = true;
                        sizeControl.ScalarSize = _thing.Elements[row - 1].Size;
                        sizeControl.ValueChanged += new EventHandler(sizeControl_ValueChanged);

                        GridRangeStyle sizeControlStyle = new GridRangeStyle(gridControl1.Model);
                        sizeControlStyle.ControlSize = new Size(25, 22);
                        sizeControlStyle.Control = sizeControl;
                        sizeControlStyle.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.WhiteSmoke, GridBorderWeight.Thin);
                        sizeControlStyle.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.WhiteSmoke, GridBorderWeight.Thin);
                        sizeControlStyle.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.WhiteSmoke, GridBorderWeight.Thin);
                        if (gridControl1[row, sizeCol].Control != null)
                            gridControl1[row, sizeCol].Control.Dispose();
                        gridControl1[row, sizeCol] = sizeControlStyle;
                        gridControl1[row, sizeCol].Enabled = true;
                        gridControl1[row, sizeCol].Description = _thing.Elements[row - 1].Description;
                        gridControl1[row, sizeCol].PerformBeforePaint();
                    }
                    // Enum.IsDefined throws on a null string, hence the empty-string fallback; it
                    // also matches names exactly, so only a ScalarType name is written to the
                    // element and other text leaves its type unchanged.
                    if (Enum.IsDefined(typeof(ScalarType), gridControl1[row, typeCol].Text ?? ""))
                    {
                        _thing.Elements[row - 1].Type = (ScalarType)Enum.Parse(typeof(ScalarType), gridControl1[row, typeCol].Text);
                        ThingChanged();
                    }
                    break;
                case keyCol:
                    // The element is renamed only when the key text differs from its name; the row
                    // header, name cell and value cell then all take the new name.
                    if (String.Compare(_thing.Elements[row - 1].Name, currentCell.Text) != 0)
                    {
                        _thing.Elements[row - 1].Name = gridControl1[row, keyCol].Text;
                        gridControl1.Rows[row].HeaderText = _thing.Elements[row - 1].Name;
                        // Unlike the key cell write above, these writes are not fenced by
                        // _clearing; the switch has no case for the name or value column, so any
                        // change they raise goes no further.
                        gridControl1[row, nameCol].Text = gridControl1[row, keyCol].Text;
                        gridControl1[row, valCol].Text = gridControl1[row, keyCol].Text;
                        gridControl1[row, nameCol].PerformBeforePaint();
                        ThingChanged();
                    }
                    break;
            }
        }

        private ScalarSizeControl GetSizeControl(int row, Control control)
        {
            ScalarSizeControl c = new ScalarSizeControl();
            c.BackColor = Color.White;
            c.ForeColor = Color.Black;
            c.Enabled = true;
            c.ScalarSize = 0;
            c.ValueChanged += new EventHandler(sizeControl_ValueChanged);

            return c;
        }

        private void sizeControl_ValueChanged(object sender, EventArgs e)
        {
            // Finds the row whose size cell holds the control that changed, so the value is written
            // to that row's element whatever row has focus.
            int row = 1;
            // Scans the field rows for the cell hosting the sender; with 3 fields and the control
            // in row 2 the scan stops at 2, and if no row holds it the row ends one past the last
            // field and nothing is written.
            while (row <= _thing.Elements.Count && gridControl1[row, sizeCol].Control != sender)
                row++;
            // The size is written only while the row's type cell still reads String.
            if (row <= _thing.Elements.Count && gridControl1[row, typeCol].Text == "String")
            {
                ScalarSizeControl c = gridControl1[row, sizeCol].Control as ScalarSizeControl;
                _thing.Elements[row - 1].Size = c.ScalarSize;
                ThingChanged();
            }
        }

        private void gridControl1_CurrentCellChanged(object sender, EventArgs e)
        {
            int col = gridControl1.CurrentCell.ColIndex;
            int row = gridControl1.CurrentCell.RowIndex;
            // Only field rows report a selection; the header and spare rows do not.
            if (_presenter != null && _thing != null && row >= 1 && row <= _thing.Elements.Count)
                _presenter.FieldSelected(_thing.Elements[row - 1].Scalar);

            if (col == typeCol)
            {
                gridControl1.CurrentCell.ShowCellBox();
            }
        }

        private void gridControl1_CurrentCellMoving(object sender, GridCurrentCellMovingEventArgs e)
        {
            // The current cell stays out of the header row and column and the end column.
            if (e.RowIndex < 1 || e.ColIndex < nameCol || e.ColIndex >= endCol)
                e.Cancel = true;
        }

        public void parent_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            gridControl1.Close();
        }

        private void gridControl1_RowsMoved(object sender, GridRangeMovedEventArgs e)
        {
            // Grid rows are one past element indexes, so moving grid row 3 to row 1 moves element
            // 2 to index 0; no ThingChanged follows a move.
            int fromRow = e.TopRow-1;
            int toRow = e.InsertAtRow-1;
            _thing.Elements.MoveRow(fromRow, toRow);
            _thing.Elements[fromRow].Name = _thing.Elements[fromRow].Name;
        }

        private void gridControl1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new Syncfusion.Windows.Forms.Grid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.gridControl1_ResizingColumns);
            this.gridControl1.SizeChanged += new System.EventHandler(this.gridControl1_SizeChanged);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            this.gridControl1.CellsChanged += new Syncfusion.Windows.Forms.Grid.GridCellsChangedEventHandler(this.gridControl1_CellsChanged);
            this.gridControl1.CurrentCellChanged += new System.EventHandler(this.gridControl1_CurrentCellChanged);
            this.gridControl1.CurrentCellMoving += new Syncfusion.Windows.Forms.Grid.GridCurrentCellMovingEventHandler(this.gridControl1_CurrentCellMoving);
            this.gridControl1.RowsMoved += new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler(this.gridControl1_RowsMoved);
            this.gridControl1.SelectionChanging += new Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventHandler(this.gridControl1_SelectionChanging);
            // 
            // ThingBuilder
            // 
            this.Controls.Add(this.gridControl1);
            this.Name = "ThingBuilder";
            this.ParentChanged += new System.EventHandler(this.ThingBuilder_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
