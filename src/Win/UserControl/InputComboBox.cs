namespace ZENLEREX.Win.UserControl
{
    using System.Windows.Forms;

    /// <summary>
    /// 下拉选择框,项目为"编码 名称"
    /// </summary>
    public class InputComboBox : ComboBox
    {
        public InputComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 所选项目的编码,未选时为空
        /// </summary>
        public string Value
        {
            get { return SelectedIndex < 0 ? "" : SelectedItem.ToString().Split(' ')[0]; }
        }
    }
}
