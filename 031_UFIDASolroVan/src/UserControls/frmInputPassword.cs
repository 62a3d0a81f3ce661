using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ServiceDesktop.Controls;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// Asks for the password before patches may come from the internet instead of the company's
    /// patch server: the password of that server's authentication (localsetting userpwd; none
    /// when it needs no authentication).
    /// </summary>
    public class frmInputPassword : FormBaseEx
    {
        private readonly Label lblPassword = new Label();
        private readonly SimpleTextBox txtPassword = new SimpleTextBox();
        private readonly SimpleButton btOK = new SimpleButton();
        private readonly SimpleButton btCancel = new SimpleButton();

        public frmInputPassword()
        {
            Text = "请输入密码";
            ClientSize = new Size(320, 150);
            lblPassword.Location = new Point(20, 55);
            lblPassword.Size = new Size(60, 20);
            lblPassword.Text = "密码：";
            txtPassword.Location = new Point(80, 52);
            txtPassword.Size = new Size(210, 23);
            txtPassword.PasswordChar = '*';
            btOK.Location = new Point(150, 105);
            btOK.Size = new Size(60, 25);
            btOK.Texts = "确定";
            btOK.Click += btOK_Click;
            btCancel.Location = new Point(230, 105);
            btCancel.Size = new Size(60, 25);
            btCancel.Texts = "取消";
            btCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPassword, txtPassword, btOK, btCancel });
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            XmlElement local = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/netsetting/localsetting");
            if (txtPassword.Text == local.GetAttribute("userpwd"))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("密码错误！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            txtPassword.Focus();
        }
    }
}
