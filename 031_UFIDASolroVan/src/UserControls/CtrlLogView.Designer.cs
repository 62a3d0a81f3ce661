using System;
using System.IO;
using System.Windows.Forms;


namespace UFIDA.SolroVan.UserControls
{
	public partial class CtrlLogView : System.Windows.Forms.UserControl
	{
		public CtrlLogView()
		{

			try
			{
				//该调用是 Windows.Forms 设计器所必需的。
				InitializeComponent();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("初始化LogView组件过程中出现异常，请重新启动服务！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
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
			catch (System.Exception ex)
			{
				MessageBox.Show("关闭LogView组件过程中出现异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlLogView));
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonDay = new System.Windows.Forms.RadioButton();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonView = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Name = "label2";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// radioButtonAll
			// 
			resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
			// 
			// radioButtonDay
			// 
			this.radioButtonDay.Checked = true;
			resources.ApplyResources(this.radioButtonDay, "radioButtonDay");
			this.radioButtonDay.Name = "radioButtonDay";
			this.radioButtonDay.TabStop = true;
			this.radioButtonDay.CheckedChanged += new System.EventHandler(this.radioButtonDay_CheckedChanged);
			// 
			// numericUpDown1
			// 
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.TextChanged += new System.EventHandler(this.numericUpDown1_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonView
			// 
			resources.ApplyResources(this.buttonView, "buttonView");
			this.buttonView.Name = "buttonView";
			this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			// 
			// CtrlLogView
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.radioButtonDay);
			this.Controls.Add(this.radioButtonAll);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox1);
			this.Name = "CtrlLogView";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.CtrlLogView_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// 注意：以下名称对于设计器是必需的。不要删除或重命名。
		/// </summary>
		private System.ComponentModel.Container components = null;


		private void CtrlLogView_Load(object sender, EventArgs e)
		{
			try
			{
				textBox1.BackColor = System.Drawing.Color.White;
				this.ViewLog(3, (int)this.numericUpDown1.Value);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// 显示的日志
		/// </summary>
		/// <param name="flag">表示是否显示全部 1表示显示日志文件中的前1000条记录，2：表示显示所有的记录，3表示显示制定天数前的日志</param>
		/// <param name="day">要显示的天数</param>
		private void ViewLog(int flag, int day)
		{
			try
			{
				string _filefolder = Path.Combine(UFIDA.SolroVan.CommonLib.ConfigFiles.FolderPath, "SpusLog");
				string _filename = "SolroVanLog.log";
				string _filePath = _filefolder + "\\" + _filename;
				int _rows = 1000;

				if (!Directory.Exists(_filefolder))
				{
					this.textBox1.Text = "未找到日志文件目录" + _filefolder;
					return;
				}
				if (!File.Exists(_filePath))
				{
					this.textBox1.Text = "未找到日志文件" + _filePath;
					return;
				}
				int i = 0;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				using (StreamReader file = File.OpenText(_filePath))
				{
					string line = "";
					while ((line = file.ReadLine()) != null)
					{
						if (line.Trim().Length != 0)
						{
							if (flag == 3)
							{
								int dateEndIndex = line.IndexOf("|");
								if (dateEndIndex < 0)
								{
									continue;
								}
								DateTime dt = DateTime.Parse(line.Substring(0, dateEndIndex));
								if ((DateTime.Now - dt) > new TimeSpan(day, 0, 0, 0))
								{
									continue;
								}
							}
							sb.Insert(0, line + "\t\r\n");
							i++;
							if (flag == 1 && i >= _rows)
								break;
						}
					}
				}
				this.textBox1.Text = sb.ToString();
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("显示日志的过程中出现异常->" + ex.Message);
			}
		}
		//查看日志
		private void buttonView_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButtonAll.Checked)
					this.ViewLog(2, 0);
				else
					this.ViewLog(3, (int)this.numericUpDown1.Value);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//显示全部
		private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButtonAll.Checked)
				{
					this.ViewLog(2, 0);
				}
				else
				{
					this.ViewLog(3, (int)this.numericUpDown1.Value);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void numericUpDown1_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!GloableVariables.IsNumber(this.numericUpDown1.Text.Trim()) || this.numericUpDown1.Text.Trim().Length == 0)
				{
					this.numericUpDown1.Focus();
					this.numericUpDown1.Value = this.numericUpDown1.Minimum;
					this.numericUpDown1.Select(0, this.numericUpDown1.Value.ToString().Length);
				}
				if (System.Convert.ToInt32(this.numericUpDown1.Value) > this.numericUpDown1.Maximum || System.Convert.ToInt32(this.numericUpDown1.Value) < this.numericUpDown1.Minimum)
				{
					this.numericUpDown1.Focus();
					this.numericUpDown1.Select(0, this.numericUpDown1.Value.ToString().Length);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void radioButtonDay_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButtonDay.Checked)
				{
					this.ViewLog(3, (int)this.numericUpDown1.Value);
				}
				else
				{
					this.ViewLog(2, 0);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonDay;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox1;
	}
}
