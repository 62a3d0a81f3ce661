/*
 * Picks a weekly time: a weekday list plus hour (0–23) and minute (0–59) spinners. On Load the
 * designer's weekday strings are replaced with MyItem entries from Monday to Sunday, valued
 * "1"–"6" with Sunday as "0". SetValue turns a stored weekday into an index in that list, and
 * GetWeekDayValue reads the stored value back. Because SetValue and GetWeekDayValue rely on the
 * list built at Load, calling them before Load meets the designer list, which starts with Sunday
 * and holds plain strings. The text-changed handlers put focus back and select the spinner text
 * when the entry is empty or not a number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.SearchAndDownSpLib;

namespace UFIDA.SolroVan.UserControls
{
	public class CtrlByWeek : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblByWeek;
		private System.Windows.Forms.ComboBox cmbWeekByWeek;
		private System.Windows.Forms.Label lblHourByWeek;
		private System.Windows.Forms.Label lblMinByWeek;
		private System.Windows.Forms.NumericUpDown txtHour;
		private System.Windows.Forms.NumericUpDown txtMin;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CtrlByWeek()
		{
			try
			{
				// 该调用是 Windows.Forms 窗体设计器所必需的。
				InitializeComponent();
			}
			catch(Exception ex)
			{
				// Construction errors are shown and swallowed, so the control can come back with
				// its layout only partly built.
				MessageBox.Show("初始化ByWeek组件出现异常，请重新启动服务！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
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
			catch(Exception ex)
			{
				MessageBox.Show("关闭ByWeek组件出现异常，请重新启动服务！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblByWeek = new System.Windows.Forms.Label();
			this.cmbWeekByWeek = new System.Windows.Forms.ComboBox();
			this.lblHourByWeek = new System.Windows.Forms.Label();
			this.lblMinByWeek = new System.Windows.Forms.Label();
			this.txtHour = new System.Windows.Forms.NumericUpDown();
			this.txtMin = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.txtHour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
			this.SuspendLayout();
			// 
			// lblByWeek
			// 
			this.lblByWeek.Location = new System.Drawing.Point(0, 8);
			this.lblByWeek.Name = "lblByWeek";
			this.lblByWeek.Size = new System.Drawing.Size(24, 16);
			this.lblByWeek.TabIndex = 0;
			this.lblByWeek.Text = "每";
			// 
			// cmbWeekByWeek
			// 
			this.cmbWeekByWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWeekByWeek.Items.AddRange(new object[] {
															   "星期日",
															   "星期一",
															   "星期二",
															   "星期三",
															   "星期四",
															   "星期五",
															   "星期六"});
			this.cmbWeekByWeek.Location = new System.Drawing.Point(24, 4);
			this.cmbWeekByWeek.Name = "cmbWeekByWeek";
			this.cmbWeekByWeek.Size = new System.Drawing.Size(64, 20);
			this.cmbWeekByWeek.TabIndex = 1;
			// 
			// lblHourByWeek
			// 
			this.lblHourByWeek.Location = new System.Drawing.Point(144, 8);
			this.lblHourByWeek.Name = "lblHourByWeek";
			this.lblHourByWeek.Size = new System.Drawing.Size(24, 16);
			this.lblHourByWeek.TabIndex = 3;
			this.lblHourByWeek.Text = "时";
			// 
			// lblMinByWeek
			// 
			this.lblMinByWeek.Location = new System.Drawing.Point(201, 8);
			this.lblMinByWeek.Name = "lblMinByWeek";
			this.lblMinByWeek.Size = new System.Drawing.Size(24, 16);
			this.lblMinByWeek.TabIndex = 5;
			this.lblMinByWeek.Text = "分";
			// 
			// txtHour
			// 
			this.txtHour.Location = new System.Drawing.Point(98, 4);
			this.txtHour.Maximum = new System.Decimal(new int[] {
																	23,
																	0,
																	0,
																	0});
			this.txtHour.Name = "txtHour";
			this.txtHour.Size = new System.Drawing.Size(40, 21);
			this.txtHour.TabIndex = 6;
			this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(160, 5);
			this.txtMin.Maximum = new System.Decimal(new int[] {
																   59,
																   0,
																   0,
																   0});
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(40, 21);
			this.txtMin.TabIndex = 7;
			this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
			// 
			// CtrlByWeek
			// 
			this.Controls.Add(this.txtMin);
			this.Controls.Add(this.txtHour);
			this.Controls.Add(this.lblMinByWeek);
			this.Controls.Add(this.lblHourByWeek);
			this.Controls.Add(this.cmbWeekByWeek);
			this.Controls.Add(this.lblByWeek);
			this.Name = "CtrlByWeek";
			this.Size = new System.Drawing.Size(250, 30);
			this.Load += new System.EventHandler(this.CtrlByWeek_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtHour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void CtrlByWeek_Load(object sender, System.EventArgs e)
		{
			try
			{
				InitCmbWeek();
			}
			catch(Exception ex)
			{
				MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void InitCmbWeek()
		{
			try
			{
				// Clears the designer's string items so every entry is a MyItem, which
				// GetWeekDayValue needs for its cast.
				this.cmbWeekByWeek.Items.Clear();

				MyItem itemMonday=new MyItem("周一","1");
				MyItem itemTuesday=new MyItem("周二","2");
				MyItem itemWednesday=new MyItem("周三","3");
				MyItem itemThursday=new MyItem("周四","4");
				MyItem itemFriday=new MyItem("周五","5");
				MyItem itemSaturday=new MyItem("周六","6");
				MyItem itemSunday=new MyItem("周日","0");

				this.cmbWeekByWeek.Items.Add(itemMonday);
				this.cmbWeekByWeek.Items.Add(itemTuesday);
				this.cmbWeekByWeek.Items.Add(itemWednesday);
				this.cmbWeekByWeek.Items.Add(itemThursday);
				this.cmbWeekByWeek.Items.Add(itemFriday);
				this.cmbWeekByWeek.Items.Add(itemSaturday);
				this.cmbWeekByWeek.Items.Add(itemSunday);

				// Monday is selected by default.
				this.cmbWeekByWeek.SelectedIndex=0;
			}
			catch(Exception ex)
			{
				throw new Exception("初始化星期的过程中出现异常->"+ex.Message);
			}
		}

		/// <summary>
		/// Maps the weekday value to an index: "0" (Sunday) goes to 6, and any other value n goes
		/// to n − 1, so "3" selects Wednesday at index 2. A value that is not a number, or one that
		/// falls outside a spinner's range, throws; the error is rethrown with a prefix.
		/// </summary>
		public void SetValue(string valueWeekDay,string valueHour,string valueMinute)
		{
			try
			{
				//设置日期。字符串的值是从"0" ~ ’6“，而星期日~星期六的值是如此
				//则，为了显示正确，需转化一下
				int sel = Convert.ToInt32(valueWeekDay);
				//注意，ComboBox中从"Monday"开始，"Sunday"排在最后
				this.cmbWeekByWeek.SelectedIndex = sel == 0 ? 6 : sel-1;
				//设置小时
				this.txtHour.Value =Convert.ToInt16(valueHour);

				//设置分钟
				this.txtMin.Value=Convert.ToInt16(valueMinute);
			}
			catch(Exception ex)
			{
				throw new Exception("设置该控件值的过程中出现异常->"+ex.Message);
			}
		}

		/// <summary>
		/// If nothing is selected, SelectedItem is null and reading Value throws; the error is
		/// rethrown with a prefix.
		/// </summary>
		public string GetWeekDayValue()
		{
			try
			{
				// 获取日期操作，如选中的是"星期二"，则，值是"2"
				return ((MyItem)this.cmbWeekByWeek.SelectedItem).Value;
			}
			catch(Exception ex)
			{
				throw new Exception("获取日期值的过程中出现异常->"+ex.Message);
			}
		}

		public string GetHour()
		{
			try
			{
				// The decimal prints with no padding, so 8 comes back as "8", not "08".
				return txtHour.Value.ToString();
			}
			catch(Exception ex)
			{
				throw new Exception("获取小时数的过程中出现异常->"+ex.Message);
			}
		}

		public string GetMinute()
		{
			try
			{
				return txtMin.Value.ToString();
			}
			catch(Exception ex)
			{
				throw new Exception("获取分钟数的过程中出现异常->"+ex.Message);
			}
		}

		private void txtHour_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An empty or non-numeric entry sets the hour to txtMin.Minimum, which is 0
				// because neither spinner sets a Minimum, and selects the text so it can be
				// retyped.
				if(!GloableVariables.IsNumber(this.txtHour.Text.Trim()) || this.txtHour.Text.Trim().Length==0)
				{
					this.txtHour.Focus();
					this.txtHour.Value=this.txtMin.Minimum;
					this.txtHour.Select(0,this.txtHour.Value.ToString().Length);
					return ;
				}
				// An out-of-range value keeps focus on the spinner and selects its text for
				// correction.
				if(Convert.ToInt32(this.txtHour.Value)>this.txtHour.Maximum || Convert.ToInt32(this.txtHour.Value)<this.txtHour.Minimum)
				{
					this.txtHour.Focus();
					this.txtHour.Select(0,this.txtHour.Value.ToString().Length);
					return ;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void txtMin_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same check for minutes, this time resetting to the minute spinner's own Minimum.
				if(!GloableVariables.IsNumber(this.txtMin.Text.Trim()) || this.txtMin.Text.Trim().Length==0)
				{
					this.txtMin.Focus();
					this.txtMin.Value=this.txtMin.Minimum;
					this.txtMin.Select(0,this.txtMin.Value.ToString().Length);
					return ;
				}
				if(Convert.ToInt32(this.txtMin.Value)>this.txtMin.Maximum || Convert.ToInt32(this.txtMin.Value)<this.txtMin.Minimum)
				{
					this.txtMin.Focus();
					this.txtMin.Select(0,this.txtMin.Value.ToString().Length);
					return ;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
	}
}
