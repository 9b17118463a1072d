/*
 * Checks saving and approval from the sheet. An edited cell saved with F6 shows again after a new
 * query, and approving fills the checker columns and locks editing until it is withdrawn. An
 * operator without the PM_Attend_Edit right is refused both actions without the data file
 * changing, and a save after the file is deleted shows the server's failure text.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System.IO;
    using System.Windows.Forms;
    using Xunit;
    using ZENLEREX.Win.UserControl;

    public class SaveTests
    {
        /// <summary>
        /// 在网格第1行的列上开始编辑,返回能否编辑
        /// </summary>
        private static bool Edit(Form Top, int Col)
        {
            GridInput _Grid = Ui.Grid(Top);
            _Grid.Focus();
            _Grid.Row = 1;
            _Grid.Col = Col;
            // BeginEdit returns false when the cell cannot be edited, which the approval test uses
            // to see the lock.
            return _Grid.BeginEdit(true);
        }

        [Fact]
        public void F6SavesTheEditAndANewQueryShowsIt()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            // Column 9 is the cell read back as Item03; Return ends the edit before F6 saves.
            new Ui(Ui.Query("", 0), delegate(Form Top) { return Edit(Top, 9); }, Ui.Keys("3 Return F6"), Ui.Answer("保存完毕！"),
                Ui.Keys("ctrl+f"), Ui.Query("", 0), delegate(Form Top)
                {
                    Assert.Equal("3", Ui.Grid(Top)[1, "Item03"]);
                    return true;
                }).Run(_Window);
        }

        [Fact]
        public void ApproveLocksTheRowsAndWithdrawUnlocksThem()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            new Ui(Ui.Query("", 0), Ui.Press("CheckButton"), Ui.Answer("审核成功！"), Ui.Keys("ctrl+f"), Ui.Query("", 0), delegate(Form Top)
            {
                // The checker is the logged-in operator 001.
                Assert.Equal("001 张伟", Ui.Grid(Top)[4, "Checker"] + " " + Ui.Grid(Top)[4, "CheckerName"]);
                // Toolbar button 7 is expected disabled while the rows are approved and enabled
                // again after withdrawing.
                Assert.False(((PM_AttendList)Top).toolBarBase.Buttons[7].Enabled);
                Assert.False(Edit(Top, 7));
                return true;
            }, Ui.Press("AbondCheckButton"), Ui.Answer("弃审成功！"), Ui.Keys("ctrl+f"), Ui.Query("", 0), delegate(Form Top)
            {
                Assert.Equal("", Ui.Grid(Top)[4, "Checker"] + "" + Ui.Grid(Top)[4, "CheckerName"]);
                Assert.True(((PM_AttendList)Top).toolBarBase.Buttons[7].Enabled);
                Assert.True(Edit(Top, 7));
                return true;
            }).Run(_Window);
        }

        [Fact]
        public void SaveIsRefusedWithoutTheRightAndShowsAServerFailure()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("002", out _DataFile);
            string _Data = File.ReadAllText(_DataFile);
            new Ui(Ui.Query("", 0), Ui.Press("SaveButton"), Ui.Answer("您没有『PM_Attend_Edit』的操作权限！"),
                Ui.Press("CheckButton"), Ui.Answer("您没有『PM_Attend_Edit』的操作权限！")).Run(_Window);
            // The file's text must be unchanged, so neither refused action wrote anything.
            Assert.Equal(_Data, File.ReadAllText(_DataFile));

            _Window = Ui.Start("001", out _DataFile);
            string _Deleted = _DataFile;
            new Ui(Ui.Query("", 0), delegate(Form Top)
            {
                // Deleted after the query, so the save is the request that finds the file missing,
                // and the stub answers with that failure's own message.
                File.Delete(_Deleted);
                return true;
            }, Ui.Press("SaveButton"), Ui.Answer("Could not find file")).Run(_Window);
        }
    }
}
