/*
 * Query-condition dialog for the attendance list that collects a team name and a job type from
 * input controls supplied by the base form. When OK is clicked and the base form builds a
 * condition string, the inputs are copied into the three public properties and the dialog closes.
 * Otherwise the dialog stays open and the properties keep their earlier values. Callers read the
 * properties after the dialog closes.
 */
namespace ZENLEREX.Client.PM
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZENLEREX.Win.UserControl;


	/// <summary>
	/// PM_AttendListQC 的摘要说明。
	/// </summary>
	public class PM_AttendListQC : ZENLEREX.Win.Frm.FrmQueryConditionInput
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 班组名称
        /// </summary>
        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }
        /// <summary>
        /// 作业类型代号
        /// </summary>
        public string AssiSortCode
        {
            get { return _AssiSortCode; }
            set { _AssiSortCode = value; }
        }
        /// <summary>
        /// 作业类型名称
        /// </summary>
        public string AssiSortName
        {
            get { return _AssiSortName; }
            set { _AssiSortName = value; }
        }

        #region Private 变量
        /// <summary>
        /// Empty defaults mean callers read "" rather than null if OK never succeeds.
        /// </summary>
        private string _DeptName = string.Empty;
        private string _AssiSortCode = string.Empty;
        private string _AssiSortName = string.Empty;
        #endregion

        public PM_AttendListQC()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Visible = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // DefaultButton
            // 
            this.DefaultButton.Visible = true;
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // PM_AttendListQC
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);

            this.ClientSize = new System.Drawing.Size(346, 229);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.OkButton, this.DefaultButton });

            this.InputControlsStylesCode = "PM_AttendListQC";

            this.Name = "PM_AttendListQC";
            this.ResumeLayout(false);

        }
        #endregion

        #region 默认按钮
        private void DefaultButton_Click(object sender, System.EventArgs e)
        {
            this.InputControlResume();
        }
        #endregion

        #region 确定按钮
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Only a successful condition build stores the values and closes the form.
            if (CreateQueryConditionString() == true)
            {
                // The combo's Value holds the job type code, while its Text holds the displayed
                // text, from which the name is taken.
                string SortCode = ((InputComboBox)this.FindControl("AssiSortCode")).Value.Trim();
                string SortText = this.FindControl("AssiSortCode").Text.Trim();
                DeptName = this.FindControl("DeptName").Text.Trim();
                AssiSortCode = SortCode;
                // Every occurrence of the code is removed from the text. For example, text "01
                // Welding" with code "01" becomes " Welding", then "Welding" after trimming.
                AssiSortName = SortText.Replace(SortCode ,"").Trim();  
                this.Close();
            }
        }
        #endregion
    }
}
