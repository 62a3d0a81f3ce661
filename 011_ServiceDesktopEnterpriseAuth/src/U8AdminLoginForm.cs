using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.AdminLoginService;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Log;

namespace ServiceDesktop.EnterpriseAuth
{
    /// <summary>
    /// Asks for the U8 administrator's password and has the application server check it; closes with
    /// OK only when the server confirms it.
    /// </summary>
    public class U8AdminLoginForm : FormBaseEx
    {
        private IEnterpriseAuthService _enterpriseAuthService;
        private IReservedWebServerService _webServerService;
        private Label label1;
        private BasicTextBox txtPassword;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public U8AdminLoginForm(IEnterpriseAuthService enterpriseAuthService, IReservedWebServerService webServerService)
        {
            _enterpriseAuthService = enterpriseAuthService;
            _webServerService = webServerService;
            InitializeComponent();
            ShowShadow = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string appServer = UserConfig.U8AppServer;
            try
            {
                var service = new AdminLoginService();
                // The address comes from the strategy's final address for the configured
                // application server, not from the settings default.
                service.Url = "http://" + _webServerService.Stategy.GetFinalAddress(appServer) + "/U8Application/AdminLoginService.asmx";
                // Only the server decides whether the password is valid. The text goes exactly as
                // typed, with the server name.
                if (!service.IsU8Admin(txtPassword.Texts, appServer))
                {
                    MessageBoxEx.Show("U8管理员密码错误！", "提示信息");
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("U8管理员登录", ex);
                MessageBoxEx.Show("不能连接到U8应用服务器，请联系企业的IT管理人员检查原因。", "提示信息");
                return;
            }
            // This is reached only after the server has confirmed the password, and it closes the
            // dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Callers see a result other than OK, so they treat this as not signed in.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtPassword = new BasicTextBox();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.Location = new Point(28, 69);
            this.label1.Name = "label1";
            this.label1.Text = "U8管理员(admin)密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.txtPassword.IsPass = true;
            this.txtPassword.Location = new Point(162, 65);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(178, 24);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnOK.Location = new Point(202, 117);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Texts = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnCancel.Location = new Point(286, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Texts = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // U8AdminLoginForm
            // 
            this.ClientSize = new Size(373, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "U8AdminLoginForm";
            this.Text = "U8管理员登录";
            this.ResumeLayout(false);
        }
    }
}
