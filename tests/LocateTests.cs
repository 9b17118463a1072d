/*
 * Checks the search by name initials: typing pinyin initials into the PersonName box and pressing
 * space moves the grid's current cell to the next matching person, with messages for empty input,
 * no queried data and reaching the end. GetFirstLetter is also checked on its own.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System.Windows.Forms;
    using Xunit;
    using ZENLEREX.Win.Common;

    public class LocateTests
    {
        /// <summary>
        /// 在姓名声母中录入并按空格键
        /// </summary>
        private static Step Locate(string Initials)
        {
            return delegate(Form Top)
            {
                Ui.Find(Top, "PersonName").Text = Initials;
                Ui.Find(Top, "PersonName").Focus();
                // The Keys step is called at once inside this step, so its space goes to the box
                // just focused and its wait holds back the next step.
                Ui.Keys("space")(Top);
                return true;
            };
        }

        private static Step At(int Row, int Col)
        {
            return delegate(Form Top)
            {
                Assert.Equal(Row + "," + Col, Ui.Grid(Top).Row + "," + Ui.Grid(Top).Col);
                return true;
            };
        }

        [Fact]
        public void SpaceMovesToThePersonWithTheseInitials()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            // Before any query cj is refused with a request to click Query; after ctrl+f and a
            // query, cj lands on row 3, column 6, and xx, which matches nothing, ends with the
            // current cell back on row 1.
            new Ui(Ui.CloseQuery(),
                Locate(""), Ui.Answer("请先录入搜索需要的姓名声母"),
                Locate("cj"), Ui.Answer("请点击『查询』"),
                Ui.Keys("ctrl+f"), Ui.Query("", 0), Locate("cj"), At(3, 6),
                Locate("xx"), Ui.Answer("已经搜到末尾"), At(1, 6)).Run(_Window);
        }

        [Fact]
        public void GetFirstLetterTurnsChineseIntoPinyinInitials()
        {
            // Chinese characters become upper-case initials, while Latin letters, digits and the
            // space pass through unchanged.
            Assert.Equal("WFab1 ZL", CommonFunction.GetFirstLetter("王芳ab1 赵磊"));
        }
    }
}
