using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Controls;

namespace ServiceDesktop.AccountManagement
{
    /// <summary>
    /// Verifies the signed-in user's e-mail (a verification mail, ActTypeEmail) or mobile number
    /// (an SMS code checked here, then Modifymobilestate); the user record follows.
    /// </summary>
    public class UUValidateForm : FormBaseEx
    {
        private Label lblTip;
        private RadioButton rdoEmail;
        private RadioButton rdoMobile;
        private BasicTextBox txtContact;
        private SimpleButton btnSend;
        private BasicTextBox txtCode;
        private SimpleButton btnSubmit;

        public UUValidateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the WorkItem's builder. OnLoad and every send read it, so it must be set before
        /// the form is shown.
        /// </summary>
        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        public string TipMessage
        {
            get { return lblTip.Text; }
            set { lblTip.Text = value; }
        }

        /// <summary>
        /// 1 e-mail, 2 mobile; 0 picks the mobile number unless it is verified.
        /// </summary>
        public int vType { get; set; }

        public string strEmail { get; set; }

        public string strMobile { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UserData user = UserSelectService.CurrentUser;
            // Preset strEmail and strMobile win over the user record. Only empty ones take the
            // record's values.
            if (string.IsNullOrEmpty(strEmail)) strEmail = user.Email;
            if (string.IsNullOrEmpty(strMobile)) strMobile = user.MobilePhone;
            // && binds tighter than ||. E-mail is chosen when vType is 1, or when it is 0 and the
            // mobile is verified. Any other value picks mobile.
            if (vType == 1 || vType == 0 && user.IsMobileValidate)
                rdoEmail.Checked = true;
            else
                rdoMobile.Checked = true;
            // Called directly because CheckedChanged is wired only to rdoEmail. Checking rdoMobile
            // while rdoEmail is already unchecked fires nothing.
            ShowContact(null, EventArgs.Empty);
        }

        private void ShowContact(object sender, EventArgs e)
        {
            txtContact.Texts = rdoEmail.Checked ? strEmail : strMobile;
            // Switching channel hides code entry, so a code has to be sent again after a switch.
            txtCode.Visible = btnSubmit.Visible = false;
        }

        /// <summary>
        /// Stamps the signed-in user's name, id and token on each request. Callers fill only the
        /// fields their method needs.
        /// </summary>
        private int Invoke(U8USER_INVOKE_METHOD method, UserInfo userInfo)
        {
            UserData user = UserSelectService.CurrentUser;
            userInfo.UserName = user.UserName;
            userInfo.Uid = user.UserId;
            userInfo.AppToken = user.AccessToken;
            return new FeedBackService().U8UserInvokeSerivce(method, UrlConfig.FeedBackURL, ref userInfo);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string contact = txtContact.Texts.Trim();
            try
            {
                if (rdoEmail.Checked)
                {
                    int n = Invoke(U8USER_INVOKE_METHOD.ActTypeEmail, new UserInfo { Name = UserSelectService.CurrentUser.RealName, Email = contact });
                    if (n != 200)
                    {
                        MessageBoxEx.Show("验证邮件发送失败！" + FeedBackService.CheckU8Status(n));
                        return;
                    }
                    // Only the local e-mail changes here. IsEmailValidate is not set, since the
                    // user confirms by mail.
                    UserSelectService.CurrentUser.Email = contact;
                    MessageBoxEx.Show("验证邮件已发送，请登录邮箱完成验证！");
                    Close();
                }
                else
                {
                    // Cleared before sending, so a code from an earlier send no longer matches.
                    SmsService.SmsAuthcode = string.Empty;
                    int n = Invoke(U8USER_INVOKE_METHOD.Mobiletionotif, new UserInfo { Mobile = contact });
                    if (n != 200)
                    {
                        MessageBoxEx.Show("验证码发送失败！" + FeedBackService.CheckU8Status(n));
                        return;
                    }
                    // Keeps the number the code went to. Edits to the box after sending are not
                    // what gets verified.
                    strMobile = contact;
                    txtCode.Visible = btnSubmit.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("网络不通，验证失败！" + ex.Message);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The code is checked locally against SmsService.SmsAuthcode. The empty test stops an
            // empty entry from matching the cleared code.
            if (txtCode.Texts.Trim() == "" || txtCode.Texts.Trim() != SmsService.SmsAuthcode)
            {
                MessageBoxEx.Show("验证码不正确，请重新输入验证码！");
                return;
            }
            try
            {
                int n = Invoke(U8USER_INVOKE_METHOD.Modifymobilestate, new UserInfo { Mobile = strMobile });
                if (n != 200)
                {
                    MessageBoxEx.Show("手机验证失败！" + FeedBackService.CheckU8Status(n));
                    return;
                }
                UserSelectService.CurrentUser.MobilePhone = strMobile;
                UserSelectService.CurrentUser.IsMobileValidate = true;
                MessageBoxEx.Show("手机验证成功！");
                Close();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("网络不通，验证失败！" + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            lblTip = new Label { Location = new Point(20, 40), Size = new Size(360, 40), Name = "lblTip" };
            rdoEmail = new RadioButton { Location = new Point(20, 85), AutoSize = true, Text = "邮箱", Name = "rdoEmail" };
            rdoMobile = new RadioButton { Location = new Point(100, 85), AutoSize = true, Text = "手机", Name = "rdoMobile" };
            txtContact = new BasicTextBox { Location = new Point(20, 115), Size = new Size(250, 23), Name = "txtContact" };
            btnSend = new SimpleButton { Location = new Point(280, 115), Size = new Size(100, 25), Texts = "发送验证", Name = "btnSend" };
            txtCode = new BasicTextBox { Location = new Point(20, 150), Size = new Size(250, 23), Name = "txtCode", MaxLength = 6 };
            btnSubmit = new SimpleButton { Location = new Point(280, 150), Size = new Size(100, 25), Texts = "验证", Name = "btnSubmit" };
            rdoEmail.CheckedChanged += ShowContact;
            btnSend.Click += btnSend_Click;
            btnSubmit.Click += btnSubmit_Click;
            Controls.AddRange(new Control[] { lblTip, rdoEmail, rdoMobile, txtContact, btnSend, txtCode, btnSubmit });
            ClientSize = new Size(400, 200);
            Font = new Font("Microsoft YaHei", 9F);
            Text = "验证联系方式";
        }
    }
}
