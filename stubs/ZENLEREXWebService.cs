// Stand-in for the application server behind StaticVariable.sZENLEREXWebService, which can't be
// had here: it runs in process on a DataSet XML data file (ZENLEREXData.xml) and answers the object
// code that each request names. Any failure answers false with a table Exception (column Message).
namespace ZENLEREX.WebService
{
    using System;
    using System.Data;

    public class ZENLEREXWebService
    {
        private static readonly string[] _KeyColumns = { "GyKjYear", "GyPeriod", "GyDeptCode", "DeptName", "PersonCode", "PersonName" };
        private string _DataFile;

        public ZENLEREXWebService(string DataFile)
        {
            _DataFile = DataFile;
        }

        public bool Execute(DataSet InDataSet, out DataSet OutDataSet)
        {
            OutDataSet = new DataSet();
            try
            {
                DataSet data = new DataSet();
                data.ReadXml(_DataFile);
                DataRow access = InDataSet.Tables["AccessInfo"].Rows[0];
                DataTable user = Select(data.Tables["Operator"], "Code", access["OperationUserCode"].ToString());
                if (user.Rows.Count == 0)
                    throw new ApplicationException("操作员不存在！");
                switch (access["ObjectCode"].ToString())
                {
                    case "SYS_Login":
                        OutDataSet.Tables.Add(user);
                        break;
                    case "SYS_Security":
                        string key = Condition(InDataSet, "KeyString");
                        if (Array.IndexOf(user.Rows[0]["Rights"].ToString().Split(','), key) < 0)
                            throw new ApplicationException("您没有『" + key + "』的操作权限！");
                        break;
                    case "PM_AssiSort":
                        OutDataSet.Tables.Add(data.Tables["AssiSort"].Copy());
                        break;
                    case "PM_AttendItem":
                        DataTable item = Select(data.Tables["AttendItem"], "AssiSortCode", Condition(InDataSet, "AssiSortCode"));
                        item = Select(item, "ItemCode", Condition(InDataSet, "ItemCode"));
                        item.Columns.Remove("AssiSortCode");
                        OutDataSet.Tables.Add(item);
                        break;
                    case "PM_AttendList_QueryAll":
                        QueryAll(data, Condition(InDataSet, "DeptName"), Condition(InDataSet, "AssiSortCode"), OutDataSet);
                        break;
                    case "PM_AttendList_Insert":
                        Insert(data, InDataSet.Tables["BaseSetDataTable"]);
                        break;
                    default:
                        throw new ApplicationException("未知的对象代码：" + access["ObjectCode"]);
                }
                return true;
            }
            catch (Exception ex)
            {
                OutDataSet = new DataSet();
                DataTable exception = OutDataSet.Tables.Add("Exception");
                exception.Columns.Add("Message");
                exception.Rows.Add(new object[] { ex.Message });
                return false;
            }
        }

        /// <summary>
        /// 出勤单:表头与本期班组人员的数据
        /// </summary>
        private void QueryAll(DataSet data, string DeptName, string AssiSortCode, DataSet OutDataSet)
        {
            DataRow period = data.Tables["Period"].Rows[0];
            DataTable title = OutDataSet.Tables.Add("GridTitleDynamic");
            title.Columns.Add("Name");
            title.Columns.Add("Caption");
            title.Columns.Add("ReadOnly");
            string[] captions = { "年度", "期间", "班组编码", "班组名称", "人员编码", "姓名" };
            for (int i = 0; i < _KeyColumns.Length; i++)
                title.Rows.Add(new object[] { _KeyColumns[i], captions[i], "1" });
            foreach (DataRow item in Select(data.Tables["AttendItem"], "AssiSortCode", AssiSortCode).Rows)
                title.Rows.Add(new object[] { item["FieldName"], item["ItemName"], "0" });
            title.Rows.Add(new object[] { "Checker", "审核人编码", "1" });
            title.Rows.Add(new object[] { "CheckerName", "审核人", "1" });

            DataTable sheet = OutDataSet.Tables.Add("BaseSetDataTable");
            foreach (DataRow column in title.Rows)
                sheet.Columns.Add(column["Name"].ToString());
            DataTable saved = Saved(data);
            foreach (DataRow dept in data.Tables["Dept"].Rows)
            {
                if (dept["DeptName"].ToString().IndexOf(DeptName) < 0)
                    continue;
                foreach (DataRow person in Select(Select(data.Tables["Person"], "DeptCode", dept["DeptCode"].ToString()), "AssiSortCode", AssiSortCode).Rows)
                {
                    object[] key = { period["GyKjYear"], period["GyPeriod"], dept["DeptCode"], dept["DeptName"], person["PersonCode"], person["PersonName"] };
                    DataRow row = sheet.NewRow();
                    for (int i = 0; i < _KeyColumns.Length; i++)
                        row[_KeyColumns[i]] = key[i];
                    foreach (DataRow value in saved.Rows)
                    {
                        if (IsRowOf(value, row) && sheet.Columns.Contains(value["Name"].ToString()))
                            row[value["Name"].ToString()] = value["Value"];
                    }
                    sheet.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// 保存出勤单:每人本期的数据替换原有数据,写回数据文件
        /// </summary>
        private void Insert(DataSet data, DataTable sheet)
        {
            DataTable saved = Saved(data);
            foreach (DataRow row in sheet.Rows)
            {
                for (int i = saved.Rows.Count - 1; i >= 0; i--)
                {
                    if (IsRowOf(saved.Rows[i], row))
                        saved.Rows.RemoveAt(i);
                }
                foreach (DataColumn column in sheet.Columns)
                {
                    if (Array.IndexOf(_KeyColumns, column.ColumnName) >= 0)
                        continue;
                    DataRow value = saved.NewRow();
                    value["GyKjYear"] = row["GyKjYear"];
                    value["GyPeriod"] = row["GyPeriod"];
                    value["PersonCode"] = row["PersonCode"];
                    value["Name"] = column.ColumnName;
                    value["Value"] = row[column].ToString();
                    saved.Rows.Add(value);
                }
            }
            data.WriteXml(_DataFile);
        }

        private static bool IsRowOf(DataRow value, DataRow row)
        {
            return value["GyKjYear"].ToString() == row["GyKjYear"].ToString()
                && value["GyPeriod"].ToString() == row["GyPeriod"].ToString()
                && value["PersonCode"].ToString() == row["PersonCode"].ToString();
        }

        private static DataTable Saved(DataSet data)
        {
            if (!data.Tables.Contains("AttendData"))
            {
                DataTable table = data.Tables.Add("AttendData");
                foreach (string name in new string[] { "GyKjYear", "GyPeriod", "PersonCode", "Name", "Value" })
                    table.Columns.Add(name);
            }
            return data.Tables["AttendData"];
        }

        private static DataTable Select(DataTable table, string Name, string Value)
        {
            DataTable result = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                if (row[Name].ToString() == Value)
                    result.ImportRow(row);
            }
            return result;
        }

        private static string Condition(DataSet InDataSet, string Name)
        {
            foreach (DataRow row in InDataSet.Tables["QueryCondition"].Rows)
            {
                if (row["Name"].ToString() == Name)
                    return row["Value"].ToString();
            }
            return string.Empty;
        }
    }
}
