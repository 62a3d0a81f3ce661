/*
 * Dialog that lets a user choose whether password recovery goes to their mobile or their email.
 * The constructor takes a UserInfo and labels each radio button with a masked contact and a
 * verified marker. It disables an option that has no contact and preselects one of the others. On
 * OK it sends the user name plus only the chosen contact to FeedBackService, and it closes when
 * the status is 200.
 */
using System;
using System.Windows.Forms;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Controls;


namespace ServiceDesktop.AccountManagement
{
    public class UUFindPassword2nd : ServiceDesktop.Controls.FormBaseEx
    {
        private System.Windows.Forms.Panel panel1;
        private RadioButton radioButtonMobile;
        private RadioButton radioButtonEmail;
        private Controls.SimpleButton btnOK;

        /// <summary>
        /// User passed to the constructor. btnOK_Click copies its name and the chosen contact into
        /// the request.
        /// </summary>
        private UserInfo _user;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonMobile = new System.Windows.Forms.RadioButton();
            this.radioButtonEmail = new System.Windows.Forms.RadioButton();
            this.btnOK = new ServiceDesktop.Controls.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.radioButtonEmail);
            this.panel1.Controls.Add(this.radioButtonMobile);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(355, 178);
            this.panel1.TabIndex = 24;
            // 
            // radioButtonMobile
            // 
            this.radioButtonMobile.AutoSize = true;
            this.radioButtonMobile.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.radioButtonMobile.Location = new System.Drawing.Point(39, 36);
            this.radioButtonMobile.Name = "radioButtonTel";
            this.radioButtonMobile.Size = new System.Drawing.Size(50, 21);
            this.radioButtonMobile.TabIndex = 0;
            this.radioButtonMobile.TabStop = true;
            this.radioButtonMobile.Text = "手机";
            this.radioButtonMobile.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmail
            // 
            this.radioButtonEmail.AutoSize = true;
            this.radioButtonEmail.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.radioButtonEmail.Location = new System.Drawing.Point(39, 75);
            this.radioButtonEmail.Name = "radioButtonEmail";
            this.radioButtonEmail.Size = new System.Drawing.Size(50, 21);
            this.radioButtonEmail.TabIndex = 1;
            this.radioButtonEmail.TabStop = true;
            this.radioButtonEmail.Text = "邮箱";
            this.radioButtonEmail.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(259, 138);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 38;
            this.btnOK.Texts = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // UUFindPassword2nd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 210);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UUFindPassword2nd";
            this.Padding = new System.Windows.Forms.Padding(1, 31, 1, 1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择找回方式";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        public UUFindPassword2nd(UserInfo user)
        {
            InitializeComponent();
            _user = user;
            // Init runs after InitializeComponent so the radio buttons exist when their text and
            // state are set.
            Init(user);
        }
        private void Init(UserInfo user)
        {
            if (string.IsNullOrEmpty(user.Mobile))
                radioButtonMobile.Enabled = false;
            else
            {
                if (user.IsMobileValidate)
                    radioButtonMobile.Text = "手机（已验证）    " + StarMobile(user.Mobile);
                else
                    radioButtonMobile.Text = "手机    " + StarMobile(user.Mobile);
            }
            if (string.IsNullOrEmpty(user.Email))
                radioButtonEmail.Enabled = false;
            else
            {
                if (user.IsEmailValidate)
                    radioButtonEmail.Text = "邮箱（已验证）    " + StarEmail(user.Email);
                else
                    radioButtonEmail.Text = "邮箱    " + StarEmail(user.Email);
            }

            // Mobile is preselected when it is verified, or when a mobile exists and email is not
            // verified. Otherwise email is preselected if it exists; failing that, nothing is
            // checked.
            if (user.IsMobileValidate ||
                (!string.IsNullOrEmpty(user.Mobile) && !user.IsEmailValidate))
            {
                radioButtonMobile.Checked = true;
            }
            else if (!string.IsNullOrEmpty(user.Email))
            {
                radioButtonEmail.Checked = true;
            }
        }
        /// <summary>
        /// Masks an 11-character number as its first three characters, four asterisks and its last
        /// four, so 12345678901 becomes 123****8901. Null or any other length is returned
        /// unchanged.
        /// </summary>
        string StarMobile(string mobile)
        {
            if (mobile == null || mobile.Length != 11) return mobile;
            return mobile.Substring(0, 3) + "****" + mobile.Substring(7, 4);
        }

        string StarEmail(string email)
        {
            if (email == null) return null;
            int index = email.IndexOf('@');
            if (index < 3)
                return email;
            return email.Substring(0, 1) + "******" + email.Substring(index - 1, email.Length - (index - 1));
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new UserInfo carries only the user name and the selected contact, so the service
            // receives just the chosen channel.
            UserInfo userInfo1 = new UserInfo();
            userInfo1.UserName = _user.UserName;
            if (this.radioButtonMobile.Checked)
            {
                userInfo1.Mobile = _user.Mobile;
            }
            else if (this.radioButtonEmail.Checked)
            {
                userInfo1.Email = _user.Email;
            }
            var servive = new FeedBackService();
            string url = UrlConfig.FeedBackURL;
            // Connectivity to the feedback URL is checked first. When the check fails, the service
            // is not called.
            if (Utils.SystemInfoHelper.IsInternetConnected(url))
            {
                int code = servive.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.GetPasswordWithMsg, url, ref userInfo1);
                // 200 means the message was sent. Any other code is turned into user text by
                // CheckU8Status, and the dialog stays open.
                if (code == 200)
                {
                    MessageBoxEx.Show("已将找回密码结果发送至您的" + (this.radioButtonMobile.Checked ? "手机" : "邮箱") + "!");
                    this.Close();
                }
                else
                {
                    string info = FeedBackService.CheckU8Status(code);
                    MessageBoxEx.Show(info);
                }
            }
            else
                MessageBoxEx.Show("网络不通，不能找回密码！");
        }
    }
}
