using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Controls;

namespace ServiceDesktop.U8Login
{
    /// <summary>
    /// The sign-in dialog of IUserSelectService.SelectUser(): account and password, remember
    /// password, and the links to sign-up and password recovery. The account signed in last on
    /// this computer is filled in.
    /// </summary>
    public class LoginForm : FormBaseEx
    {
        private readonly WorkItem _workItem;
        private UserData _user;

        private BasicTextBox txtUserName;
        private BasicTextBox txtPassword;
        private CheckBox chkSavePassword;
        private Label lblMessage;
        private SimpleButton btnLogin;
        private LinkLabel lnkRegister;
        private LinkLabel lnkFindPassword;

        public LoginForm(WorkItem workItem)
        {
            _workItem = workItem;
            InitializeComponent();

            // The cached password is filled in exactly as it was stored at the last sign-in.
            UserData last = _workItem.Services.Get<IAccountCacheService>().LastUser;
            if (last != null)
            {
                txtUserName.Texts = last.UserName;
                txtPassword.Texts = last.Password;
                chkSavePassword.Checked = last.SavePassword;
            }
        }

        /// <summary>
        /// Shows the dialog; the signed-in user, or null when it is closed without signing in.
        /// </summary>
        public UserData SelectUser()
        {
            // Modal. _user stays null unless sign-in or sign-up sets it, so closing the dialog
            // returns null.
            ShowDialog(FormBaseEx.MainForm);
            return _user;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Texts.Trim();
            if (userName == "" || txtPassword.Texts == "")
            {
                lblMessage.Text = "请输入用户名和密码";
                return;
            }
            try
            {
                // Any exception from Login, the conversion or the cache keeps the dialog open and
                // shows its message.
                UserInfo userInfo = _workItem.Services.Get<ILoginService>().Login(userName, txtPassword.Texts);
                _user = UserDataConverter.Convert(userInfo);
                // SavePassword is set before Save, so the cache gets this choice together with the
                // user.
                _user.SavePassword = chkSavePassword.Checked;
                _workItem.Services.Get<IAccountCacheService>().Save(_user);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// The sign-up form signs the new account in when it closes; that user is the result.
        /// </summary>
        private void lnkRegister_Click(object sender, EventArgs e)
        {
            using (var form = new UURegisterForm(RegisterOrEdit.Register, _workItem))
                form.ShowDialog(this);
            // Read after sign-up closes. Null means no one was signed in, and this dialog stays
            // open.
            _user = _workItem.Services.Get<IUserSelectService>().CurrentUser;
            if (_user != null)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Looks the account up (isexist answers with its record when the name is taken), then lets
        /// the user pick where the password goes.
        /// </summary>
        private void lnkFindPassword_Click(object sender, EventArgs e)
        {
            var userInfo = new UserInfo { UserName = txtUserName.Texts.Trim() };
            if (userInfo.UserName == "")
            {
                lblMessage.Text = "请输入要找回密码的用户名";
                return;
            }
            try
            {
                // A 200 reply ends here with status 400107's message. Any other code goes on to
                // recovery with userInfo as the call filled it.
                if (new FeedBackService().U8UserInvokeSerivce(U8USER_INVOKE_METHOD.isexist, UrlConfig.FeedBackURL, ref userInfo) == 200)
                {
                    lblMessage.Text = FeedBackService.CheckU8Status(400107);
                    return;
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                return;
            }
            // userInfo carries whatever isexist filled in through ref.
            using (var form = new UUFindPassword2nd(userInfo))
                form.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            txtUserName = new BasicTextBox { Location = new Point(100, 50), Size = new Size(200, 23), Name = "txtUserName" };
            txtPassword = new BasicTextBox { Location = new Point(100, 85), Size = new Size(200, 23), Name = "txtPassword", IsPass = true };
            chkSavePassword = new CheckBox { Location = new Point(100, 118), AutoSize = true, Text = "记住密码", Name = "chkSavePassword" };
            lblMessage = new Label { Location = new Point(30, 145), Size = new Size(290, 20), ForeColor = Color.Red, Name = "lblMessage" };
            btnLogin = new SimpleButton { Location = new Point(100, 170), Size = new Size(200, 30), Texts = "登录", Name = "btnLogin" };
            lnkRegister = new LinkLabel { Location = new Point(30, 215), AutoSize = true, Text = "注册账号", Name = "lnkRegister" };
            lnkFindPassword = new LinkLabel { Location = new Point(240, 215), AutoSize = true, Text = "忘记密码", Name = "lnkFindPassword" };
            btnLogin.Click += btnLogin_Click;
            lnkRegister.Click += lnkRegister_Click;
            lnkFindPassword.Click += lnkFindPassword_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(30, 53), AutoSize = true, Text = "用户名" },
                new Label { Location = new Point(30, 88), AutoSize = true, Text = "密码" },
                txtUserName, txtPassword, chkSavePassword, lblMessage, btnLogin, lnkRegister, lnkFindPassword
            });
            ClientSize = new Size(350, 250);
            Font = new Font("Microsoft YaHei", 9F);
            Text = "用户登录";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
