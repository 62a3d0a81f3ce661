using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// Asks for the local patch server when none is set: 确定 saves the address as the patch source
    /// (netsetting loadfrom="local", localsetting css) and tells whether the server answered.
    /// </summary>
    public class SpServerSettingForm : Form
    {
        private readonly TextBox txtCss = new TextBox { Location = new Point(100, 22), Size = new Size(200, 23) };

        public SpServerSettingForm()
        {
            Text = "补丁服务器设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 100);
            Button btOK = new Button { Text = "确定", Location = new Point(140, 62), Size = new Size(75, 25) };
            Button btCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(225, 62), Size = new Size(75, 25) };
            btOK.Click += btOK_Click;
            Controls.Add(new Label { Text = "补丁服务器：", Location = new Point(12, 25), AutoSize = true });
            Controls.Add(txtCss);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        /// <summary>
        /// The address saved, as the user typed it.
        /// </summary>
        public string Css { get; private set; }

        /// <summary>
        /// Whether the patch server at Css answered.
        /// </summary>
        public bool IsConnected { get; private set; }

        private void btOK_Click(object sender, EventArgs e)
        {
            string css = txtCss.Text.Trim();
            if (css.Length == 0)
            {
                MessageBox.Show("请输入补丁服务器的地址！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                IsConnected = SpServerHelper.TestSpServerConnect(css);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, false);
                IsConnected = false;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFiles.SpusConfig);
            XmlElement net = (XmlElement)doc.SelectSingleNode("/configuration/csc/netsetting");
            net.SetAttribute("loadfrom", "local");
            ((XmlElement)net.SelectSingleNode("localsetting")).SetAttribute("css", css);
            doc.Save(ConfigFiles.SpusConfig);
            Css = css;
            DialogResult = DialogResult.OK;
        }
    }
}
