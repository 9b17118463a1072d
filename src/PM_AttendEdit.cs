using System;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.PM
{
    /// <summary>
    /// Summary description for PM_AttendEdit.
    /// </summary>
    public partial class PM_AttendEdit : ZENLEREX.Win.Frm.FrmCommonlyInput
    {

        private int _OrderNOEnd = 0;
        /// <summary>
        /// 出勤单项目的数量
        /// </summary>
        public int OrderNOEnd
        {
            set { _OrderNOEnd = value; }
            get { return this._OrderNOEnd; }
        }

        private string _AssiSortCode = string.Empty;
        /// <summary>
        /// 分组编码
        /// </summary>
        public string AssiSortCode
        {
            set { _AssiSortCode = value; }
            get { return this._AssiSortCode; }
        }

        private string _AssiSortName = string.Empty;
        /// <summary>
        /// 分组名称
        /// </summary>
        public string AssiSortName
        {
            set { _AssiSortName = value; }
            get { return this._AssiSortName; }
        }

        /// <summary>
        /// 输出一DataTable
        /// </summary>
        public DataTable BaseSetDataTable;


        public PM_AttendEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        ///保存
        /// </summary>
        private bool SaveOperation()
        {
            // The shared field validation runs first, so the range check parses only filled-in
            // numbers; either failure keeps the dialog open.
            if (!CommonlyInputDataValidity()) return false;
            //录入数据验证
            if (int.Parse(base.FindControl("OrderNOEnd").Text.Trim()) < int.Parse(base.FindControl("OrderNOStart").Text.Trim()))
            {
                Win.Common.MessageWindow.Show("网格序号应从小到大！", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            DataSet ds = new AccessDataSet().CreatInDataSet(ServerInsertOperationObjectCode);
            CommonlyInputGetData(ds);


            if (ds != null)
            {
                // The caller reads the new row from BaseSetDataTable after the form closes; it
                // stays unset when saving fails.
                this.BaseSetDataTable = ds.Tables["BaseSetDataTable"];
                return true;
            }
            else
            {
                return false;
            }
        }


        private void PM_AttendEdit_Load(object sender, System.EventArgs e)
        {
            // OrderNOEnd is pre-filled with the item count the caller passed in, and the group
            // code and name are trimmed before display.
            base.FindControl("OrderNOEnd").Text = OrderNOEnd.ToString();
            base.FindControl("AssiSortCode").Text = this._AssiSortCode.Trim();
            base.FindControl("AssiSortName").Text = this._AssiSortName.Trim();

            MyInputText ValueData = (MyInputText)base.FindControl("ItemData");
            // The value field stays locked until an item with a data field is chosen.
            ValueData.ReadOnly = true;
        }

        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            // The form closes only after a successful save, so the caller can tell a save from a
            // cancel by whether BaseSetDataTable is set.
            if (SaveOperation())
            {
                this.Close();
            }
        }

        private void CancelOperationButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void PM_AttendEdit_InputTextTextChangedLeave(object sender, System.EventArgs e)
        {
            if (((MyInputText)sender).Name == "ItemCode")
            {
                MyInputText ValueData = (MyInputText)base.FindControl("ItemData");
                // ItemData is editable only when the selected item has a field name; an empty
                // value or the literal text "null" both count as no field, and then a value typed
                // for an earlier item is cleared, so that it is not written without an item.
                if (base.FindControl("FieldName").Text.Trim() != "" && base.FindControl("FieldName").Text.Trim() != "null")
                {
                    ValueData.ReadOnly = false;
                    // The digit limits come from InputIntLength and InputDeciLength, and int.Parse
                    // throws if either is empty or not a whole number.
                    ValueData.IntLength = int.Parse(base.FindControl("InputIntLength").Text.Trim());
                    ValueData.DecimalLength = int.Parse(base.FindControl("InputDeciLength").Text.Trim());
                }
                else
                {
                    ValueData.ReadOnly = true;
                    ValueData.Text = "";
                }
            }
        }
    }
}
