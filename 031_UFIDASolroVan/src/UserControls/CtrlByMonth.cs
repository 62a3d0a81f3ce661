/*
 * Lets the user pick a point in each month: a day of the month, an hour and a minute, each held in
 * a NumericUpDown. SetValue loads the three parts from strings. GetDayValue, GetHour and GetMinute
 * read them back as whole-number strings, so a caller can store the text and later load it again.
 * Each box's TextChanged handler watches the typed text, and when that text is not numeric or is
 * empty it puts the box back to its minimum and selects it for retyping. The bounds are set in
 * InitializeComponent: day 1 to 31, hour 0 to 23 and minute 0 to 59.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using UFIDA.SolroVan;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// UI控件组件
    /// </summary>
    public class CtrlByMonth : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 初始化一个新实例
        /// </summary>
        public CtrlByMonth()
        {
            // A failure while building the controls is shown in a message box rather than thrown,
            // so the control is still created, possibly with some boxes left unset.
            try
            {
                InitializeComponent();
            }
            catch (System.Exception error)
            {
                MessageBox.Show("初始化ByMonth组件出现异常，请重新启动服务！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">为true则释放托管组件，反之为false</param>
        protected override void Dispose(bool disposing)
        {
            // Errors while releasing resources are reported the same way instead of escaping from
            // Dispose.
            try
            {
                if (disposing)
                {
                    // components starts as null, so the check keeps Dispose from being called on a
                    // null field.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch(System.Exception error)
            {
                MessageBox.Show("关闭ByMonth组件出现异常，请重新启动服务！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region UI控件组件

        private System.Windows.Forms.Label lblByMonth;
        private System.Windows.Forms.Label lblDayByMonth;
        private System.Windows.Forms.Label lblHourByMonth;
        private System.Windows.Forms.Label lblMinByMonth;
        /// <summary>
        /// Day-of-month box, limited to 1 through 31 and starting at 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDay;
        /// <summary>
        /// Hour box, limited to 0 through 23; its minimum is the NumericUpDown default of 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtHour;
        /// <summary>
        /// Minute box, limited to 0 through 59; its minimum is likewise the default 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtMin;

        /// <summary>
        /// 在 InitializeComponent 调用前必须设计器必需的
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows窗体设计器生成的代码

        /// <summary>
        /// 初始化UI界面上的组件，即初始化全部组件并进行布局
        /// </summary>
        private void InitializeComponent()
        {
            this.lblByMonth = new System.Windows.Forms.Label();
            this.lblDayByMonth = new System.Windows.Forms.Label();
            this.lblHourByMonth = new System.Windows.Forms.Label();
            this.lblMinByMonth = new System.Windows.Forms.Label();
            this.txtDay = new System.Windows.Forms.NumericUpDown();
            this.txtHour = new System.Windows.Forms.NumericUpDown();
            this.txtMin = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.txtDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
            this.SuspendLayout();
            // 
            // lblByMonth
            // 
            this.lblByMonth.Location = new System.Drawing.Point(0, 8);
            this.lblByMonth.Name = "lblByMonth";
            this.lblByMonth.Size = new System.Drawing.Size(40, 16);
            this.lblByMonth.TabIndex = 0;
            this.lblByMonth.Text = "每月";
            // 
            // lblDayByMonth
            // 
            this.lblDayByMonth.Location = new System.Drawing.Point(73, 8);
            this.lblDayByMonth.Name = "lblDayByMonth";
            this.lblDayByMonth.Size = new System.Drawing.Size(24, 16);
            this.lblDayByMonth.TabIndex = 2;
            this.lblDayByMonth.Text = "日";
            // 
            // lblHourByMonth
            // 
            this.lblHourByMonth.Location = new System.Drawing.Point(133, 8);
            this.lblHourByMonth.Name = "lblHourByMonth";
            this.lblHourByMonth.Size = new System.Drawing.Size(24, 16);
            this.lblHourByMonth.TabIndex = 4;
            this.lblHourByMonth.Text = "时";
            // 
            // lblMinByMonth
            // 
            this.lblMinByMonth.Location = new System.Drawing.Point(198, 8);
            this.lblMinByMonth.Name = "lblMinByMonth";
            this.lblMinByMonth.Size = new System.Drawing.Size(28, 16);
            this.lblMinByMonth.TabIndex = 6;
            this.lblMinByMonth.Text = "分";
            // 
            // txtDay
            // 
            this.txtDay.Location = new System.Drawing.Point(38, 4);
            this.txtDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(36, 21);
            this.txtDay.TabIndex = 7;
            this.txtDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDay.TextChanged += new System.EventHandler(this.txtDay_TextChanged);
            // 
            // txtHour
            // 
            this.txtHour.Location = new System.Drawing.Point(97, 4);
            this.txtHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(36, 21);
            this.txtHour.TabIndex = 8;
            this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(155, 4);
            this.txtMin.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(40, 21);
            this.txtMin.TabIndex = 9;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            // 
            // CtrlByMonth
            // 
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.lblMinByMonth);
            this.Controls.Add(this.lblHourByMonth);
            this.Controls.Add(this.lblDayByMonth);
            this.Controls.Add(this.lblByMonth);
            this.Name = "CtrlByMonth";
            this.Size = new System.Drawing.Size(250, 30);
            ((System.ComponentModel.ISupportInitialize)(this.txtDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region UI控件功能的实现

        /// <summary>
        /// 设置这三个下拉菜单中的值
        /// </summary>
        /// <param name="valueMonthDay"></param>
        /// <param name="valueHour"></param>
        /// <param name="valueMinute"></param>
        public void SetValue(string valueMonthDay, string valueHour, string valueMinute)
        {
            try
            {
                // Convert.ToInt16 parses each string and throws on text that is not a number or
                // lies outside the Int16 range. A parsed number outside a box's bounds, such as
                // "0" for the day or "24" for the hour, makes the Value setter throw, and a null
                // day string parses to 0 and fails the same way.
                this.txtDay.Value = Convert.ToInt16(valueMonthDay);      //设置每月第几号
                this.txtHour.Value = Convert.ToInt16(valueHour);         //设置小时
                this.txtMin.Value = Convert.ToInt16(valueMinute);        //设置分钟
            }
            catch (System.Exception error)
            {
                // Every failure is rethrown as a plain Exception that carries the original
                // message. Assignments made earlier in the block stay applied: a bad minute leaves
                // the new day and hour in place.
                throw new System.Exception("设置该控件值的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取每月的几号
        /// </summary>
        /// <returns></returns>
        public string GetDayValue()
        {
            try
            {
                // The value has no fractional part, so ToString yields text such as "15", which
                // SetValue can parse back.
                return this.txtDay.Value.ToString();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取每月的几号的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取小时数
        /// </summary>
        /// <returns></returns>
        public string GetHour()
        {
            try
            {
                return this.txtHour.Value.ToString();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取小时数的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取分钟数
        /// </summary>
        /// <returns></returns>
        public string GetMinute()
        {
            try
            {
                return this.txtMin.Value.ToString();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取分钟数的过程中出现异常->" + error.Message);
            }
        }


        /// <summary>
        /// 对天数输入文本框的值输入异常时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDay_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The outer test joins two cases: text that is empty or that
                // GloableVariables.IsNumber rejects, and a Value outside Minimum..Maximum.
                if ((!GloableVariables.IsNumber(this.txtDay.Text.Trim()) || this.txtDay.Text.Trim().Length == 0)
                    || (Convert.ToInt32(this.txtDay.Value) > this.txtDay.Maximum) || (Convert.ToInt32(this.txtDay.Value) < this.txtDay.Minimum))
                {
                    if (!GloableVariables.IsNumber(this.txtDay.Text.Trim()) || this.txtDay.Text.Trim().Length == 0)
                    {
                        this.txtDay.Focus();
                        // Only bad text resets the box, here to the day minimum of 1. Selecting
                        // the whole value afterwards lets the next keystroke replace it.
                        this.txtDay.Value = this.txtDay.Minimum;
                        this.txtDay.Select(0, this.txtDay.Value.ToString().Length);
                    }
                    else
                    {
                        // For an out-of-range value the box is only refocused with its text
                        // selected, and Value is left unchanged.
                        this.txtDay.Focus();
                        this.txtDay.Select(0, this.txtDay.Value.ToString().Length);
                    }
                }
            }
            catch (System.Exception error)
            {
                // Failures in the handler are shown rather than thrown, because an exception
                // leaving an event handler would reach the message loop.
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 对小时输入文本框的值输入异常时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHour_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Applies the same checks as the day box to the hour box.
                if ((!GloableVariables.IsNumber(this.txtHour.Text.Trim()) || this.txtHour.Text.Trim().Length == 0)
                    || (Convert.ToInt32(this.txtHour.Value) > this.txtHour.Maximum) || (Convert.ToInt32(this.txtHour.Value) < this.txtHour.Minimum))
                {
                    if (!GloableVariables.IsNumber(this.txtHour.Text.Trim()) || this.txtHour.Text.Trim().Length == 0)
                    {
                        this.txtHour.Focus();
                        this.txtHour.Value = this.txtMin.Minimum;
                        this.txtHour.Select(0, this.txtHour.Value.ToString().Length);
                    }
                    else
                    {
                        this.txtHour.Focus();
                        this.txtHour.Select(0, this.txtHour.Value.ToString().Length);
                    }
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 对分钟输入文本框的值输入异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMin_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Applies the same checks as the day box to the minute box; bad text resets the
                // minute to its minimum of 0.
                if ((!GloableVariables.IsNumber(this.txtMin.Text.Trim()) || this.txtMin.Text.Trim().Length == 0)
                    || (Convert.ToInt32(this.txtMin.Value) > this.txtMin.Maximum) || (Convert.ToInt32(this.txtMin.Value) < this.txtMin.Minimum))
                {
                    if (!GloableVariables.IsNumber(this.txtMin.Text.Trim()) || this.txtMin.Text.Trim().Length == 0)
                    {
                        this.txtMin.Focus();
                        this.txtMin.Value = this.txtMin.Minimum;
                        this.txtMin.Select(0, this.txtMin.Value.ToString().Length);
                    }
                    else
                    {
                        this.txtMin.Focus();
                        this.txtMin.Select(0, this.txtMin.Value.ToString().Length);
                    }
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
    }
}
