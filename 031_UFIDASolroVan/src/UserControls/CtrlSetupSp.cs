using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// 已安装补丁: the patches that the patch tool installed, as SpusSetupInfo.xml records them.
    /// </summary>
    public class CtrlSetupSp : UserControl
    {
        private readonly SectionTitle sectionTitle1 = new SectionTitle();
        private readonly FileGrid gridSetupSp = new FileGrid();

        public CtrlSetupSp()
        {
            sectionTitle1.BackColor = Color.WhiteSmoke;
            sectionTitle1.Size = new Size(708, 26);
            sectionTitle1.Texts = "已安装补丁";
            gridSetupSp.Location = new Point(10, 40);
            gridSetupSp.Size = new Size(683, 425);
            List<MyColumn> columns = new List<MyColumn>();
            columns.Add(new MyColumn("Name", "补丁名称", DataGridViewAutoSizeColumnMode.AllCells));
            columns.Add(new MyColumn("Product", "对应产品", 60, DataGridViewAutoSizeColumnMode.NotSet));
            columns.Add(new MyColumn("Version", "版本号", 50, DataGridViewAutoSizeColumnMode.NotSet));
            columns.Add(new MyColumn("IssueTime", "发布时间", DataGridViewAutoSizeColumnMode.AllCells));
            columns.Add(new MyColumn("SetupTime", "安装时间", DataGridViewAutoSizeColumnMode.AllCells));
            columns.Add(new MyColumn("Description", "描述信息", DataGridViewAutoSizeColumnMode.Fill));
            gridSetupSp.AddColumns(columns);
            BackColor = Color.White;
            Size = new Size(708, 475);
            Controls.AddRange(new Control[] { sectionTitle1, gridSetupSp });
            ShowSp();
        }

        /// <summary>
        /// Lists the installed patches anew.
        /// </summary>
        public void ShowSp()
        {
            try
            {
                gridSetupSp.Items.Clear();
                if (!File.Exists(ConfigFiles.SpusSetupInfo))
                    return;
                XmlDocument setupInfo = new XmlDocument();
                setupInfo.Load(ConfigFiles.SpusSetupInfo);
                foreach (XmlElement sp in setupInfo.SelectNodes("/SetupSpList/setupspinfo"))
                {
                    gridSetupSp.Items.Add(new FileData(sp.GetAttribute("spname"))
                    {
                        Product = sp.GetAttribute("product"),
                        Version = sp.GetAttribute("version"),
                        IssueTime = sp.GetAttribute("issuetime"),
                        SetupTime = sp.GetAttribute("setuptime"),
                        Rely = sp.GetAttribute("relySp"),
                        Description = sp.InnerText.Trim()
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取已安装补丁信息失败！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
