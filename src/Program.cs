namespace ZENLEREX.Client.PM
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using ZENLEREX.Win.Common;

    /// <summary>
    /// 出勤单程序入口:PM_Attend.exe 操作员编码
    /// </summary>
    public class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            PM_AttendList _AttendList = Start(args.Length > 0 ? args[0] : "", Path.Combine(Application.StartupPath, "ZENLEREXData.xml"));
            if (_AttendList != null)
                Application.Run(_AttendList);
        }

        /// <summary>
        /// 连接应用服务器并登录操作员,返回出勤单窗口;登录失败时提示并返回null
        /// </summary>
        public static PM_AttendList Start(string OperationUserCode, string DataFile)
        {
            StaticVariable.MessageBoxTitle = "出勤单";
            StaticVariable.sZENLEREXWebService = new ZENLEREX.WebService.ZENLEREXWebService(DataFile);
            StaticVariable.OperationUserCode = OperationUserCode;
            DataSet OutDataSet;
            if (!StaticVariable.sZENLEREXWebService.Execute(new AccessDataSet().CreatInDataSet("SYS_Login"), out OutDataSet))
            {
                MessageWindow.ShowException(OutDataSet);
                return null;
            }
            StaticVariable.OperationUserName = OutDataSet.Tables[0].Rows[0]["Name"].ToString();
            PM_AttendList _AttendList = new PM_AttendList();
            _AttendList.Text = "出勤单";
            return _AttendList;
        }
    }
}
