using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// The notice shown while the database and web services restart before an install.
    /// </summary>
    public class TipMessage : Form
    {
        public TipMessage()
        {
            Text = "自动更新客户端";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 60);
            Controls.Add(new Label { Text = "正在重新启动数据库服务，请稍候……", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
