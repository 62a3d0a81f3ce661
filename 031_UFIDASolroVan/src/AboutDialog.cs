using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 关于: the patch tool's name and version.
    /// </summary>
    public class AboutDialog : FormBaseEx
    {
        public AboutDialog()
        {
            Text = "关于";
            ClientSize = new Size(320, 150);
            Label lblAbout = new Label();
            lblAbout.Location = new Point(20, 50);
            lblAbout.Size = new Size(280, 40);
            lblAbout.Text = "U8补丁更新\r\n版本：" + typeof(AboutDialog).Assembly.GetName().Version;
            SimpleButton btOK = new SimpleButton();
            btOK.Location = new Point(240, 105);
            btOK.Size = new Size(60, 25);
            btOK.Texts = "确定";
            btOK.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblAbout, btOK });
        }
    }
}
