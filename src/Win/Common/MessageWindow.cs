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
            return MessageBox.Show(Text, Caption, Buttons, Icon);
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
    }
}
