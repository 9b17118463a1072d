namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public class StaticVariable
    {
        /// <summary>
        /// 消息框标题
        /// </summary>
        public static string MessageBoxTitle = string.Empty;

        /// <summary>
        /// 操作员编码
        /// </summary>
        public static string OperationUserCode = string.Empty;

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public static string OperationUserName = string.Empty;

        /// <summary>
        /// 应用服务器
        /// </summary>
        public static ZENLEREX.WebService.ZENLEREXWebService sZENLEREXWebService;
    }
}
