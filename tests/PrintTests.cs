/*
 * Tests preview and printing from the sheet's toolbar. The preview test adds 60 people to the
 * copied data file before the first query, so the sheet needs a second page. The other test opens
 * help, print setup, preview and print, exits, and then waits for a new file under HOME/PDF, where
 * the default printer is expected to write its output.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System;
    using System.Data;
    using System.Drawing.Printing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    public class PrintTests
    {
        [Fact]
        public void PreviewGoesOnToASecondPage()
        {
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            DataSet _Data = new DataSet();
            _Data.ReadXml(_DataFile);
            // Codes run from 0010 to 0069; the values go into the Person table's columns by
            // position.
            for (int i = 10; i < 70; i++)
                _Data.Tables["Person"].Rows.Add(new object[] { "00" + i, "王" + i, "0101", "01" });
            // Written before the query, since the stub server reads the data file again on each
            // request.
            _Data.WriteXml(_DataFile);
            new Ui(Ui.Query("", 0), Ui.Press("PrintViewButton"), delegate(Form Top)
            {
                // Retried until the preview dialog is top.
                if (!(Top is PrintPreviewDialog))
                    return false;
                // Printing through a PreviewPrintController renders the pages in memory, so they
                // can be counted without a printer.
                PreviewPrintController _Controller = new PreviewPrintController();
                ((PrintPreviewDialog)Top).Document.PrintController = _Controller;
                ((PrintPreviewDialog)Top).Document.Print();
                Assert.True(_Controller.GetPreviewPageInfo().Length >= 2);
                return true;
            }).Run(_Window);
        }

        [Fact]
        public void SetupPrintHelpAndExit()
        {
            string _PDF = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Files already in HOME/PDF are counted first, so only a new file counts as the print.
            int _Printed = Directory.Exists(_PDF) ? Directory.GetFiles(_PDF).Length : 0;
            string _DataFile;
            PM_AttendList _Window = Ui.Start("001", out _DataFile);
            Step _Close = delegate(Form Top)
            {
                // Returning false while the sheet is top waits for the opened dialog, which is
                // then closed without choosing anything.
                if (Top is PM_AttendList)
                    return false;
                Top.Close();
                return true;
            };
            // 预览之后打印,仍打印到打印机
            new Ui(Ui.Query("", 0), Ui.Keys("F1"), Ui.Answer("出勤单帮助"), Ui.Press("SysHelpButton"), Ui.Answer("出勤单帮助"),
                Ui.Press("PrintSetButton"), _Close, Ui.Press("PrintViewButton"), _Close, Ui.Press("PrintButton"), delegate(Form Top)
                {
                    Ui.Press("ExitButton")(Top);
                    Assert.False(Top.Visible);
                    return true;
            }).Run(_Window);
            // Polls up to 60 times 500 ms, about 30 seconds, since the printed file may appear
            // some time after the window is gone.
            for (int i = 0; i < 60 && (!Directory.Exists(_PDF) || Directory.GetFiles(_PDF).Length == _Printed); i++)
                Thread.Sleep(500);
            Assert.True(Directory.GetFiles(_PDF).Length > _Printed);
        }
    }
}
