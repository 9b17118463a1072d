namespace ZENLEREX.Win.Frm
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using ZENLEREX.Win.Common;

    /// <summary>
    /// 录入窗体:表头输入控件、打印与帮助
    /// </summary>
    public class FrmBaseInput : Form
    {
        private bool _StateExplain = true;
        private string _StylesCode = string.Empty;
        private PrintDocument _PrintDocument = new PrintDocument();
        private DataTable _tabPrint;
        private int _PrintRow = 0;

        public FrmBaseInput()
        {
            // 网格有焦点时窗体也能收到F1、F6、Ctrl+F和空格键
            KeyPreview = true;
            _PrintDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
            _PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
        }

        /// <summary>
        /// 是否显示状态说明
        /// </summary>
        public bool StateExplain { get { return _StateExplain; } set { _StateExplain = value; } }

        /// <summary>
        /// 按外观编码在工具栏下方创建表头输入控件,其下的控件相应下移
        /// </summary>
        public void CommonlyInputInitialize(string StylesCode, int Top)
        {
            _StylesCode = StylesCode;
            Panel _Header = new Panel();
            _Header.Dock = DockStyle.Top;
            new InputControls(_Header, StylesCode, Top, null);
            int _Height = 0;
            foreach (Control _Control in _Header.Controls)
                _Height = Math.Max(_Height, _Control.Bottom + 4);
            _Header.Height = _Height;
            foreach (Control _Control in Controls)
            {
                if (_Control.Dock == DockStyle.None)
                    _Control.Bounds = new Rectangle(_Control.Left, _Control.Top + _Height, _Control.Width, _Control.Height - _Height);
            }
            Controls.Add(_Header);
            // 置于最前,在工具栏面板之后停靠
            _Header.BringToFront();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F1)
            {
                string _HelpFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _StylesCode + ".txt");
                MessageWindow.Show(File.ReadAllText(_HelpFile), "帮助", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region 打印
        public void PrintSetupOperation(string StylesCode)
        {
            PageSetupDialog _Dialog = new PageSetupDialog();
            _Dialog.Document = _PrintDocument;
            _Dialog.ShowDialog(this);
            _Dialog.Dispose();
        }

        public void PrintViewOperation(string StylesCode, Control Grid)
        {
            _tabPrint = ((ZENLEREX.Win.UserControl.GridInput)Grid).GridDataSource;
            PrintPreviewDialog _Dialog = new PrintPreviewDialog();
            _Dialog.Document = _PrintDocument;
            _Dialog.ShowDialog(this);
            _Dialog.Dispose();
            // Mono的预览把它的PrintController留在文档上,不换回则之后的预览与打印都会进入那次预览
            _PrintDocument.PrintController = new StandardPrintController();
        }

        public void PrintOperation(string StylesCode, Control Grid)
        {
            _tabPrint = ((ZENLEREX.Win.UserControl.GridInput)Grid).GridDataSource;
            _PrintDocument.DocumentName = Text;
            _PrintDocument.Print();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            _PrintRow = 0;
        }

        /// <summary>
        /// 每页:标题、列标题,再接着打印未打印的行
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle _Bounds = e.MarginBounds;
            float _Height = Font.GetHeight(e.Graphics) + 6;
            float _Width = (float)_Bounds.Width / Math.Max(1, _tabPrint.Columns.Count);
            float y = _Bounds.Top;
            e.Graphics.DrawString(Text, Font, Brushes.Black, _Bounds.Left, y);
            y += _Height;
            for (int c = 0; c < _tabPrint.Columns.Count; c++)
                e.Graphics.DrawString(_tabPrint.Columns[c].Caption, Font, Brushes.Black, new RectangleF(_Bounds.Left + c * _Width, y, _Width, _Height));
            y += _Height;
            for (; _PrintRow < _tabPrint.Rows.Count && y + _Height <= _Bounds.Bottom; _PrintRow++)
            {
                for (int c = 0; c < _tabPrint.Columns.Count; c++)
                    e.Graphics.DrawString(_tabPrint.Rows[_PrintRow][c].ToString(), Font, Brushes.Black, new RectangleF(_Bounds.Left + c * _Width, y, _Width, _Height));
                y += _Height;
            }
            e.HasMorePages = _PrintRow < _tabPrint.Rows.Count;
        }
        #endregion
    }
}
