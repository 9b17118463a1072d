/*
 * Shows a grid of rows loaded from a remote web service, with a toolbar for query, save, approve,
 * withdraw, batch fill, print and help. On first activation a condition dialog opens; its DataSet
 * is kept in ServerQueryCondition and sent with the query object code, and the reply's
 * GridTitleDynamic table builds the grid columns while BaseSetDataTable fills them. Save, approve
 * and withdraw each send the grid's table plus a copy of the stored conditions under the insert
 * object code. Approving stamps every row's Checker, which BeforeEdit then uses to block edits.
 * Toolbar clicks and F6 go through SecurityOperation before acting, and saves and the name search
 * return early until a condition has been stored.
 */
namespace ZENLEREX.Client.PM
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	
	public class PM_AttendList : ZENLEREX.Win.Frm.FrmBaseInput
	{
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Public, like imageListBase, so code outside the form can reach the toolbar and its icon
        /// list.
        /// </summary>
        public System.Windows.Forms.ToolBar toolBarBase;
        private System.Windows.Forms.ToolBarButton PrintSetButton;
        private System.Windows.Forms.ToolBarButton PrintButton;
        private System.Windows.Forms.ToolBarButton PrintViewButton;
        private System.Windows.Forms.ToolBarButton toolBarButton;
        public System.Windows.Forms.ImageList imageListBase;
        private System.Windows.Forms.ToolBarButton DelButton;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton SysHelpButton;
        private System.Windows.Forms.ToolBarButton ExitButton;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Makes sure the condition dialog opens on the first Activated event only, not each time
        /// the form gets focus back.
        /// </summary>
        private bool bPopFlag = false;
		public PM_AttendList()
		{
			InitializeComponent();
            bPopFlag = false;
		}
		
		/// <summary>
		/// Releases the designer container, which owns imageListBase, before the base form cleans
		/// up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Each toolbar button's Tag is the string that toolBarBase_ButtonClick and
		/// SecurityOperation switch on, so a renamed tag must also change there. Separators have no
		/// tag. The grid starts with 9 blank rows, which is why the save and search guards also
		/// test ServerQueryCondition rather than only the row count.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PM_AttendList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarBase = new System.Windows.Forms.ToolBar();
            this.PrintSetButton = new System.Windows.Forms.ToolBarButton();
            this.PrintButton = new System.Windows.Forms.ToolBarButton();
            this.PrintViewButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton = new System.Windows.Forms.ToolBarButton();
            this.DelButton = new System.Windows.Forms.ToolBarButton();
            this.AddButton = new System.Windows.Forms.ToolBarButton();
            this.SaveButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.QueryButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
            this.ExitButton = new System.Windows.Forms.ToolBarButton();
            this.imageListBase = new System.Windows.Forms.ImageList(this.components);
            this.gridInputAddRow = new ZENLEREX.Win.UserControl.GridInput();
            this.CheckButton = new System.Windows.Forms.ToolBarButton();
            this.AbondCheckButton = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.toolBarBase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 42);
            this.panel1.TabIndex = 13;
            // 
            // toolBarBase
            // 
            this.toolBarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBarBase.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.PrintSetButton,
            this.PrintButton,
            this.PrintViewButton,
            this.toolBarButton,
            this.DelButton,
            this.AddButton,
            this.SaveButton,
            this.CheckButton,
            this.AbondCheckButton,
            this.toolBarButton1,
            this.QueryButton,
            this.toolBarButton3,
            this.SysHelpButton,
            this.ExitButton});
            this.toolBarBase.ButtonSize = new System.Drawing.Size(37, 39);
            this.toolBarBase.Divider = false;
            this.toolBarBase.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarBase.DropDownArrows = true;
            this.toolBarBase.ImageList = this.imageListBase;
            this.toolBarBase.Location = new System.Drawing.Point(10, 1);
            this.toolBarBase.Name = "toolBarBase";
            this.toolBarBase.ShowToolTips = true;
            this.toolBarBase.Size = new System.Drawing.Size(657, 43);
            this.toolBarBase.TabIndex = 13;
            this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
            // 
            // PrintSetButton
            // 
            this.PrintSetButton.ImageIndex = 1;
            this.PrintSetButton.Tag = "PrintSetButton";
            this.PrintSetButton.Text = "设置";
            this.PrintSetButton.ToolTipText = "打印设置";
            // 
            // PrintButton
            // 
            this.PrintButton.ImageIndex = 0;
            this.PrintButton.Tag = "PrintButton";
            this.PrintButton.Text = "打印";
            this.PrintButton.ToolTipText = "打印当前表格内容(Ctrl+P)";
            // 
            // PrintViewButton
            // 
            this.PrintViewButton.ImageIndex = 2;
            this.PrintViewButton.Tag = "PrintViewButton";
            this.PrintViewButton.Text = "预览";
            this.PrintViewButton.ToolTipText = "打印预览";
            // 
            // toolBarButton
            // 
            this.toolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // DelButton
            // 
            this.DelButton.ImageIndex = 5;
            this.DelButton.Tag = "DelButton";
            this.DelButton.Text = "删行";
            this.DelButton.Visible = false;
            // 
            // AddButton
            // 
            this.AddButton.ImageIndex = 3;
            this.AddButton.Tag = "AddButton";
            this.AddButton.Text = "批录";
            this.AddButton.ToolTipText = "成批录入数据";
            // 
            // SaveButton
            // 
            this.SaveButton.ImageIndex = 12;
            this.SaveButton.Tag = "SaveButton";
            this.SaveButton.Text = "保存";
            this.SaveButton.ToolTipText = "保存数据(F6)";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // QueryButton
            // 
            this.QueryButton.ImageIndex = 11;
            this.QueryButton.Tag = "QueryButton";
            this.QueryButton.Text = "查询";
            this.QueryButton.ToolTipText = "查询(Ctrl+F)";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SysHelpButton
            // 
            this.SysHelpButton.ImageIndex = 9;
            this.SysHelpButton.Tag = "SysHelpButton";
            this.SysHelpButton.Text = "帮助";
            this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
            // 
            // ExitButton
            // 
            this.ExitButton.ImageIndex = 10;
            this.ExitButton.Tag = "ExitButton";
            this.ExitButton.Text = "退出";
            // 
            // imageListBase
            // 
            this.imageListBase.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListBase.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
            this.imageListBase.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(221)))), ((int)(((byte)(231)))));
            // 
            // gridInputAddRow
            // 
            this.gridInputAddRow.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.gridInputAddRow.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gridInputAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridInputAddRow.BackColor = System.Drawing.SystemColors.Window;
            this.gridInputAddRow.CellButtonImage = ((System.Drawing.Image)(resources.GetObject("gridInputAddRow.CellButtonImage")));
            this.gridInputAddRow.Colmns = ((ZENLEREX.Win.UserControl.GridInputAddColumnsIndex)(null));
            this.gridInputAddRow.ColumnInfo = "5,1,0,0,0,75,Columns:";
            this.gridInputAddRow.CopyOperation = false;
            this.gridInputAddRow.DataRows = 8;
            this.gridInputAddRow.DataTableName = "";
            this.gridInputAddRow.FixedRowHeigth = 21;
            this.gridInputAddRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridInputAddRow.GridDataSource = ((System.Data.DataTable)(null));
            this.gridInputAddRow.GridStylesCode = "";
            this.gridInputAddRow.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.gridInputAddRow.Location = new System.Drawing.Point(0, 44);
            this.gridInputAddRow.Name = "gridInputAddRow";
            this.gridInputAddRow.OperationState = 0;
            this.gridInputAddRow.Print = false;
            this.gridInputAddRow.ReferenceDataOperation = false;
            this.gridInputAddRow.Resume = true;
            this.gridInputAddRow.ReturnData = true;
            this.gridInputAddRow.RowHeigth = 21;
            this.gridInputAddRow.Rows.Count = 9;
            this.gridInputAddRow.SelectColumnName = "";
            this.gridInputAddRow.ShowDelete = false;
            this.gridInputAddRow.ShowErrMessage = false;
            this.gridInputAddRow.ShowFixedRowInput = false;
            this.gridInputAddRow.ShowInsert = false;
            this.gridInputAddRow.ShowSelectColumn = false;
            this.gridInputAddRow.ShowSumGrid = false;
            this.gridInputAddRow.Size = new System.Drawing.Size(656, 388);
            this.gridInputAddRow.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridInputAddRow_BeforeEdit);
            this.gridInputAddRow.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Fixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,ControlDark,Both;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
            this.gridInputAddRow.StylesData = ((System.Data.DataTable)(null));
            this.gridInputAddRow.StylesDataColmns = ((System.Data.DataTable)(null));
            this.gridInputAddRow.StylesDatas = ((System.Data.DataSet)(null));
            this.gridInputAddRow.SumGridBackColor = System.Drawing.Color.Empty;
            this.gridInputAddRow.SumLabel = "";
            this.gridInputAddRow.TabIndex = 16;
            // 
            // CheckButton
            // 
            this.CheckButton.ImageIndex = 14;
            this.CheckButton.Tag = "CheckButton";
            this.CheckButton.Text = "审核";
            // 
            // AbondCheckButton
            // 
            this.AbondCheckButton.ImageIndex = 13;
            this.AbondCheckButton.Tag = "AbondCheckButton";
            this.AbondCheckButton.Text = "弃审";
            // 
            // PM_AttendList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(656, 429);
            this.Controls.Add(this.gridInputAddRow);
            this.Controls.Add(this.panel1);
            this.Name = "PM_AttendList";
            this.StateExplain = false;
            this.Load += new System.EventHandler(this.PM_AttendList_Load);
            this.Activated += new System.EventHandler(this.PM_AttendList_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PM_AttendList_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).EndInit();
            this.ResumeLayout(false);

		}
		
		private string _InputControlsStylesCode = string.Empty;
		private string _OperationColumnID = string.Empty;
		private string _QueryConditionCode = string.Empty;
		private string _QueryConditionName = string.Empty;
		private string _QueryConditionCodeText = string.Empty;
		private string _QueryConditionNameText = string.Empty;
		private string _ServerQueryOperationObjectCode = string.Empty;
		private string _ServerInsertOperationObjectCode = string.Empty;
		private string _ServerUpdateOperationObjectCode = string.Empty;
		private string _ServerDelOperationObjectCode = string.Empty;
		/// <summary>
		/// Stays null until a query dialog returns a condition; SaveOperation and LocateOperation
		/// treat null as "nothing loaded yet".
		/// </summary>
		private System.Data.DataSet _QueryCondition;
        private System.Windows.Forms.ToolBarButton QueryButton;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton SaveButton;
        private System.Windows.Forms.ToolBarButton AddButton;
        private System.Windows.Forms.ToolBarButton CheckButton;
        private System.Windows.Forms.ToolBarButton AbondCheckButton;
        private ZENLEREX.Win.UserControl.GridInput gridInputAddRow;

		/// <summary>
		/// Designer-visible settings. The Server* codes name the server object that CreatInDataSet
		/// puts into each request sent to the web service.
		/// </summary>
		[Description("控件组外观编码"), Category("新增")] public string InputControlsStylesCode {get {return _InputControlsStylesCode;} set {_InputControlsStylesCode = value;}}
		[Description("操作表唯一ID标识,要求网格列ID与表中ID名称相同"), Category("新增")] public string OperationColumnID {get {return _OperationColumnID;} set {_OperationColumnID = value;}}
		[Description("查询条件代码"), Category("新增")] public string QueryConditionCode {get {return _QueryConditionCode;} set {_QueryConditionCode = value;}}
		[Description("查询条件名称"), Category("新增")] public string QueryConditionName {get {return _QueryConditionName;} set {_QueryConditionName = value;}}
		[Description("查询条件代码内容"), Category("新增")] public string QueryConditionCodeText {get {return _QueryConditionCodeText;} set {_QueryConditionCodeText = value;}}
		[Description("查询条件名称内容"), Category("新增")] public string QueryConditionNameText {get {return _QueryConditionNameText;} set {_QueryConditionNameText = value;}}
		[Description("Server端进行查询操作的对象代码"), Category("新增")] public string ServerQueryOperationObjectCode {get {return _ServerQueryOperationObjectCode;} set {_ServerQueryOperationObjectCode = value;}}
		[Description("Server端进行插入操作的对象代码"), Category("新增")] public string ServerInsertOperationObjectCode {get {return _ServerInsertOperationObjectCode;} set {_ServerInsertOperationObjectCode = value;}}
		[Description("Server端进行修改操作的对象代码"), Category("新增")] public string ServerUpdateOperationObjectCode {get {return _ServerUpdateOperationObjectCode;} set {_ServerUpdateOperationObjectCode = value;}}
		[Description("Server端进行删除操作的对象代码"), Category("新增")] public string ServerDelOperationObjectCode {get {return _ServerDelOperationObjectCode;} set {_ServerDelOperationObjectCode = value;}}
		[Description("查询条件"), Category("新增")] public System.Data.DataSet ServerQueryCondition {get {return _QueryCondition;} set {_QueryCondition = value;}}

		/// <summary>
		/// Object codes and the style code are assigned before CommonlyInputInitialize so they are
		/// already set when it runs and when later queries and saves read them.
		/// </summary>
		private void PM_AttendList_Load(object sender, System.EventArgs e)
		{
            this.ServerQueryOperationObjectCode = "PM_AttendList_QueryAll";
            this.ServerInsertOperationObjectCode = "PM_AttendList_Insert";
            //********控件组外观编码********/
            this.InputControlsStylesCode = "PM_AttendList";
            base.CommonlyInputInitialize(this.InputControlsStylesCode, 0);
        }
        /// <summary>
        /// Expects ServerQueryCondition to hold a QueryCondition table with Name and Value columns.
        /// In this class it is called only after QueryButtonOperation has stored the dialog's
        /// condition.
        /// </summary>
        public void QueryOperation()
        {
            //生成传入的DataSet
            ZENLEREX.Win.Common.AccessDataSet _AccessDataSet = new ZENLEREX.Win.Common.AccessDataSet();
            DataSet _InDataSetconQuery = _AccessDataSet.CreatInDataSet(this.ServerQueryOperationObjectCode);

            // A fresh table is built rather than reusing the stored one, so each value goes out as
            // text and the stored DataSet keeps its own table.
            DataTable _tabQueryCondition= new DataTable("QueryCondition");
            _tabQueryCondition.Columns.Add("Name");
            _tabQueryCondition.Columns.Add("Value");

            for (int i = 0; i < ServerQueryCondition.Tables["QueryCondition"].Rows.Count; i++)
            {
                DataRow _rowQueryCondition = _tabQueryCondition.NewRow();
                _rowQueryCondition["Name"] = ServerQueryCondition.Tables["QueryCondition"].Rows[i]["Name"].ToString();
                _rowQueryCondition["Value"] = ServerQueryCondition.Tables["QueryCondition"].Rows[i]["Value"].ToString();
                _tabQueryCondition.Rows.Add(_rowQueryCondition);
            }
           
            _InDataSetconQuery.Tables.Add(_tabQueryCondition);
           
            DataSet _OutDataSetconQuery;

            //执行接口
            if (ZENLEREX.Win.Common.StaticVariable.sZENLEREXWebService.Execute(_InDataSetconQuery, out _OutDataSetconQuery))
            {
                //初始化表头
                this.gridInputAddRow.GridInitialize();
                //向表中添加动态列
                this.gridInputAddRow.AddColumns(_OutDataSetconQuery.Tables["GridTitleDynamic"]);
                // RestrictCols in C1FlexGrid merges a column's equal cells only where the columns
                // to its left merge as well. Equal year, period, department code and name values
                // therefore form blocks, and a department block never spans two periods.
                this.gridInputAddRow.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
                this.gridInputAddRow.Cols["GyKjYear"].AllowMerging=true;
                this.gridInputAddRow.Cols["GyPeriod"].AllowMerging=true;
                this.gridInputAddRow.Cols["GyDeptCode"].AllowMerging = true;
                this.gridInputAddRow.Cols["DeptName"].AllowMerging = true;

                //向网格中填充数据
                this.gridInputAddRow.GridDataSource = _OutDataSetconQuery.Tables["BaseSetDataTable"];
            }
            else
            {
                // On failure the service reply is read for an Exception table whose first row
                // carries the message shown to the user.
                ZENLEREX.Win.Common.MessageWindow.Show(_OutDataSetconQuery.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), (ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
 

    

		/// <summary>
		/// Separators have a null Tag and return at once. A tag with no case below, such as the
		/// hidden DelButton's, passes the security check and then does nothing.
		/// </summary>
		private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            if (e.Button.Tag == null)
            {
                return;
            }

            //安全认证
            if (!this.SecurityOperation(sender, e.Button.Tag.ToString()))
            {
                return;
            }

            switch (e.Button.Tag.ToString())
            {
                case "PrintSetButton":
                    this.PrintSetButtonOperation();
                    break;

                case "PrintViewButton":
                    this.PrintViewButtonOperation();
                    break;

                case "PrintButton":
                    PrintButtonOperation();
                    break;

                case "AddButton":
                    this.AddButtonOperation();
                    break;

                case "SaveButton":
                    this.SaveOperation();
                    break;

                case "QueryButton":
                    this.QueryButtonOperation(true);
                    break;

                case "SysHelpButton":
                    // Help is raised as F1 on the form, so it goes through the same path as pressing
                    // the key (SendKeys can't send F1 under Mono on X11: it arrives as P).
                    this.OnKeyDown(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F1));
                    break;

                case "ExitButton":
                    //网格表中点击回车,默认为最后一行,退出时关闭Shift
                    this.gridInputAddRow.Row = 0;
                    base.Close();
                    break;

                case "CheckButton":
                    this.CheckOperation();
                    break;

                case "AbondCheckButton":
                    this.AbondCheckOperation();
                    break;
            }
		}
		#region 查询
        /// <summary>
        /// With false nothing happens; every caller in this class passes true.
        /// </summary>
        private void QueryButtonOperation(bool bShowDialog)
        {
            if (bShowDialog)
            {
                PM_AttendListQC QC = new PM_AttendListQC();
                QC.ShowDialog();

                // A null condition leaves the previous condition, the shown texts and the grid
                // unchanged.
                if (QC.QueryCondition != null)
                {
                    //获得查询条件
                    this.ServerQueryCondition = QC.QueryCondition;

                    //展现查询条件
                    ZENLEREX.Win.Common.CommonFunction.FindControl(this, "DeptName").Text = QC.DeptName;
                    ZENLEREX.Win.Common.CommonFunction.FindControl(this, "AssiSortCode").Text = QC.AssiSortCode;
                    ZENLEREX.Win.Common.CommonFunction.FindControl(this, "AssiSortName").Text = QC.AssiSortName;

                    //执行查询操作
                    this.QueryOperation();
                }
                // Disposed only after its condition and texts have been copied out.
                QC.Dispose();
            }
        }
		#endregion
		
		private void SaveOperation()
        {
            // An empty sheet, or one that no query has loaded (the grid's blank rows), is not sent,
            // and no message is shown.
            if (this.gridInputAddRow.Rows.Count == this.gridInputAddRow.Rows.Fixed || this.ServerQueryCondition == null)
                return;

            // Moves the grid off every column before its data table is read for sending.
            this.gridInputAddRow.Col = -1;
            //生成传入的DataSet
            ZENLEREX.Win.Common.AccessDataSet _AccessDataSet = new ZENLEREX.Win.Common.AccessDataSet();
            DataSet InDataSet = _AccessDataSet.CreatInDataSet(this.ServerInsertOperationObjectCode);
            DataTable _tabGridDataSource = this.gridInputAddRow.GridDataSource;
            // The grid's table is added as it is, so the server gets the rows exactly as edited in
            // the grid.
            InDataSet.Tables.Add(_tabGridDataSource);
            //条件也合并上传
            DataTable _tabQueryCondition= this.ServerQueryCondition.Tables["QueryCondition"].Copy();
            InDataSet.Tables.Add(_tabQueryCondition);
 
            DataSet OutDataSet;
            //执行接口
            if (ZENLEREX.Win.Common.StaticVariable.sZENLEREXWebService.Execute(InDataSet, out OutDataSet))
            {
                //修改成功提示
                ZENLEREX.Win.Common.MessageWindow.Show("保存完毕！", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            { 
                //修改失败提示
                ZENLEREX.Win.Common.MessageWindow.Show(OutDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), (ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #region 按钮提示信息
        private void PrintSetButtonOperation()
        {
            base.PrintSetupOperation(this.InputControlsStylesCode);
        }

        /// <summary>
        /// The grid is passed in as the control to print, together with the style code set in Load.
        /// </summary>
        private void PrintViewButtonOperation()
        {
            System.Windows.Forms.Control _GridControl = ZENLEREX.Win.Common.CommonFunction.FindControl(this, "gridInputAddRow");
            base.PrintViewOperation(this.InputControlsStylesCode, _GridControl);
         
        }

        private void PrintButtonOperation()
        {
            System.Windows.Forms.Control _GridControl = ZENLEREX.Win.Common.CommonFunction.FindControl(this, "gridInputAddRow");
            base.PrintOperation(this.InputControlsStylesCode, _GridControl);
        }
        #endregion

        private void PM_AttendList_Activated(object sender, System.EventArgs e)
        {
            if (!bPopFlag)
            {
                bPopFlag = true;
                this.QueryButtonOperation(true);
            }
        }

        /// <summary>
        /// F6 repeats the Enabled and security checks the toolbar path makes. Ctrl+F opens the
        /// condition dialog. Space runs the name search on column index 6, taking the search text
        /// from the PersonName control.
        /// </summary>
        private void PM_AttendList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.F6:
                    if (this.SaveButton.Enabled)
                    {
                        //过程级别安全认证
                        if (!this.SecurityOperation(sender, this.SaveButton.Tag.ToString()))
                        {
                            return;
                        }
                        SaveOperation();
                    }
                    break;
                case System.Windows.Forms.Keys.F:
                    if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                    {

                        this.QueryButtonOperation(true);

                    }
                    break;
                case System.Windows.Forms.Keys.Space:
                    this.LocateOperation(6, "PersonName");
                    break;
            }
        }
        #region 快捷键安全认证
        /// <summary>
        /// The sender argument plays no part in the decision; only the tag string does.
        /// </summary>
        private bool SecurityOperation(object sender, string KeyString)
        {
            // A blank key always passes, and so does any key other than the ones that save the
            // sheet. Saving, approving and withdrawing are gated by the PM_Attend_Edit right.
            if (KeyString.Trim() == "")
            {
                return true;
            }
            string _SecurityKeyString = "PM_Attend_Edit";
            switch (KeyString)
            {
                case "SaveButton":
                case "CheckButton":
                case "AbondCheckButton":
                    return (ZENLEREX.Win.Common.CommonFunction.Security(_SecurityKeyString));
                default:
                    break;
            }
            return true;
        }
        #endregion

      

        /// <summary>
        /// Returns when the grid has no data rows or the cursor is on the row just above the first
        /// data row.
        /// </summary>
        private void AddButtonOperation()
        {
            //避免检索时过载
            if (this.gridInputAddRow.Rows.Count == this.gridInputAddRow.Rows.Fixed
                || this.gridInputAddRow.Row == this.gridInputAddRow.Rows.Fixed - 1)
                return;
          
            PM_AttendEdit _Attend=new PM_AttendEdit();
            // Passes the index of the last grid row as the default end of the range to fill.
            _Attend.OrderNOEnd=this.gridInputAddRow.Rows.Count-1;
            _Attend.AssiSortCode = ZENLEREX.Win.Common.CommonFunction.FindControl(this, "AssiSortCode").Text;
            _Attend.AssiSortName = ZENLEREX.Win.Common.CommonFunction.FindControl(this, "AssiSortName").Text;
            _Attend.ShowDialog();
            // The result stays readable in BaseSetDataTable once the dialog is released.
            _Attend.Dispose();

            if (_Attend.BaseSetDataTable != null)
            {
                DataTable _tabResult = _Attend.BaseSetDataTable;
                if (_tabResult.Rows.Count > 0)
                {
                    // Only the first result row is read. For example, with data rows 1 to 8, a
                    // result of start 3, end 5, FieldName "X" and ItemData 8.5 writes 8.5 into
                    // column X of rows 3, 4 and 5. An end of 12 fills rows 3 to 8 and then returns
                    // when i reaches 9.
                    for (int i = int.Parse(_tabResult.Rows[0]["OrderNOStart"].ToString().Trim()); i <= int.Parse(_tabResult.Rows[0]["OrderNOEnd"].ToString().Trim()); i++)
                    {
                        if (i > this.gridInputAddRow.Rows.Count - 1)
                        {
                            return;
                        }
                        // ItemData must parse as a decimal, and FieldName must name a grid column.
                        this.gridInputAddRow[i, _tabResult.Rows[0]["FieldName"].ToString().Trim()] = decimal.Parse(_tabResult.Rows[0]["ItemData"].ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Stamps every data row with the current user's code and name, so BeforeEdit locks the
        /// rows. The rows are then sent through the message-taking SaveOperation overload. The
        /// button states flip after that call returns, whatever its outcome.
        /// </summary>
        private void CheckOperation()
        {
            for (int i = this.gridInputAddRow.Rows.Fixed; i < this.gridInputAddRow.Rows.Count; i++)
            {
                this.gridInputAddRow.Rows[i]["Checker"] = ZENLEREX.Win.Common.StaticVariable.OperationUserCode;
                this.gridInputAddRow.Rows[i]["CheckerName"] = ZENLEREX.Win.Common.StaticVariable.OperationUserName;
            }
            SaveOperation("审核成功！");
            this.AbondCheckButton.Enabled = true;
            this.CheckButton.Enabled = false;

        }

        /// <summary>
        /// Clears Checker and CheckerName on every data row, which reopens the rows for editing,
        /// and then saves and flips the buttons back the same way CheckOperation does.
        /// </summary>
        private void AbondCheckOperation()
        {
            for (int i = this.gridInputAddRow.Rows.Fixed; i < this.gridInputAddRow.Rows.Count; i++)
            {
                this.gridInputAddRow.Rows[i]["Checker"] = "";
                this.gridInputAddRow.Rows[i]["CheckerName"] = "";
            }
            SaveOperation("弃审成功！");
            this.CheckButton.Enabled = true;
            this.AbondCheckButton.Enabled = false;

        }

        /// <summary>
        /// Sends the same request as the parameterless SaveOperation and applies the same early
        /// return. The only difference is that the success message comes from the caller.
        /// </summary>
        private void SaveOperation(string Msg)
        {
            if (this.gridInputAddRow.Rows.Count == this.gridInputAddRow.Rows.Fixed || this.ServerQueryCondition == null)
                return;

            this.gridInputAddRow.Col = -1;
            //生成传入的DataSet
            ZENLEREX.Win.Common.AccessDataSet _AccessDataSet = new ZENLEREX.Win.Common.AccessDataSet();
            DataSet InDataSet = _AccessDataSet.CreatInDataSet(this.ServerInsertOperationObjectCode);
            DataTable _tabGridDataSource = this.gridInputAddRow.GridDataSource;
            InDataSet.Tables.Add(_tabGridDataSource);
            //条件也合并上传
            DataTable _tabQueryCondition = this.ServerQueryCondition.Tables["QueryCondition"].Copy();
            InDataSet.Tables.Add(_tabQueryCondition);

            DataSet OutDataSet;
            //执行接口
            if (ZENLEREX.Win.Common.StaticVariable.sZENLEREXWebService.Execute(InDataSet, out OutDataSet))
            {
                //修改成功提示
                ZENLEREX.Win.Common.MessageWindow.Show(Msg, ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //修改失败提示
                ZENLEREX.Win.Common.MessageWindow.Show(OutDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), (ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A Checker that is blank after trimming, as AbondCheckOperation leaves it, lets editing
        /// go ahead.
        /// </summary>
        private void gridInputAddRow_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // 审核后的记录不能修改!
            if (((ZENLEREX.Win.UserControl.GridInput)sender)[e.Row, "Checker"].ToString().Trim() != "")
                e.Cancel = true;
        }

        /// <summary>
        /// Each call scans from the first data row and stops at the first match, so the same text
        /// always lands on the same row. The match is case-insensitive, because both sides are
        /// upper-cased, and accepts either the cell text or GetFirstLetter of it starting with the
        /// search text. For example, "li" becomes "LI" and matches a cell reading "Li Ming".
        /// </summary>
        private void LocateOperation(int iCol, string sColName)
        {
            if (ZENLEREX.Win.Common.CommonFunction.FindControl(this, "PersonName").Text == "")
            {
                ZENLEREX.Win.Common.MessageWindow.Show("请先录入搜索需要的姓名声母,然后再按『空格』键进行搜索!", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string Seek = ZENLEREX.Win.Common.CommonFunction.FindControl(this, "PersonName").Text.Trim().ToUpper();
            // Fixed equal to Count, or no query condition yet (the grid's blank rows), means no query
            // has loaded any data rows, so there is nothing to search.
            if (this.gridInputAddRow.Rows.Fixed == this.gridInputAddRow.Rows.Count || this.ServerQueryCondition == null)
            {
                ZENLEREX.Win.Common.MessageWindow.Show("请点击『查询』,查询出结果后再搜索!", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool Found = false;
            string str = null;
            for (int i = this.gridInputAddRow.Rows.Fixed; i < this.gridInputAddRow.Rows.Count; i++)
            {
                str = this.gridInputAddRow[i, sColName].ToString().Trim().ToUpper();
                if (str.StartsWith(Seek) || ZENLEREX.Win.Common.CommonFunction.GetFirstLetter(str).StartsWith(Seek))
                {
                    // TopRow scrolls the match to the top of the view before the cursor moves to
                    // it at the caller's column.
                    this.gridInputAddRow.TopRow = i;
                    this.gridInputAddRow.Row = i;
                    this.gridInputAddRow.Col = iCol;
                    this.gridInputAddRow.Focus();
                    Found = true;
                    break;
                }
            }
            // With no match the cursor goes back to the first data row, at the same column.
            if (!Found)
            {
                ZENLEREX.Win.Common.MessageWindow.Show("已经搜到末尾,继续按『空格』键,系统将从第一行开始,重新搜索！");
                this.gridInputAddRow.Row = this.gridInputAddRow.Rows.Fixed;
                this.gridInputAddRow.Col = iCol;
                this.gridInputAddRow.Focus();
            }
        }
	}
}
