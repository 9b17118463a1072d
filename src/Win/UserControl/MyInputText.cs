namespace ZENLEREX.Win.UserControl
{
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// 输入框;设了整数位数时只能录入不超过位数的数字
    /// </summary>
    public class MyInputText : TextBox
    {
        private int _IntLength = 0;
        private int _DecimalLength = 0;

        /// <summary>
        /// 整数位数,0为不限
        /// </summary>
        public int IntLength { get { return _IntLength; } set { _IntLength = value; } }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalLength { get { return _DecimalLength; } set { _DecimalLength = value; } }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_IntLength > 0 && !char.IsControl(e.KeyChar))
            {
                string _Text = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
                string _Pattern = "^\\d{0," + _IntLength + "}" + (_DecimalLength > 0 ? "(\\.\\d{0," + _DecimalLength + "})?" : "") + "$";
                e.Handled = !Regex.IsMatch(_Text, _Pattern);
            }
            base.OnKeyPress(e);
        }
    }
}
