// Stand-in for the grid library C1.Win.C1FlexGrid, which can't be had here: a DataGridView with
// only the members that the project calls. Row and column numbers count the fixed row (the column
// headers) and the fixed column (the row headers), so data rows are Rows.Fixed .. Rows.Count-1.
namespace C1.Win.C1FlexGrid
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public enum AllowMergingEnum { FixedOnly, RestrictCols }

    public enum AllowSortingEnum { None }

    public enum KeyActionEnum { None }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        private int _Row;
        private int _Col;
        private bool _Cancel = false;

        public RowColEventArgs(int row, int col)
        {
            _Row = row;
            _Col = col;
        }

        public int Row { get { return _Row; } }
        public int Col { get { return _Col; } }
        public bool Cancel { get { return _Cancel; } set { _Cancel = value; } }
    }

    /// <summary>
    /// 单元格样式:设计器设置,替身按 DataGridView 自身的样式显示
    /// </summary>
    public class CellStyleCollection
    {
        public CellStyleCollection(string definition)
        {
        }
    }

    public class RowCollection
    {
        private DataGridView _Grid;

        public RowCollection(DataGridView grid) { _Grid = grid; }

        public int Fixed { get { return 1; } }

        public int Count
        {
            get { return _Grid.RowCount + Fixed; }
            // A DataGridView holds no rows without columns (it would add a column of its own).
            set { if (_Grid.ColumnCount > 0) _Grid.RowCount = value - Fixed; }
        }

        public Row this[int index] { get { return new Row(_Grid.Rows[index - Fixed]); } }
    }

    public class Row
    {
        private DataGridViewRow _Row;

        public Row(DataGridViewRow row) { _Row = row; }

        public object this[string name] { set { _Row.Cells[name].Value = value; } }
    }

    public class ColumnCollection
    {
        private DataGridView _Grid;

        public ColumnCollection(DataGridView grid) { _Grid = grid; }

        public int Fixed { get { return 1; } }

        public Column this[string name] { get { return new Column(_Grid.Columns[name]); } }
    }

    public class Column
    {
        private DataGridViewColumn _Column;

        public Column(DataGridViewColumn column) { _Column = column; }

        /// <summary>
        /// 在 RestrictCols 下合并本列的相同值
        /// </summary>
        public bool AllowMerging
        {
            get { return _Column.Tag is bool && (bool)_Column.Tag; }
            set { _Column.Tag = value; }
        }
    }

    public class C1FlexGrid : DataGridView
    {
        private AllowMergingEnum _AllowMerging = AllowMergingEnum.FixedOnly;
        private AllowSortingEnum _AllowSorting = AllowSortingEnum.None;
        private KeyActionEnum _KeyActionEnter = KeyActionEnum.None;
        private Image _CellButtonImage;
        private string _ColumnInfo = string.Empty;
        private CellStyleCollection _Styles;
        private RowCollection _Rows;
        private ColumnCollection _Cols;

        /// <summary>
        /// 单元格编辑之前;Cancel 则不能编辑
        /// </summary>
        public event RowColEventHandler BeforeEdit;

        public C1FlexGrid()
        {
            _Rows = new RowCollection(this);
            _Cols = new ColumnCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        public AllowMergingEnum AllowMerging { get { return _AllowMerging; } set { _AllowMerging = value; Invalidate(); } }
        public AllowSortingEnum AllowSorting { get { return _AllowSorting; } set { _AllowSorting = value; } }
        public KeyActionEnum KeyActionEnter { get { return _KeyActionEnter; } set { _KeyActionEnter = value; } }
        public Image CellButtonImage { get { return _CellButtonImage; } set { _CellButtonImage = value; } }
        public string ColumnInfo { get { return _ColumnInfo; } set { _ColumnInfo = value; } }
        public CellStyleCollection Styles { get { return _Styles; } set { _Styles = value; } }
        public new RowCollection Rows { get { return _Rows; } }
        public ColumnCollection Cols { get { return _Cols; } }

        public object this[int row, string name]
        {
            get { return base.Rows[row - _Rows.Fixed].Cells[name].Value; }
            set { base.Rows[row - _Rows.Fixed].Cells[name].Value = value; }
        }

        /// <summary>
        /// 当前行;小于 Rows.Fixed 时没有当前单元格
        /// </summary>
        public int Row
        {
            get { return CurrentCellAddress.Y + _Rows.Fixed; }
            set { MoveTo(value, Col); }
        }

        /// <summary>
        /// 当前列;-1 结束编辑
        /// </summary>
        public int Col
        {
            get { return CurrentCellAddress.X + _Cols.Fixed; }
            set
            {
                if (value < 0)
                    EndEdit();
                else
                    MoveTo(Row, value);
            }
        }

        public int TopRow
        {
            get { return FirstDisplayedScrollingRowIndex + _Rows.Fixed; }
            set { FirstDisplayedScrollingRowIndex = value - _Rows.Fixed; }
        }

        private void MoveTo(int row, int col)
        {
            if (row < _Rows.Fixed)
                CurrentCell = null;
            else
                CurrentCell = base[Math.Max(col - _Cols.Fixed, 0), row - _Rows.Fixed];
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // AllowSortingEnum.None: a click on a caption does not sort.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.OnColumnAdded(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (BeforeEdit != null)
            {
                RowColEventArgs args = new RowColEventArgs(e.RowIndex + _Rows.Fixed, e.ColumnIndex + _Cols.Fixed);
                BeforeEdit(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // RestrictCols: in a flagged column a value repeated from the row above is shown once per run.
            if (_AllowMerging == AllowMergingEnum.RestrictCols && e.RowIndex > 0 && e.ColumnIndex >= 0
                && new Column(Columns[e.ColumnIndex]).AllowMerging
                && Convert.ToString(e.Value) == Convert.ToString(base[e.ColumnIndex, e.RowIndex - 1].Value))
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }
    }
}
