namespace ZENLEREX.Win.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// 消息框
    /// </summary>
    public class MessageWindow
    {
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            KeyUpFilter _Filter = new KeyUpFilter();
            Application.AddMessageFilter(_Filter);
            try
            {
                return MessageBox.Show(Text, Caption, Buttons, Icon);
            }
            finally
            {
                Application.RemoveMessageFilter(_Filter);
            }
        }

        public static DialogResult Show(string Text)
        {
            return Show(Text, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示服务器返回的错误信息
        /// </summary>
        public static void ShowException(System.Data.DataSet OutDataSet)
        {
            Show(OutDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 消息框打开之前按下的键,抬起时不能按下消息框的按钮:Mono的按钮在空格键抬起时就单击,
        /// 由空格键打开的消息会一闪而过。消息框中有键按下之后不再过滤
        /// </summary>
        private class KeyUpFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == 0x100)
                    Application.RemoveMessageFilter(this);
                return m.Msg == 0x101;
            }
        }
    }
}
