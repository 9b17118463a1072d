namespace ZENLEREX.Win.UserControl
{
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 录入网格:按GridTitleDynamic建列,与DataTable交换数据
    /// </summary>
    public class GridInput : C1.Win.C1FlexGrid.C1FlexGrid
    {
        #region 设计器设置
        private GridInputAddColumnsIndex _Colmns;
        private bool _CopyOperation, _Print, _ReferenceDataOperation, _Resume, _ReturnData;
        private bool _ShowDelete, _ShowErrMessage, _ShowFixedRowInput, _ShowInsert, _ShowSelectColumn, _ShowSumGrid;
        private int _DataRows, _FixedRowHeigth, _OperationState, _RowHeigth;
        private string _DataTableName = string.Empty, _GridStylesCode = string.Empty, _SelectColumnName = string.Empty, _SumLabel = string.Empty;
        private DataTable _StylesData, _StylesDataColmns;
        private DataSet _StylesDatas;
        private Color _SumGridBackColor;

        public GridInputAddColumnsIndex Colmns { get { return _Colmns; } set { _Colmns = value; } }
        public bool CopyOperation { get { return _CopyOperation; } set { _CopyOperation = value; } }
        public bool Print { get { return _Print; } set { _Print = value; } }
        public bool ReferenceDataOperation { get { return _ReferenceDataOperation; } set { _ReferenceDataOperation = value; } }
        public bool Resume { get { return _Resume; } set { _Resume = value; } }
        public bool ReturnData { get { return _ReturnData; } set { _ReturnData = value; } }
        public bool ShowDelete { get { return _ShowDelete; } set { _ShowDelete = value; } }
        public bool ShowErrMessage { get { return _ShowErrMessage; } set { _ShowErrMessage = value; } }
        public bool ShowFixedRowInput { get { return _ShowFixedRowInput; } set { _ShowFixedRowInput = value; } }
        public bool ShowInsert { get { return _ShowInsert; } set { _ShowInsert = value; } }
        public bool ShowSelectColumn { get { return _ShowSelectColumn; } set { _ShowSelectColumn = value; } }
        public bool ShowSumGrid { get { return _ShowSumGrid; } set { _ShowSumGrid = value; } }
        public int DataRows { get { return _DataRows; } set { _DataRows = value; } }
        public int FixedRowHeigth { get { return _FixedRowHeigth; } set { _FixedRowHeigth = value; } }
        public int OperationState { get { return _OperationState; } set { _OperationState = value; } }
        public int RowHeigth { get { return _RowHeigth; } set { _RowHeigth = value; } }
        public string DataTableName { get { return _DataTableName; } set { _DataTableName = value; } }
        public string GridStylesCode { get { return _GridStylesCode; } set { _GridStylesCode = value; } }
        public string SelectColumnName { get { return _SelectColumnName; } set { _SelectColumnName = value; } }
        public string SumLabel { get { return _SumLabel; } set { _SumLabel = value; } }
        public DataTable StylesData { get { return _StylesData; } set { _StylesData = value; } }
        public DataTable StylesDataColmns { get { return _StylesDataColmns; } set { _StylesDataColmns = value; } }
        public DataSet StylesDatas { get { return _StylesDatas; } set { _StylesDatas = value; } }
        public Color SumGridBackColor { get { return _SumGridBackColor; } set { _SumGridBackColor = value; } }
        #endregion

        /// <summary>
        /// 清回到固定行与固定列
        /// </summary>
        public void GridInitialize()
        {
            Columns.Clear();
        }

        /// <summary>
        /// 按GridTitleDynamic的每一行(Name,Caption,ReadOnly)添加一列
        /// </summary>
        public void AddColumns(DataTable GridTitleDynamic)
        {
            foreach (DataRow _rowTitle in GridTitleDynamic.Rows)
            {
                int i = Columns.Add(_rowTitle["Name"].ToString(), _rowTitle["Caption"].ToString());
                Columns[i].ReadOnly = _rowTitle["ReadOnly"].ToString() == "1";
            }
        }

        /// <summary>
        /// 设置:显示表中的行;读取:提交编辑后的全部数据,表名BaseSetDataTable
        /// </summary>
        public DataTable GridDataSource
        {
            get
            {
                EndEdit();
                DataTable _tabGrid = new DataTable("BaseSetDataTable");
                foreach (DataGridViewColumn _Column in Columns)
                    _tabGrid.Columns.Add(_Column.Name).Caption = _Column.HeaderText;
                for (int i = Rows.Fixed; i < Rows.Count; i++)
                {
                    DataRow _Row = _tabGrid.NewRow();
                    foreach (DataColumn _Column in _tabGrid.Columns)
                        _Row[_Column] = this[i, _Column.ColumnName];
                    _tabGrid.Rows.Add(_Row);
                }
                return _tabGrid;
            }
            set
            {
                Rows.Count = Rows.Fixed + (value == null ? 0 : value.Rows.Count);
                for (int i = Rows.Fixed; i < Rows.Count; i++)
                {
                    foreach (DataGridViewColumn _Column in Columns)
                        this[i, _Column.Name] = value.Rows[i - Rows.Fixed][_Column.Name];
                }
            }
        }
    }
}
