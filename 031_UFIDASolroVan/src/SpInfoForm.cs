/*
 * Shows a left column of three tab headers and swaps one content control into pnlMain per tab.
 * Load builds the headers, clears _isFirst and then shows the product tab, whose handler does
 * nothing while _isFirst is set. Each content control is created on its first visit and reused
 * afterwards, and the other two tabs refresh theirs on revisits. Handler errors go to a message
 * box rather than being thrown.
 */
using LeftTabHeader = ServiceDesktop.Controls.LeftTabHeader;
using ServiceDesktop.Infrastructure.Plugins;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace UFIDA.SolroVan
{
	public partial class SpInfoForm : PluginView
	{
		/// <summary>
		/// Keeps Item1_21_Click inert until Load has built the headers.
		/// </summary>
		private bool _isFirst = true;
		private UserControls.CtrlSetupProduct ctrlSetupProduct = null;
		private UserControls.CtrlSetupSp ctrlSetupSp = null;
		private CtrlDownloadList ctrlDownloadList = null;

		public SpInfoForm()
		{
			this.InitializeComponent();
		}

		private void SpInfoForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.InitTabHeaders();
				_isFirst = false;
				this.Item1_21_Click();

			}
			catch (Exception ex)
			{
				MessageBox.Show("加载配置页面出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
			}
		}

		private void InitTabHeaders()
		{
			try
			{
				int width = 10;
				
				List<LeftTabHeader> headers = new List<LeftTabHeader>();
				headers.Add(new LeftTabHeader("已安装产品", Properties.Resources.install_products, Item1_21_Click));
				headers.Add(new LeftTabHeader("已安装补丁", Properties.Resources.install_patch, Item1_22_Click));
				headers.Add(new LeftTabHeader("已下载补丁", Properties.Resources.download_patch, Item1_23_Click));
				int i = 0;

				foreach (LeftTabHeader header in headers)
				{
					// Read before Click is wired so the lambda calls this header's own callback,
					// which its constructor set.
					Action action = header.Action;
					// width is the running top offset, so 30 px headers sit at y 10, 40 and 70.
					header.Location = new System.Drawing.Point(0, width);
					header.Title = header.Title;
					header.Click += (sender, e) =>
					{
						// Other headers are deselected here, and the clicked one selects itself in
						// its own OnClick after this handler runs.
						var hd = (LeftTabHeader)sender;
						foreach (var tmp in this.panel1.Controls.OfType<LeftTabHeader>())
						{
							if (tmp != hd)
							{
								tmp.IsSelected = false;
							}
						}
						action();
					};
					// The first header starts selected to match the product tab that Load shows.
					if (i == 0)
						header.IsSelected = true;

					panel1.Controls.Add(header);
					width += header.Height;
					i++;
				}
				// Sends the divider line to the back of the z-order, behind the headers.
				panel1.Controls.SetChildIndex(picVerticalLine, panel1.Controls.Count - 1);
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("初始化菜单的过程中出现异常->" + ex.Message);
			}
		}

		private void Item1_21_Click()
		{
			try
			{
				if (!_isFirst)
				{
					if (this.ctrlSetupProduct == null)
					{
						ctrlSetupProduct = new UserControls.CtrlSetupProduct();
					}

					this.pnlMain.Controls.Clear();
					this.pnlMain.Controls.Add(this.ctrlSetupProduct);
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show("运行出错！异常信息" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void Item1_22_Click()
		{
			try
			{
				// On revisits the existing control is kept and ShowSp is called on it instead.
				if (ctrlSetupSp == null)
					this.ctrlSetupSp = new UserControls.CtrlSetupSp();
				else
					this.ctrlSetupSp.ShowSp();
				this.pnlMain.Controls.Clear();
				this.pnlMain.Controls.Add(this.ctrlSetupSp);
			}
			catch (Exception ex)
			{
				MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void Item1_23_Click()
		{
			try
			{
				if (this.ctrlDownloadList == null)
				{
					this.ctrlDownloadList = new CtrlDownloadList();
				}
				else
				{
					// On revisits LoadSpInfo(true) runs before the control is re-added, and
					// LoadSpInfo(false) runs after adding on every visit.
					this.ctrlDownloadList.LoadSpInfo(true);
				}
				this.pnlMain.Controls.Clear();
				this.pnlMain.Controls.Add(this.ctrlDownloadList);
				this.ctrlDownloadList.LoadSpInfo(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
