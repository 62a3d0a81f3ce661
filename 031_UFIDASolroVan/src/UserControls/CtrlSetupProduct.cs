using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// 已安装产品: the U8 installation that SolroVanInfo.xml holds (product, version, install
    /// sites, folder and time) and its installed modules.
    /// </summary>
    public class CtrlSetupProduct : UserControl
    {
        private readonly SectionTitle sectionTitle1 = new SectionTitle();
        private readonly Label lblProduct = new Label();
        private readonly ListBox lstModules = new ListBox();

        public CtrlSetupProduct()
        {
            sectionTitle1.BackColor = Color.WhiteSmoke;
            sectionTitle1.Size = new Size(708, 26);
            sectionTitle1.Texts = "已安装产品";
            lblProduct.Location = new Point(20, 40);
            lblProduct.Size = new Size(670, 80);
            lstModules.Location = new Point(20, 130);
            lstModules.Size = new Size(670, 330);
            BackColor = Color.White;
            Size = new Size(708, 475);
            Controls.AddRange(new Control[] { sectionTitle1, lblProduct, lstModules });
            Load += CtrlSetupProduct_Load;
        }

        private void CtrlSetupProduct_Load(object sender, EventArgs e)
        {
            try
            {
                XmlDocument setupDom = new XmlDocument();
                setupDom.Load(ConfigFiles.SolroVanInfo);
                XmlElement setup = (XmlElement)setupDom.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                XmlDocument pinfoDom = new XmlDocument();
                pinfoDom.Load(ConfigFiles.UfProductInfo);
                XmlElement product = (XmlElement)pinfoDom.SelectSingleNode("/ufproductinfo/product[@value='" + setup.GetAttribute("marjorversion") + "']");
                XmlElement version = product == null ? null : (XmlElement)product.SelectSingleNode("version[@value='" + setup.GetAttribute("minorversion") + "']");
                lblProduct.Text = "产品：" + (product == null ? setup.GetAttribute("product") : product.GetAttribute("display"))
                    + "    版本：" + (version == null ? setup.GetAttribute("minorversion") : version.GetAttribute("display"))
                    + "\r\n安装位置：" + new ShowSpInfo().SiteShow(setup.GetAttribute("installsite"))
                    + "\r\n安装路径：" + setup.GetAttribute("setuppath")
                    + "\r\n安装时间：" + setup.GetAttribute("setuptime");
                lstModules.Items.Clear();
                foreach (XmlElement module in setup.SelectNodes("module"))
                    lstModules.Items.Add(module.GetAttribute("name"));
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取已安装产品信息失败！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
