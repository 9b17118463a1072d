/*
 * Runs scripted steps against the program's windows as a user would. A Ui starts a 150 ms timer as
 * it is built; Run shows the main window with Application.Run, and each tick posts the next step
 * through the message queue to act on the top visible form, retrying it while it returns false.
 * Once all steps are done, one has failed or 200 ticks have passed, each tick closes the top form
 * until the loop ends, and Check then reports a failed or unreached step. The static helpers build
 * common steps: toolbar clicks, xdotool keys, message box answers and query dialog input.
 */
namespace ZENLEREX.Client.PM.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using ZENLEREX.Win.Common;
    using ZENLEREX.Win.UserControl;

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
        /// <summary>
        /// Raised before a step runs, so that steps posted from a modal loop opened by that step go
        /// on with the one after it.
        /// </summary>
        private int _Next = 0;
        /// <summary>
        /// Caps a run at 200 ticks, about 30 seconds.
        /// </summary>
        private int _Ticks = 0;
        /// <summary>
        /// True from posting a step until it starts, so a slow queue never gets the same step
        /// twice.
        /// </summary>
        private bool _Posted = false;
        /// <summary>
        /// Static so that a Keys step, which has no instance, can hold back the next steps; counts
        /// ticks still to skip.
        /// </summary>
        private static int _Wait = 0;
        private Exception _Error;
        private Timer _Timer = new Timer();
        private Control _Queue = new Control();

        public Ui(params Step[] Steps)
        {
            _Steps = Steps;
            // Gives the queue control its handle, which BeginInvoke needs.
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
            // Each start uses a fresh temporary copy of ZENLEREXData.xml, so saves in one test
            // never reach the next.
            DataFile = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENLEREXData.xml"), DataFile, true);
            return Program.Start(OperationUserCode, DataFile);
        }

        public void Run(Form Main)
        {
            // Returns once the main window closes, by the program or by the ticks that close top
            // forms at the end.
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
            // Any of these ends the script, and each later tick closes one top form until none is
            // left.
            if (_Next >= _Steps.Length || _Error != null || ++_Ticks > 200)
            {
                if (Top() != null)
                    Top().Close();
            }
            else if (_Wait > 0)
                _Wait--;
            else if (!_Posted && Top() != null)
            {
                _Posted = true;
                _Queue.BeginInvoke(new MethodInvoker(RunStep));
            }
        }

        private void RunStep()
        {
            // Cleared before the step runs, so while the step waits in a modal window, ticks in
            // that window can post the following step.
            _Posted = false;
            int k = _Next++;
            try
            {
                if (!_Steps[k](Top()))
                    _Next = k;
            }
            catch (Exception ex)
            {
                // A stored error stops further steps; the next tick starts closing windows.
                _Error = ex;
            }
        }

        /// <summary>
        /// 最上层的窗口:最后打开的可见窗口(Mono的打印状态窗口关闭后仍在OpenForms中)
        /// </summary>
        private static Form Top()
        {
            // Walks backward so the most recently opened visible form wins.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Visible)
                    return Application.OpenForms[i];
            }
            return null;
        }

        /// <summary>
        /// 消息框的文字,不是消息框时为null
        /// </summary>
        public static string Message(Form Top)
        {
            // Forms without a private msgbox_text field give null; otherwise its text is returned.
            FieldInfo _Field = Top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return _Field == null ? null : (string)_Field.GetValue(Top);
        }

        /// <summary>
        /// 点击工具栏按钮
        /// </summary>
        public static Step Press(string Tag)
        {
            return delegate(Form Top)
            {
                foreach (ToolBarButton _Button in ((PM_AttendList)Top).toolBarBase.Buttons)
                {
                    // The protected OnButtonClick is invoked by reflection so the toolbar raises
                    // ButtonClick as on a mouse click; every button whose Tag matches is clicked,
                    // and the step never waits, so the sheet must be top.
                    if (_Button.Tag != null && _Button.Tag.ToString() == Tag)
                        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(((PM_AttendList)Top).toolBarBase, new object[] { new ToolBarButtonClickEventArgs(_Button) });
                }
                return true;
            };
        }

        /// <summary>
        /// 像用户一样按键(xdotool的键名,空格分隔),发给有焦点的窗口
        /// </summary>
        public static Step Keys(string Keys)
        {
            return delegate(Form Top)
            {
                // Blocks until xdotool has sent all keys, 50 ms apart.
                Process.Start("xdotool", "key --delay 50 " + Keys).WaitForExit();
                // 窗口处理完这些按键之前,不执行下一步
                _Wait = 3;
                return true;
            };
        }

        /// <summary>
        /// 等到以Text开头的消息框,关闭它
        /// </summary>
        public static Step Answer(string Text)
        {
            return delegate(Form Top)
            {
                // Returns false, to be retried, while the top form is not a message box beginning
                // with Text.
                if (Message(Top) == null || !Message(Top).StartsWith(Text))
                    return false;
                Top.Close();
                return true;
            };
        }

        /// <summary>
        /// 在查询对话框中录入班组名称、选作业类型并确定
        /// </summary>
        public static Step Query(string DeptName, int AssiSortIndex)
        {
            return delegate(Form Top)
            {
                if (!(Top is PM_AttendListQC))
                    return false;
                // AssiSortIndex selects by position in the work type combo box.
                Find(Top, "DeptName").Text = DeptName;
                ((InputComboBox)Find(Top, "AssiSortCode")).SelectedIndex = AssiSortIndex;
                ((PM_AttendListQC)Top).OkButton.PerformClick();
                return true;
            };
        }

        /// <summary>
        /// 不按确定关闭查询对话框
        /// </summary>
        public static Step CloseQuery()
        {
            return delegate(Form Top)
            {
                if (!(Top is PM_AttendListQC))
                    return false;
                Top.Close();
                return true;
            };
        }

        public static GridInput Grid(Form Top)
        {
            // The sheet's grid is the control named gridInputAddRow.
            return (GridInput)Find(Top, "gridInputAddRow");
        }

        public static Control Find(Control Parent, string Name)
        {
            return CommonFunction.FindControl(Parent, Name);
        }
    }
}
