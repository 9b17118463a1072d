namespace ZENLEREX.Client.PM.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using ZENLEREX.Win.Common;

    /// <summary>
    /// 一步操作:对最上层的窗口执行,未到该窗口时返回false,下次再试
    /// </summary>
    public delegate bool Step(Form Top);

    /// <summary>
    /// 像用户一样操作窗口:定时器每次对最上层的窗口(对话框、消息框)执行下一步,做完后逐个关闭窗口
    /// </summary>
    public class Ui
    {
        private Step[] _Steps;
        private int _Next = 0;
        private int _Ticks = 0;
        private bool _Posted = false;
        private Exception _Error;
        private Timer _Timer = new Timer();
        private Control _Queue = new Control();

        public Ui(params Step[] Steps)
        {
            _Steps = Steps;
            _Queue.CreateControl();
            _Timer.Interval = 150;
            _Timer.Tick += new EventHandler(Timer_Tick);
            _Timer.Start();
        }

        /// <summary>
        /// 程序的入口:复制服务器数据文件,以操作员登录
        /// </summary>
        public static PM_AttendList Start(string OperationUserCode, out string DataFile)
        {
            DataFile = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENLEREXData.xml"), DataFile, true);
            return Program.Start(OperationUserCode, DataFile);
        }

        public void Run(Form Main)
        {
            Application.Run(Main);
            Check();
        }

        public void Check()
        {
            _Timer.Stop();
            if (_Error != null)
                throw new Exception("第" + _Next + "步失败", _Error);
            if (_Next < _Steps.Length)
                throw new Exception("第" + (_Next + 1) + "步没有执行,最上层窗口:" + Top());
        }

        /// <summary>
        /// 下一步经消息队列执行:打开模式窗口的一步阻塞时,定时器仍在该窗口的消息循环中继续
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (_Next >= _Steps.Length || _Error != null || ++_Ticks > 200)
            {
                if (Top() != null)
                    Top().Close();
            }
            else if (!_Posted && Top() != null)
            {
                _Posted = true;
                _Queue.BeginInvoke(new MethodInvoker(RunStep));
            }
        }

        private void RunStep()
        {
            _Posted = false;
            int k = _Next++;
            try
            {
                if (!_Steps[k](Top()))
                    _Next = k;
            }
            catch (Exception ex)
            {
                _Error = ex;
            }
        }

        private static Form Top()
        {
            return Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
        }

        /// <summary>
        /// 消息框的文字,不是消息框时为null
        /// </summary>
        public static string Message(Form Top)
        {
            FieldInfo _Field = Top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return _Field == null ? null : (string)_Field.GetValue(Top);
        }

        /// <summary>
        /// 点击工具栏按钮
        /// </summary>
        public static void Click(PM_AttendList Window, string Tag)
        {
            foreach (ToolBarButton _Button in Window.toolBarBase.Buttons)
            {
                if (_Button.Tag != null && _Button.Tag.ToString() == Tag)
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window.toolBarBase, new object[] { new ToolBarButtonClickEventArgs(_Button) });
            }
        }

        public static Control Find(Control Parent, string Name)
        {
            return CommonFunction.FindControl(Parent, Name);
        }
    }
}
