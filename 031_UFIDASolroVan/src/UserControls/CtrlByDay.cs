/*
 * A small control for entering a daily time as an hour and a minute in two NumericUpDown boxes,
 * which the designer limits to 0–23 and 0–59. Callers load it with SetValue from strings and read
 * it back as strings from GetHour and GetMinute, which format each box's decimal Value. The
 * TextChanged handlers run on every edit and put the box back into a usable state when its text is
 * empty or not a number. The constructor and Dispose show their errors in a message box and carry
 * on. The getters and SetValue instead rethrow a new Exception that carries only the inner
 * message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UFIDA.SolroVan.CommonLib; 

namespace UFIDA.SolroVan.UserControls
{
	public class CtrlByDay : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblMinByDay;
		private System.Windows.Forms.NumericUpDown txtHour;
        private System.Windows.Forms.NumericUpDown txtMin;
		private System.Windows.Forms.Label lblHour;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Errors while building the child controls are shown in a message box and swallowed, so
		/// the control is still created, possibly without its boxes.
		/// </summary>
		public CtrlByDay()
		{
			try
			{
				//
				// Windows 窗体设计器支持所必需的
				//
				InitializeComponent();
			}
			catch(Exception e)
			{
				MessageBox.Show("初始化ByDay组件出现异常，请重新启动服务！异常信息：" + e.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception e)
			{
				MessageBox.Show("初始化ByDay组件出现异常，请重新启动服务！异常信息：" + e.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.lblMinByDay = new System.Windows.Forms.Label();
            this.txtHour = new System.Windows.Forms.NumericUpDown();
            this.txtMin = new System.Windows.Forms.NumericUpDown();
            this.lblHour = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMinByDay
            // 
            this.lblMinByDay.Location = new System.Drawing.Point(121, 9);
            this.lblMinByDay.Name = "lblMinByDay";
            this.lblMinByDay.Size = new System.Drawing.Size(40, 16);
            this.lblMinByDay.TabIndex = 4;
            this.lblMinByDay.Text = "分";
            // 
            // txtHour
            // 
            this.txtHour.Location = new System.Drawing.Point(6, 5);
            this.txtHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(40, 21);
            this.txtHour.TabIndex = 5;
            this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(75, 6);
            this.txtMin.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(40, 21);
            this.txtMin.TabIndex = 6;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            // 
            // lblHour
            // 
            this.lblHour.Location = new System.Drawing.Point(48, 9);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(25, 16);
            this.lblHour.TabIndex = 7;
            this.lblHour.Text = "时";
            // 
            // CtrlByDay
            // 
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.lblMinByDay);
            this.Name = "CtrlByDay";
            this.Size = new System.Drawing.Size(250, 30);
            ((System.ComponentModel.ISupportInitialize)(this.txtHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// 设置控件的值
		/// </summary>
		public void SetValue( string valueHour,string valueMinute)
		{
			// Convert.ToInt16 throws on text that is not a number. Assigning a Value outside
			// Minimum–Maximum also throws, so "24" for the hour fails here. Either failure is
			// rethrown with only its message kept.
			try
			{
                this.txtHour.Value = Convert.ToInt16(valueHour);
                this.txtMin.Value = Convert.ToInt16(valueMinute);
			}
			catch(Exception e)
			{
				throw new Exception("设置该控件值的过程中出现异常->" + e.Message);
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
                // Returns the decimal value as plain text, so 7 comes back as "7", not "07".
                return txtHour.Value.ToString();
			}
			catch(Exception e)
			{
				throw new Exception("获取小时数的过程中出现异常->" + e.Message);
			}
		}

		/// <summary>
		/// 获得分钟数
		/// </summary>
		/// <returns></returns>
		public string GetMinute()
		{
			try
			{
                return txtMin.Value.ToString();
			}
			catch(Exception e)
			{
				throw new Exception("获取分钟数的过程中出现异常->" + e.Message);
			}
		}

		private void txtHour_TextChanged(object sender, System.EventArgs e)
		{
            try
            {
                // Runs on every edit. If the trimmed text is empty or fails the IsNumber check,
                // the box is focused, its value reset and its digits selected, so the next
                // keystroke replaces them.
                if (!GloableVariables.IsNumber(txtHour.Text.Trim()) || txtHour.Text.Trim().Length == 0)
                {
                    txtHour.Focus();
                    txtHour.Value = txtMin.Minimum;
                    txtHour.Select(0, txtHour.Value.ToString().Length);
                }
                if (Convert.ToInt32(txtHour.Value) > txtHour.Maximum || Convert.ToInt32(txtHour.Value) < txtHour.Minimum)
                {
                    txtHour.Focus();
                    txtHour.Select(0, txtHour.Value.ToString().Length);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }			
		}

        private void txtMin_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!GloableVariables.IsNumber(txtMin.Text.Trim()) || txtMin.Text.Trim().Length == 0)
                {
                    txtMin.Focus();
                    txtMin.Value = txtMin.Minimum;
                    txtMin.Select(0, txtMin.Value.ToString().Length);
                }
                if (Convert.ToInt32(txtMin.Value) > txtMin.Maximum || Convert.ToInt32(txtMin.Value) < txtMin.Minimum)
                {
                    txtMin.Focus();
                    txtMin.Select(0, txtMin.Value.ToString().Length);
                }              
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
