using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Utility;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Constants;

namespace ServiceDesktop.Infrastructure.Shell
{
    /// <summary>
    /// The settings dialog (Setting command, ShowSetting event): the U8 application server, with
    /// a test that the EnterpriseAuth module answers; the proxy (none, own, IE's); whether
    /// minimising shows the mini bar. OK saves them to iSDUserConfig.xml, applies the proxy and,
    /// when the server changed, reads the licence again from the new server.
    /// </summary>
    public class SettingForm : FormBaseEx
    {
        /// <summary>
        /// Filled by the CompositeUI builder when the form is built through a WorkItem; btnOK_Click
        /// relies on it.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [EventPublication(EventTopicNames.TestU8AppServerAddress)]
        public event EventHandler<DataEventArgs<string>> TestU8AppServerAddress;

        public SettingForm()
        {
            InitializeComponent();
            txtU8AppServer.Text = UserConfig.U8AppServer;
            // "1" is the own proxy and "2" is IE's; any other stored value, empty included, shows
            // as no proxy.
            rdoCustomProxy.Checked = UserConfig.EnableProxy == "1";
            rdoIEProxy.Checked = UserConfig.EnableProxy == "2";
            rdoNoProxy.Checked = !rdoCustomProxy.Checked && !rdoIEProxy.Checked;
            txtProxyServer.Text = UserConfig.ProxyServer;
            txtProxyPort.Text = UserConfig.ProxyPort;
            txtProxyUser.Text = UserConfig.ProxyUser;
            txtProxyPassword.Text = UserConfig.ProxyPassword;
            chkMiniUUAutoRun.Checked = UserConfig.MiniUUAutoRun;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Only the trimmed address is sent; with no subscriber the test does nothing.
            if (TestU8AppServerAddress != null)
                TestU8AppServerAddress(this, new DataEventArgs<string>(txtU8AppServer.Text.Trim()));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string server = txtU8AppServer.Text.Trim();
            // Compared before the write below, while the old value is still stored; trimming first
            // keeps added spaces from counting as a change.
            bool serverChanged = server != UserConfig.U8AppServer;
            UserConfig.U8AppServer = server;
            UserConfig.EnableProxy = rdoCustomProxy.Checked ? "1" : rdoIEProxy.Checked ? "2" : "0";
            UserConfig.ProxyServer = txtProxyServer.Text.Trim();
            UserConfig.ProxyPort = txtProxyPort.Text.Trim();
            // User name and password are kept as typed, untrimmed, unlike server and port.
            UserConfig.ProxyUser = txtProxyUser.Text;
            UserConfig.ProxyPassword = txtProxyPassword.Text;
            UserConfig.MiniUUAutoRun = chkMiniUUAutoRun.Checked;
            // Runs only after every proxy field above is stored.
            ProxyHelper.SetDefaultProxy();

            IEnterpriseAuthService authService = WorkItem.Services.Get<IEnterpriseAuthService>();
            if (serverChanged && authService != null)
                ThreadPool.QueueUserWorkItem(_ => authService.Authorize(server));

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblU8AppServer = new Label();
            this.txtU8AppServer = new TextBox();
            this.btnTest = new Button();
            this.grpProxy = new GroupBox();
            this.rdoNoProxy = new RadioButton();
            this.rdoCustomProxy = new RadioButton();
            this.rdoIEProxy = new RadioButton();
            this.lblProxyServer = new Label();
            this.txtProxyServer = new TextBox();
            this.lblProxyPort = new Label();
            this.txtProxyPort = new TextBox();
            this.lblProxyUser = new Label();
            this.txtProxyUser = new TextBox();
            this.lblProxyPassword = new Label();
            this.txtProxyPassword = new TextBox();
            this.chkMiniUUAutoRun = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();

            this.lblU8AppServer.AutoSize = true;
            this.lblU8AppServer.Location = new Point(20, 48);
            this.lblU8AppServer.Text = "U8应用服务器：";
            this.txtU8AppServer.Location = new Point(120, 45);
            this.txtU8AppServer.Size = new Size(180, 21);
            this.btnTest.Location = new Point(310, 44);
            this.btnTest.Size = new Size(60, 23);
            this.btnTest.Text = "测试";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);

            this.grpProxy.Location = new Point(20, 80);
            this.grpProxy.Size = new Size(350, 150);
            this.grpProxy.Text = "代理服务器";
            this.rdoNoProxy.AutoSize = true;
            this.rdoNoProxy.Location = new Point(12, 22);
            this.rdoNoProxy.Text = "不使用代理";
            this.rdoCustomProxy.AutoSize = true;
            this.rdoCustomProxy.Location = new Point(112, 22);
            this.rdoCustomProxy.Text = "自定义代理";
            this.rdoIEProxy.AutoSize = true;
            this.rdoIEProxy.Location = new Point(222, 22);
            this.rdoIEProxy.Text = "使用IE代理";
            this.lblProxyServer.AutoSize = true;
            this.lblProxyServer.Location = new Point(12, 56);
            this.lblProxyServer.Text = "地址：";
            this.txtProxyServer.Location = new Point(60, 53);
            this.txtProxyServer.Size = new Size(150, 21);
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new Point(222, 56);
            this.lblProxyPort.Text = "端口：";
            this.txtProxyPort.Location = new Point(270, 53);
            this.txtProxyPort.Size = new Size(60, 21);
            this.lblProxyUser.AutoSize = true;
            this.lblProxyUser.Location = new Point(12, 90);
            this.lblProxyUser.Text = "用户：";
            this.txtProxyUser.Location = new Point(60, 87);
            this.txtProxyUser.Size = new Size(150, 21);
            this.lblProxyPassword.AutoSize = true;
            this.lblProxyPassword.Location = new Point(12, 120);
            this.lblProxyPassword.Text = "密码：";
            this.txtProxyPassword.Location = new Point(60, 117);
            this.txtProxyPassword.Size = new Size(150, 21);
            this.txtProxyPassword.UseSystemPasswordChar = true;
            this.grpProxy.Controls.AddRange(new Control[] {
                this.rdoNoProxy, this.rdoCustomProxy, this.rdoIEProxy,
                this.lblProxyServer, this.txtProxyServer, this.lblProxyPort, this.txtProxyPort,
                this.lblProxyUser, this.txtProxyUser, this.lblProxyPassword, this.txtProxyPassword});

            this.chkMiniUUAutoRun.AutoSize = true;
            this.chkMiniUUAutoRun.Location = new Point(20, 240);
            this.chkMiniUUAutoRun.Text = "最小化时显示迷你窗口";

            this.btnOK.Location = new Point(214, 272);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(295, 272);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, 310);
            this.Controls.AddRange(new Control[] {
                this.lblU8AppServer, this.txtU8AppServer, this.btnTest, this.grpProxy,
                this.chkMiniUUAutoRun, this.btnOK, this.btnCancel});
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "SettingForm";
            this.Text = "设置";
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblU8AppServer;
        private TextBox txtU8AppServer;
        private Button btnTest;
        private GroupBox grpProxy;
        private RadioButton rdoNoProxy;
        private RadioButton rdoCustomProxy;
        private RadioButton rdoIEProxy;
        private Label lblProxyServer;
        private TextBox txtProxyServer;
        private Label lblProxyPort;
        private TextBox txtProxyPort;
        private Label lblProxyUser;
        private TextBox txtProxyUser;
        private Label lblProxyPassword;
        private TextBox txtProxyPassword;
        private CheckBox chkMiniUUAutoRun;
        private Button btnOK;
        private Button btnCancel;
    }
}
