namespace ZENLEREX.Win.Common
{
    using System.Data;

    /// <summary>
    /// 访问服务器的数据集
    /// </summary>
    public class AccessDataSet
    {
        /// <summary>
        /// 生成传入服务器的DataSet:对象代码与操作员
        /// </summary>
        public DataSet CreatInDataSet(string ObjectCode)
        {
            DataSet InDataSet = new DataSet();
            DataTable _tabAccessInfo = InDataSet.Tables.Add("AccessInfo");
            _tabAccessInfo.Columns.Add("ObjectCode");
            _tabAccessInfo.Columns.Add("OperationUserCode");
            _tabAccessInfo.Rows.Add(new object[] { ObjectCode, StaticVariable.OperationUserCode });
            return InDataSet;
        }
    }
}
