/*
 * Tests run one at a time, since Ui keeps a static key wait, looks for its windows among all of
 * the process's open forms and sends keys to whichever window has focus. One test closes the
 * start-up query dialog and finds the empty sheet; the other is refused as an unknown operator.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Client.PM.Tests
{
    using System.Windows.Forms;
    using Xunit;
    using ZENLEREX.Win.UserControl;

    public class StartTests
    {
        [Fact]
        public void StartOpensTheSheetWithTheQueryDialogOverIt()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            // 不按确定关闭查询对话框,窗口不变
            new Ui(Ui.CloseQuery(),
                delegate(Form Top)
                {
                    Assert.Same(_Window, Top);
                    foreach (string _Name in new string[] { "DeptName", "AssiSortCode", "AssiSortName", "PersonName" })
                        Assert.True(Ui.Find(Top, _Name).Visible);
                    GridInput _Grid = Ui.Grid(Top);
                    // With no query yet, the grid holds only its fixed rows.
                    Assert.Equal(_Grid.Rows.Fixed, _Grid.Rows.Count);
                    return true;
                }).Run(_Window);
        }

        [Fact]
        public void AnUnknownOperatorIsRefused()
        {
            string _DataFile;
            // The Ui is made before Start, so its timer already runs while Start shows the
            // refusal; with no Run, Check only confirms that the message step matched.
            Ui _Ui = new Ui(delegate(Form Top) { return Ui.Message(Top) == "操作员不存在！"; });
            Assert.Null(Ui.Start("999", out _DataFile));
            _Ui.Check();
        }
    }
}
