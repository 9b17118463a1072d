/*
 * Drives the batch entry dialog, opened from the sheet's AddButton, through Ui steps that each act
 * on whatever form is top when they run. The first test picks item 02 by key and writes one value
 * into the grid rows from a start row to the end row. The second checks that the dialog refuses an
 * empty start row, a start after the end and an empty value, and stays open afterwards.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System.Windows.Forms;
    using Xunit;
    using ZENLEREX.Win.UserControl;

    public class BatchEntryTests
    {
        /// <summary>
        /// Builds a step that fills the start row and, unless Data is null, the value, then clicks
        /// Save; the top form must be the PM_AttendEdit dialog, or the cast throws and the run
        /// fails at this step.
        /// </summary>
        private static Step Save(string Start, string Data)
        {
            return delegate(Form Top)
            {
                Ui.Find(Top, "OrderNOStart").Text = Start;
                if (Data != null)
                    Ui.Find(Top, "ItemData").Text = Data;
                ((PM_AttendEdit)Top).SaveButton.PerformClick();
                return true;
            };
        }

        [Fact]
        public void BatchEntryWritesTheItemIntoTheRowRange()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            new Ui(Ui.Query("", 0), Ui.Press("AddButton"), delegate(Form Top)
            {
                // The dialog opens with end row 4 and work type 01, and the value box stays
                // read-only until an item is chosen.
                Assert.Equal("4 01", Ui.Find(Top, "OrderNOEnd").Text + " " + Ui.Find(Top, "AssiSortCode").Text);
                MyInputText _ItemData = (MyInputText)Ui.Find(Top, "ItemData");
                Assert.True(_ItemData.ReadOnly);
                Ui.Find(Top, "ItemCode").Focus();
                return true;
            }, Ui.Keys("0 2"), delegate(Form Top)
            {
                // Moving focus off the item code lets the dialog take the typed 02 before the next
                // step reads the item's name.
                Ui.Find(Top, "OrderNOEnd").Focus();
                return true;
            }, delegate(Form Top)
            {
                MyInputText _ItemData = (MyInputText)Ui.Find(Top, "ItemData");
                Assert.Equal("02 加班小时", Ui.Find(Top, "ItemCode").Text + " " + Ui.Find(Top, "ItemName").Text);
                Assert.False(_ItemData.ReadOnly);
                _ItemData.Focus();
                return true;
            }, Ui.Keys("8 period 5 6 7"), delegate(Form Top)
            {
                // Typing 8.567 leaves only 8.5 in the box.
                Assert.Equal("8.5", Ui.Find(Top, "ItemData").Text);
                return true;
            }, Save("2", "8.5"), delegate(Form Top)
            {
                GridInput _Grid = Ui.Grid(Top);
                // Start 2 and end 4 fill rows 2, 3 and 4 with 8.5 while row 1 stays empty, so the
                // joined text begins with a space.
                Assert.Equal(" 8.5 8.5 8.5", _Grid[1, "Item02"] + " " + _Grid[2, "Item02"] + " " + _Grid[3, "Item02"] + " " + _Grid[4, "Item02"]);
                return true;
            }).Run(_Window);
        }

        [Fact]
        public void BatchEntryRefusesAnEmptyInputAndAnEndBeforeTheStart()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            // Each refused save should raise a message box; Answer waits for it and closes it, so
            // the dialog is top again for the next step, and the last step passes only if the
            // dialog is still top.
            new Ui(Ui.Query("", 0), Ui.Press("AddButton"),
                Save("", "1"), Ui.Answer("『起始行』不能为空！"),
                Save("5", "1"), Ui.Answer("网格序号应从小到大！"),
                delegate(Form Top)
                {
                    // 数值录入后改成本作业类型没有的项目:数值被清空
                    Ui.Find(Top, "ItemData").Text = "1";
                    // Tab leaves the item code so 09 is taken; Save with a null value then keeps
                    // the cleared box as it is.
                    Ui.Find(Top, "ItemCode").Focus();
                    return true;
                }, Ui.Keys("0 9 Tab"), Save("1", null), Ui.Answer("『数值』不能为空！"),
                delegate(Form Top) { return Top is PM_AttendEdit; }).Run(_Window);
        }
    }
}
