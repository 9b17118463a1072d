/*
 * Checks the query dialog. A query by group name and first work type fills the header boxes, one
 * grid row per person of that group and work type, and one column per item of the work type.
 * Default clears the inputs, and OK without a work type is refused while the dialog stays open.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System.Windows.Forms;
    using Xunit;
    using ZENLEREX.Win.UserControl;

    public class QueryTests
    {
        [Fact]
        public void QueryShowsTheGroupsPeopleWithTheWorkTypesItems()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            new Ui(Ui.Query("焊接", 0), delegate(Form Top)
            {
                GridInput _Grid = Ui.Grid(Top);
                Assert.Equal(new string[] { "焊接", "01", "焊接作业" }, new string[] { Ui.Find(Top, "DeptName").Text, Ui.Find(Top, "AssiSortCode").Text, Ui.Find(Top, "AssiSortName").Text });
                // One fixed header row plus three people.
                Assert.Equal(4, _Grid.Rows.Count);
                Assert.Equal("王芳 刘洋 陈静", _Grid[1, "PersonName"] + " " + _Grid[2, "PersonName"] + " " + _Grid[3, "PersonName"]);
                Assert.Equal("出勤天数 加班小时 夜班次数", _Grid.Columns["Item01"].HeaderText + " " + _Grid.Columns["Item02"].HeaderText + " " + _Grid.Columns["Item03"].HeaderText);
                // Row 1 shows the saved 22 for item 01; below, DataGridView indexes column first,
                // so the year of the second person is blank while person code column 4 still shows
                // 0002.
                Assert.Equal("22", _Grid[1, "Item01"]);
                // 年度等合并列中重复的值只显示一次,人员编码不合并
                Assert.Equal("2026  0002", ((DataGridView)_Grid)[0, 0].FormattedValue + " " + ((DataGridView)_Grid)[0, 1].FormattedValue + " " + ((DataGridView)_Grid)[4, 1].FormattedValue);
                return true;
            }).Run(_Window);
        }

        [Fact]
        public void DefaultResetsTheInputsAndOkWithoutWorkTypeIsRefused()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            // The last step passes only if the query dialog is still top after the refusal.
            new Ui(
                delegate(Form Top)
                {
                    // The dialog opened at start is expected on top; until then the step is
                    // retried.
                    if (!(Top is PM_AttendListQC))
                        return false;
                    Ui.Find(Top, "DeptName").Text = "焊接";
                    ((InputComboBox)Ui.Find(Top, "AssiSortCode")).SelectedIndex = 1;
                    ((PM_AttendListQC)Top).DefaultButton.PerformClick();
                    Assert.Equal("", Ui.Find(Top, "DeptName").Text);
                    Assert.Equal("", ((InputComboBox)Ui.Find(Top, "AssiSortCode")).Value);
                    ((PM_AttendListQC)Top).OkButton.PerformClick();
                    return true;
                },
                delegate(Form Top) { return Ui.Message(Top) == "『作业类型』不能为空！"; },
                delegate(Form Top)
                {
                    // Runs only after the step above matched, and closes that message box.
                    Top.Close();
                    return true;
                },
                delegate(Form Top) { return Top is PM_AttendListQC; }).Run(_Window);
        }
    }
}
