namespace ZENLEREX.Win.Common
{
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 公用函数
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// GB2312 一级汉字按拼音排列,各声母的起始编码;最后一个为一级汉字的结束
        /// </summary>
        private static readonly int[] _LetterCodes = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string _Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 父控件下任意层中该名称的控件,没有则为null
        /// </summary>
        public static Control FindControl(Control Parent, string Name)
        {
            Control[] _Controls = Parent.Controls.Find(Name, true);
            return _Controls.Length > 0 ? _Controls[0] : null;
        }

        /// <summary>
        /// 操作员是否有此权限;没有则提示并返回false
        /// </summary>
        public static bool Security(string KeyString)
        {
            DataSet InDataSet = new AccessDataSet().CreatInDataSet("SYS_Security");
            DataTable _tabQueryCondition = InDataSet.Tables.Add("QueryCondition");
            _tabQueryCondition.Columns.Add("Name");
            _tabQueryCondition.Columns.Add("Value");
            _tabQueryCondition.Rows.Add(new object[] { "KeyString", KeyString });
            DataSet OutDataSet;
            if (StaticVariable.sZENLEREXWebService.Execute(InDataSet, out OutDataSet))
                return true;
            MessageWindow.ShowException(OutDataSet);
            return false;
        }

        /// <summary>
        /// 汉字换成拼音声母,其他字符不变
        /// </summary>
        public static string GetFirstLetter(string Text)
        {
            Encoding _GB2312 = Encoding.GetEncoding("gb2312");
            StringBuilder _Result = new StringBuilder();
            foreach (char c in Text)
            {
                byte[] _Bytes = _GB2312.GetBytes(c.ToString());
                int _Code = _Bytes.Length == 2 ? _Bytes[0] * 256 + _Bytes[1] : 0;
                char _Letter = c;
                for (int i = 0; i < _Letters.Length; i++)
                {
                    if (_Code >= _LetterCodes[i] && _Code < _LetterCodes[i + 1])
                        _Letter = _Letters[i];
                }
                _Result.Append(_Letter);
            }
            return _Result.ToString();
        }
    }
}
