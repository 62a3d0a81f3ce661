using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace ServiceDesktop.EnterpriseAuth
{
    /// <summary>
    /// Details of read error 5300 (AppServerNoPatch): the application server has no dongle service,
    /// so its adapter patch must be installed there.
    /// </summary>
    public class InstallRDSPForm : FormBaseEx
    {
        private Label label1;
        private SimpleButton btnOK;

        public InstallRDSPForm()
        {
            InitializeComponent();
            ShowShadow = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closing a dialog shown with ShowDialog leaves DialogResult as Cancel. The form only
            // informs the user.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.Location = new Point(20, 45);
            this.label1.Name = "label1";
            this.label1.Size = new Size(360, 60);
            this.label1.Text = "U8应用服务器上没有加密狗信息服务（U8Application/DogInfoService.asmx）。\r\n请在U8应用服务器上安装适配补丁，以获取加密信息，然后重新启动服务桌面。";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnOK.Location = new Point(305, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Texts = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // InstallRDSPForm
            // 
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstallRDSPForm";
            this.Text = "安装适配补丁";
            this.ResumeLayout(false);
        }
    }
}
