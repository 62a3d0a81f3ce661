using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface;

namespace ServiceDesktop.AccountManagement
{
    /// <summary>
    /// Links a U8 user to an iSD account: the account's name (fixed to the signed-in one when set)
    /// and password; signs the account in when nobody is, then binds. OK once bound.
    /// </summary>
    public class BindU8AccountForm : FormBaseEx
    {
        private readonly ProductData _licenseInfo;
        private readonly string _u8UserID;
        private readonly WorkItem _workItem;

        private BasicTextBox txtUserName;
        private BasicTextBox txtPassword;
        private Label lblMessage;
        private SimpleButton btnOK;

        public BindU8AccountForm(ProductData licenseInfo, string u8UserID, string appServer, WorkItem workItem)
        {
            _licenseInfo = licenseInfo;
            _u8UserID = u8UserID;
            _workItem = workItem;
            InitializeComponent();
            Text = "关联U8账号 " + u8UserID + "（" + appServer + "）";
        }

        public string UserName
        {
            // Trimmed, so a name of only spaces counts as empty. The password is not trimmed.
            get { return txtUserName.Texts.Trim(); }
        }

        public void SetFixedUserName(string userName)
        {
            txtUserName.Texts = userName;
            // Read-only, so the binding can only name the given account.
            txtUserName.ReadOn = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (UserName == "" || txtPassword.Texts == "")
            {
                lblMessage.Text = "请输入iSD账号和密码";
                return;
            }
            var userSelectService = _workItem.Services.Get<IUserSelectService>();
            // Signs in only when nobody is online. A null user leaves the form open, and no
            // message is added.
            if (userSelectService.CurrentState != UserState.Online && userSelectService.SelectUser(UserName, txtPassword.Texts) == null)
                return;
            try
            {
                // The typed name and password are sent even when someone is already online.
                if (_workItem.Services.Get<IU8BindingService>().BindU8Account(_licenseInfo.ServiceCode, _u8UserID, UserName, txtPassword.Texts))
                    DialogResult = DialogResult.OK;
                else
                    lblMessage.Text = "关联失败，请检查账号和密码";
            }
            catch (Exception ex)
            {
                // Errors such as a WebException are shown in the label, and the form stays open.
                lblMessage.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            txtUserName = new BasicTextBox { Location = new Point(100, 50), Size = new Size(200, 23), Name = "txtUserName" };
            txtPassword = new BasicTextBox { Location = new Point(100, 85), Size = new Size(200, 23), Name = "txtPassword", IsPass = true };
            lblMessage = new Label { Location = new Point(30, 115), Size = new Size(290, 20), ForeColor = Color.Red, Name = "lblMessage" };
            btnOK = new SimpleButton { Location = new Point(100, 140), Size = new Size(200, 30), Texts = "关联", Name = "btnOK" };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(30, 53), AutoSize = true, Text = "iSD账号" },
                new Label { Location = new Point(30, 88), AutoSize = true, Text = "密码" },
                txtUserName, txtPassword, lblMessage, btnOK
            });
            ClientSize = new Size(350, 190);
            Font = new Font("Microsoft YaHei", 9F);
        }
    }
}
