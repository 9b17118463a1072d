namespace ZENLEREX.Win.Frm
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using ZENLEREX.Win.Common;
    using ZENLEREX.Win.UserControl;

    /// <summary>
    /// 按控件组外观编码创建的输入控件,三个基类窗体共用;外观在InputControlsStyles.xml中
    /// </summary>
    public class InputControls
    {
        private ArrayList _Inputs = new ArrayList();
        private Hashtable _Changed = new Hashtable();
        private EventHandler _TextChangedLeave;

        /// <summary>
        /// 在Parent中为外观的每一行创建标签与输入控件;Top为纵向偏移
        /// </summary>
        public InputControls(Control Parent, string StylesCode, int Top, EventHandler TextChangedLeave)
        {
            _TextChangedLeave = TextChangedLeave;
            DataSet _Styles = new DataSet();
            _Styles.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InputControlsStyles.xml"));
            foreach (DataRow _rowStyle in _Styles.Tables["Input"].Rows)
            {
                if (_rowStyle["StylesCode"].ToString() != StylesCode)
                    continue;
                Control _Input;
                if (_rowStyle["Kind"].ToString() == "combo")
                {
                    _Input = new InputComboBox();
                    DataTable _tabItems = Reference(_rowStyle["RefCode"].ToString(), null);
                    for (int i = 0; _tabItems != null && i < _tabItems.Rows.Count; i++)
                        ((InputComboBox)_Input).Items.Add(_tabItems.Rows[i][0] + " " + _tabItems.Rows[i][1]);
                }
                else
                {
                    MyInputText _Text = new MyInputText();
                    _Text.ReadOnly = _rowStyle["ReadOnly"].ToString() == "1";
                    _Text.IntLength = Number(_rowStyle["IntLength"]);
                    _Text.DecimalLength = Number(_rowStyle["DecimalLength"]);
                    if (_rowStyle["RefCode"].ToString() != "")
                    {
                        _Text.TextChanged += new EventHandler(Input_TextChanged);
                        _Text.Leave += new EventHandler(Input_Leave);
                    }
                    _Input = _Text;
                }
                _Input.Name = _rowStyle["Name"].ToString();
                _Input.Tag = _rowStyle;
                _Input.Visible = _rowStyle["Visible"].ToString() != "0";
                _Input.SetBounds(Number(_rowStyle["X"]), Number(_rowStyle["Y"]) + Top, Number(_rowStyle["Width"]), 21);
                if (_Input.Visible && _rowStyle["Caption"].ToString() != "")
                {
                    Label _Label = new Label();
                    _Label.Text = _rowStyle["Caption"].ToString();
                    _Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    _Label.SetBounds(_Input.Left - 72, _Input.Top, 70, 21);
                    Parent.Controls.Add(_Label);
                }
                Parent.Controls.Add(_Input);
                _Inputs.Add(_Input);
            }
            Resume();
        }

        /// <summary>
        /// 输入控件恢复默认值
        /// </summary>
        public void Resume()
        {
            foreach (Control _Input in _Inputs)
            {
                if (_Input is InputComboBox)
                    ((InputComboBox)_Input).SelectedIndex = -1;
                else
                    _Input.Text = ((DataRow)_Input.Tag)["Default"].ToString();
            }
            _Changed.Clear();
        }

        /// <summary>
        /// 第一个为空的必录项:提示并返回false
        /// </summary>
        public bool CheckRequired()
        {
            foreach (Control _Input in _Inputs)
            {
                DataRow _rowStyle = (DataRow)_Input.Tag;
                if (_rowStyle["Required"].ToString() == "1" && Value(_Input) == "")
                {
                    MessageWindow.Show("『" + _rowStyle["Caption"] + "』不能为空！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _Input.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 条件表QueryCondition:每个输入控件一行Name/Value
        /// </summary>
        public DataTable Condition()
        {
            DataTable _tabQueryCondition = new DataTable("QueryCondition");
            _tabQueryCondition.Columns.Add("Name");
            _tabQueryCondition.Columns.Add("Value");
            foreach (Control _Input in _Inputs)
                _tabQueryCondition.Rows.Add(new object[] { _Input.Name, Value(_Input) });
            return _tabQueryCondition;
        }

        /// <summary>
        /// 数据表BaseSetDataTable:一行,每个输入控件一列
        /// </summary>
        public DataTable Record()
        {
            DataTable _tabRecord = new DataTable("BaseSetDataTable");
            DataRow _Row = _tabRecord.NewRow();
            foreach (Control _Input in _Inputs)
            {
                _tabRecord.Columns.Add(_Input.Name);
                _Row[_Input.Name] = Value(_Input);
            }
            _tabRecord.Rows.Add(_Row);
            return _tabRecord;
        }

        private void Input_TextChanged(object sender, EventArgs e)
        {
            _Changed[sender] = true;
        }

        /// <summary>
        /// 改过的参照输入框离开时,按参照编码取第一行数据填入同名的输入控件
        /// </summary>
        private void Input_Leave(object sender, EventArgs e)
        {
            if (!_Changed.Contains(sender))
                return;
            _Changed.Remove(sender);
            DataTable _tabResult = Reference(((DataRow)((Control)sender).Tag)["RefCode"].ToString(), Condition());
            if (_tabResult == null)
                return;
            foreach (DataColumn _Column in _tabResult.Columns)
            {
                foreach (Control _Input in _Inputs)
                {
                    if (_Input != sender && _Input.Name == _Column.ColumnName)
                        _Input.Text = _tabResult.Rows.Count > 0 ? _tabResult.Rows[0][_Column].ToString() : "";
                }
            }
            if (_TextChangedLeave != null)
                _TextChangedLeave(sender, e);
        }

        private static DataTable Reference(string RefCode, DataTable Condition)
        {
            DataSet InDataSet = new AccessDataSet().CreatInDataSet(RefCode);
            if (Condition != null)
                InDataSet.Tables.Add(Condition);
            DataSet OutDataSet;
            if (StaticVariable.sZENLEREXWebService.Execute(InDataSet, out OutDataSet))
                return OutDataSet.Tables[0];
            MessageWindow.ShowException(OutDataSet);
            return null;
        }

        private static string Value(Control Input)
        {
            return Input is InputComboBox ? ((InputComboBox)Input).Value : Input.Text.Trim();
        }

        private static int Number(object Value)
        {
            return Value.ToString() == "" ? 0 : int.Parse(Value.ToString());
        }
    }
}
