/*
 * Runs a three-step account registration wizard. Step one collects account details, step two
 * collects mobile and email contacts and submits the registration, and step three confirms success
 * and offers mobile-code or email verification. Every text box's Enter and Leave events go to one
 * shared pair of handlers that pick their behaviour by control name, show a hint, validate locally
 * and, for values that must be unique, queue a server lookup on the thread pool. Those lookups
 * store their verdict in the *Exist fields and marshal the hint text back through Invoke. The Next
 * and Agree buttons rerun the same checks synchronously and read those fields before moving on.
 * Step switching goes through the SetStep*ControlStates methods, and closing after the login
 * button hands the entered credentials to the user selection service.
 */
#region
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Utils;

#endregion

namespace ServiceDesktop.AccountManagement
{
    public partial class UURegisterForm : FormBaseEx
    {
        #region 属性
        /// <summary>
        /// Composite UI work item passed into the constructor. Both service properties below
        /// resolve through its Services collection on every access instead of caching the result.
        /// </summary>
        private WorkItem workItem;

        /// <summary>
        /// Resolved on demand by OnClosed, which passes the newly registered user name and password
        /// to it.
        /// </summary>
        private IUserSelectService UserSelectService
        {
            get { return workItem.Services.Get<IUserSelectService>(); }
        }

        /// <summary>
        /// Supplies the ProductData whose service code, enterprise name and product version are
        /// copied into the registration request in btnAgree_Click.
        /// </summary>
        private IEnterpriseAuthService EnterpriseAuthService
        {
            get { return workItem.Services.Get<IEnterpriseAuthService>(); }
        }

        #endregion

        #region 字段

        private RegisterOrEdit _regEnum = RegisterOrEdit.Register;
        /// <summary>
        /// Set by CheckUserNameExist, which resets it to false at the start of each check and sets
        /// it true only when the server answers with a status other than 200. btnNext_Click stops
        /// while it is true.
        /// </summary>
        private bool _userNameExist = false;
        /// <summary>
        /// Tri-state nickname verdict. Null means there is no finished check for the current text,
        /// because the Leave handler resets it before queuing a lookup. True means the server
        /// rejected the name, and false means it was accepted. btnNext_Click rechecks unless it is
        /// false.
        /// </summary>
        private bool? _nickNameExist = null;
        /// <summary>
        /// _mobileExist and _emailExist follow the same rule as _userNameExist and are read by
        /// btnAgree_Click after its synchronous checks.
        /// </summary>
        private bool _mobileExist = false;
        private bool _emailExist = false;
        /// <summary>
        /// Tri-state with the opposite sense to the other flags. True means the server validated
        /// the recommender account, false means it was rejected or unreachable, and null means it
        /// has not been checked yet. btnNext_Click rechecks unless it is true.
        /// </summary>
        private bool? _recommenderExist = null;
        /// <summary>
        /// Only btnLogin_Click sets this, so closing with Escape or the window frame after a
        /// successful registration does not log in.
        /// </summary>
        private bool _closeLogin = false;//是否关闭按钮执行 登录
        /// <summary>
        /// Countdown shared by the email resend tip and the SMS resend tip. Whichever tip becomes
        /// visible resets it to 60, and timer1_Tick decrements it once per tick.
        /// </summary>
        private int iCount;
        #endregion

        #region 构造函数
        public UURegisterForm(RegisterOrEdit registerEnum, WorkItem workItem)
        {
            _regEnum = registerEnum;
            this.workItem = workItem;
            InitializeComponent();
            this.LocationChanged += new EventHandler(UURegisterForm_LocationChanged);
            // Both handlers are attached after InitializeComponent because they reference
            // designer-created controls. As a result, the designer's own setup of pnlStep1 does
            // not trigger a resize; only later step switches do.
            this.pnlStep1.VisibleChanged += new EventHandler(pnlStep1_VisibleChanged);
        }

        #endregion

        #region 事件区
        private void pnlStep1_VisibleChanged(object sender, EventArgs e)
        {
            // Step one's panel is 338 pixels tall against 298 for steps two and three. The window
            // therefore grows by the 40-pixel difference: 440 while step one shows, 400 otherwise.
            this.Height =  pnlStep1.Visible ? 440 : 400;
        }
        private void UURegisterForm_LocationChanged(object sender, EventArgs e)
        {
            this.Focus();
        }
        private void UURegisterForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 初始化焦点事件
        /// </summary>
        private void txtUserName_Enter(object sender, EventArgs e)
        {
            // One handler serves every input on steps one and two and branches on the control's
            // Name string, so renaming a text box in the designer silently drops its hint. Each
            // branch restores the grey hint colour and hides the check mark, undoing any earlier
            // red error or success icon.
            var control = sender as Control;
            if(control != null)
            {
                var name = control.Name;
                if (name == "txtUserName")
                {
                    txtUserName_lbl.Text = "用户名可以是“英文”、“数字”、\r“_”、“-”的4-50个字符";
                    txtUserName_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picUserName.Visible = false;
                }

                if (name == "txtPassword")
                {
                    txtPassword_lbl.Text = "密码长度为6-16个字符，区分大小写";// 密码长度为6-16位
                    txtPassword_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picPwd.Visible = false;
                }

                if (name == "txtPwdCon")
                {
                    txtPwdCon_lbl.Text = "请再次输入密码";

                    txtPwdCon_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picPwdCon.Visible = false;
                }

                if (name == "txtRealName")
                {
                    txtRealName_lbl.Text = "请输入真实姓名";
                    txtRealName_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picRealName.Visible = false;
                }

                if (name == "txtCompany")
                {
                    txtCompany_lbl.Text = "请输入单位名称";
                    txtCompany_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picCompany.Visible = false;
                }

                if (name == "txtNickName")
                {
                    txtNickName_lbl.Text = "请输入昵称";
                    txtNickName_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picNickName.Visible = false;
                }

                if (name == "txtMobile")
                {
                    txtMobile_lbl.Text = "请输入手机号码";
                    txtMobile_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picMobile.Visible = false;
                }

               if (name == "txtEmail")
               {
                    txtEmail_lbl.Text = "请输入邮箱账号";
                    txtEmail_lbl.ForeColor = Color.FromArgb(153, 153, 153);
                    picEmail.Visible = false;
                }

               if (name == "txtRecommender")
               {
                   lblRecommender.Text = "请输入推荐人的iSD账号";
                   lblRecommender.ForeColor = Color.FromArgb(153, 153, 153);
                   picRecommender.Visible = false;
               }
            }
        }

        /// <summary>
        /// 离开焦点事件
        /// </summary>
        private void txtUserName_Leave(object sender, EventArgs e)
        {
            // Validates the field that lost focus and writes the outcome into its label: red text
            // on failure, or an empty label plus the check mark on success. Fields that must be
            // unique on the server only show a waiting message here and queue a Check* method on
            // the thread pool, which later sets the final text and icon.
            string pattern = string.Empty;
            var control = sender as Control;
            if (control != null)
            {
                var name = control.Name;
                if (name == "txtUserName")
                {
                    // Rules run in order and the first failure returns, so only one message is
                    // shown for a field at a time.
                    if (string.IsNullOrEmpty(txtUserName.Texts.Trim()))
                    {
                        txtUserName_lbl.Text = "用户名不能为空";
                        txtUserName_lbl.ForeColor = Color.Red;
                        picUserName.Visible = false;
                        return;
                    }
                    // Requires four to fifty letters, digits, underscores or hyphens in the
                    // trimmed text. "ab_1" passes, "abc" fails on length and "a b c d" fails
                    // because of the spaces.
                    pattern = "^[a-zA-Z0-9_-]{4,50}$";
                    if (!(RegularExpressions(pattern, txtUserName.Texts.Trim())))
                    {
                        // 不合法
                        txtUserName_lbl.Text = "用户名格式不正确，请重新输入";
                        txtUserName_lbl.ForeColor = Color.Red;
                        picUserName.Visible = false;
                        return;
                    }
                    else
                    {
                        // 合法
                        pattern = "^\\d{11}$";
                        // A name that is otherwise valid is still refused when it is exactly
                        // eleven digits, such as "12345678901". A ten-digit "1234567890" is
                        // accepted.
                        if (RegularExpressions(pattern, txtUserName.Texts.Trim()))
                        {
                            txtUserName_lbl.Text = "用户名不能是11位纯数字";
                            txtUserName_lbl.ForeColor = Color.Red;
                            picUserName.Visible = false;
                            return;
                        }
                        else
                        {
                            txtUserName_lbl.Text = "正在检测用户名是否可用，请稍候...";
                            // The lookup runs on a pool thread so leaving the field does not block
                            // the form. CheckUserNameExist posts its result back to the UI thread.
                            ThreadPool.QueueUserWorkItem(CheckUserNameExist, txtUserName.Texts.Trim());
                        }
                    }
                }

                if (name == "txtPassword")
                {
                    // Passwords are not trimmed, so leading or trailing spaces count toward the
                    // six-to-sixteen character limit and must be repeated in the confirmation.
                    if (string.IsNullOrEmpty(txtPassword.Texts))
                    {
                        txtPassword_lbl.Text = "密码不能为空";
                        txtPassword_lbl.ForeColor = Color.Red;
                        picPwd.Visible = false;
                        return;
                    }
                    if (txtPassword.Texts.Length < 6 || txtPassword.Texts.Length > 16)
                    {
                        txtPassword_lbl.Text = "密码长度不正确，请重新输入";
                        txtPassword_lbl.ForeColor = Color.Red;
                        picPwd.Visible = false;
                    }
                    else { txtPassword_lbl.Text = ""; picPwd.Visible = true; }
                }

                if (name == "txtPwdCon")
                {
                    if (string.IsNullOrEmpty(txtPwdCon.Texts))
                    {
                        txtPwdCon_lbl.Text = "确认密码不能为空";
                        txtPwdCon_lbl.ForeColor = Color.Red;
                        picPwdCon.Visible = false;
                        return;
                    }
                    // Exact, case-sensitive comparison with the current password. Changing the
                    // password later does not revalidate this field until it is left again.
                    if (txtPwdCon.Texts != txtPassword.Texts)
                    {
                        txtPwdCon_lbl.Text = "两次输入密码不一致";
                        txtPwdCon_lbl.ForeColor = Color.Red;
                        picPwdCon.Visible = false;
                    }
                    else { txtPwdCon_lbl.Text = ""; picPwdCon.Visible = true; }
                }

                if (name == "txtRealName")
                {
                    if (string.IsNullOrEmpty(txtRealName.Texts.Trim()))
                    {
                        txtRealName_lbl.Text = "真实姓名不能为空";
                        txtRealName_lbl.ForeColor = Color.Red;
                        picRealName.Visible = false;
                        return;
                    }
                    // Accepts only CJK ideographs in the U+4E00 to U+9FA5 range, ASCII letters and
                    // underscores. "Ab_c" passes, while any name containing a space or a digit
                    // fails.
                    pattern = "^[\u4e00-\u9fa5A-Za-z_]+$";
                    if (!RegularExpressions(pattern, txtRealName.Texts.Trim()))
                    {
                        txtRealName_lbl.Text = "请输入真实姓名";
                        txtRealName_lbl.ForeColor = Color.Red;
                        picRealName.Visible = false;
                    }
                    else { txtRealName_lbl.Text = ""; picRealName.Visible = true; }
                }

                if (name == "txtCompany")
                {
                    if (string.IsNullOrEmpty(txtCompany.Texts.Trim()))
                    {
                        txtCompany_lbl.Text = "请输入单位名称";
                        txtCompany_lbl.ForeColor = Color.Red;
                        picCompany.Visible = false;
                        return;
                    }
                    // The company name has no format rule; any non-blank text is accepted.
                    txtCompany_lbl.Text = ""; picCompany.Visible = true;
                }

                if (name == "txtNickName")
                {
                    // The nickname is optional. A blank value clears the label and leaves
                    // _nickNameExist unchanged, and btnNext_Click skips the check when the text is
                    // blank.
                    if (string.IsNullOrEmpty(txtNickName.Texts.Trim()) )
                    {
                        txtNickName_lbl.Text = "";
                        picNickName.Visible = false;
                    }
                    else
                    {
                        txtNickName_lbl.Text = "正在检测昵称是否可用，请稍候...";
                        // Reset to null before queuing so btnNext_Click treats the nickname as
                        // unchecked until CheckNickNameExist finishes.
                        _nickNameExist = null;
                        ThreadPool.QueueUserWorkItem(CheckNickNameExist, txtNickName.Texts.Trim());
                    }
                }
                if (name == "txtRecommender")
                {
                    if (string.IsNullOrEmpty(txtRecommender.Texts.Trim()))
                    {
                        lblRecommender.Text = "";
                        picRecommender.Visible = false;
                    }
                    else
                    {
                        // The recommender is optional too. The icon is hidden first so a stale
                        // check mark from an earlier account is not shown while the new lookup
                        // runs.
                        picRecommender.Visible = false;
                        lblRecommender.Text = "正在检测推荐人账号是否可用...";                        
                        _recommenderExist = null;
                        ThreadPool.QueueUserWorkItem(CheckRecommenderExist, txtRecommender.Texts.Trim());
                    }
                }
                if (name == "txtMobile")
                {                    
                    // The mobile number is mandatory only when mobile verification was selected on
                    // step one.
                    if (rdoMobile.Checked && string.IsNullOrEmpty(txtMobile.Texts.Trim()))
                    {
                        txtMobile_lbl.Text = "手机号码不能为空";
                        txtMobile_lbl.ForeColor = Color.Red;
                        picMobile.Visible = false;
                        return;
                    }

                    // With email verification chosen, a blank mobile is allowed and any earlier
                    // message is cleared.
                    if (string.IsNullOrEmpty(txtMobile.Texts.Trim()))
                    {
                        txtMobile_lbl.Text = "";
                        picMobile.Visible = false;
                    }
                    else
                    {
                        // A non-empty number must pass the eleven-digit pattern before the server
                        // lookup is queued.
                        pattern = "[0-9]{11}";
                        if (!RegularExpressions(pattern, txtMobile.Texts.Trim()))
                        {
                            txtMobile_lbl.Text = "请输入正确的手机号码";
                            txtMobile_lbl.ForeColor = Color.Red;
                            picMobile.Visible = false;
                        }
                        else
                        {
                            txtMobile_lbl.Text = "正在检测手机号码是否可用，请稍候...";
                            ThreadPool.QueueUserWorkItem(CheckMobileExist, txtMobile.Texts.Trim());
                        }
                    }
                }

                if (name == "txtEmail")
                {
                    // Email mirrors the mobile rules. It is required only when email verification
                    // is chosen; otherwise it is optional, but when present it is checked by
                    // IsEmail and then queued for a server lookup.
                    if (rdoEmail.Checked && string.IsNullOrEmpty(txtEmail.Texts.Trim()))
                    {
                        txtEmail_lbl.Text = "邮箱账号不能为空";
                        txtEmail_lbl.ForeColor = Color.Red;
                        picEmail.Visible = false;
                        return;
                    }
                    if (string.IsNullOrEmpty(txtEmail.Texts.Trim()))
                    {
                        txtEmail_lbl.Text = "";
                        picEmail.Visible = false;
                    }
                    else
                    {
                        if (!IsEmail(txtEmail.Texts.Trim()))
                        {
                            txtEmail_lbl.Text = "请输入正确的邮箱账号";
                            txtEmail_lbl.ForeColor = Color.Red;
                            picEmail.Visible = false;
                        }
                        else
                        {
                            txtEmail_lbl.Text = "正在检测邮箱是否可用，请稍候...";
                            ThreadPool.QueueUserWorkItem(CheckEmailExist, txtEmail.Texts.Trim());
                        }
                    }
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Repeats the step-one Leave checks in field order and returns at the first failure,
            // so step two cannot be reached without every rule passing. Unlike the Leave handler,
            // it calls the server checks synchronously on the UI thread, and the form waits until
            // each reply arrives.
            string pattern = string.Empty;
            if (string.IsNullOrEmpty(txtUserName.Texts.Trim()))
            {
                txtUserName_lbl.Text = "用户名不能为空";
                txtUserName_lbl.ForeColor = Color.Red;
                picUserName.Visible = false;
                return;
            }
            else
            {
                pattern = "^[a-zA-Z0-9_-]{4,50}$";
                if (!(RegularExpressions(pattern, txtUserName.Texts.Trim())))
                {
                    // 不合法
                    txtUserName_lbl.Text = "用户名格式不正确，请重新输入";
                    txtUserName_lbl.ForeColor = Color.Red;
                    picUserName.Visible = false;
                    return;
                }
                else
                {
                    // 合法
                    pattern = "^\\d{11}$";
                    if (RegularExpressions(pattern, txtUserName.Texts.Trim()))
                    {
                        txtUserName_lbl.Text = "用户名不能是11位纯数字";
                        txtUserName_lbl.ForeColor = Color.Red;
                        picUserName.Visible = false;
                        return;
                    }
                    else
                    {
                        txtUserName_lbl.Text = "正在检测用户名是否可用，请稍候...";
                        // Called directly instead of queued, so _userNameExist is final when the
                        // next line reads it. A connectivity failure leaves the flag false and
                        // lets the flow continue.
                        CheckUserNameExist(txtUserName.Texts.Trim());
                        if (_userNameExist) return;
                    }
                    if (string.IsNullOrEmpty(txtPassword.Texts))
                    {
                        txtPassword_lbl.Text = "密码不能为空";
                        txtPassword_lbl.ForeColor = Color.Red;
                        picPwd.Visible = false;
                        return;
                    }
                    else
                    {
                        if (txtPassword.Texts.Length < 6 || txtPassword.Texts.Length > 16)
                        {
                            txtPassword_lbl.Text = "密码长度不正确，请重新输入";
                            txtPassword_lbl.ForeColor = Color.Red;
                            picPwd.Visible = false;
                            return;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(txtPwdCon.Texts))
                            {
                                txtPwdCon_lbl.Text = "确认密码不能为空";
                                txtPwdCon_lbl.ForeColor = Color.Red;
                                picPwdCon.Visible = false;
                                return;
                            }
                            else
                            {
                                if (txtPwdCon.Texts != txtPassword.Texts)
                                {
                                    txtPwdCon_lbl.Text = "两次输入密码不一致";
                                    txtPwdCon_lbl.ForeColor = Color.Red;
                                    picPwdCon.Visible = false;
                                    return;
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(txtRealName.Texts.Trim()))
                                    {
                                        txtRealName_lbl.Text = "真实姓名不能为空";
                                        txtRealName_lbl.ForeColor = Color.Red;
                                        picRealName.Visible = false;
                                        return;
                                    }
                                    else
                                    {
                                        pattern = "^[\u4e00-\u9fa5A-Za-z_]+$";
                                        if (!RegularExpressions(pattern, txtRealName.Texts.Trim()))
                                        {
                                            txtRealName_lbl.Text = "请输入真实姓名";
                                            txtRealName_lbl.ForeColor = Color.Red;
                                            picRealName.Visible = false;
                                            return;
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(txtCompany.Texts.Trim()))
                                            {
                                                txtCompany_lbl.Text = "请输入单位名称";
                                                txtCompany_lbl.ForeColor = Color.Red;
                                                picCompany.Visible = false;
                                                return;
                                            }
                                            else
                                            {
                                                // Rechecks only when there is no accepted verdict
                                                // for the nickname. If a Leave check already
                                                // returned false, the call is skipped. A null from
                                                // an unfinished background check, or a true from a
                                                // rejection, triggers a fresh synchronous lookup.
                                                if ((!_nickNameExist.HasValue || _nickNameExist.Value) && !string.IsNullOrEmpty(txtNickName.Texts.Trim()))
                                                {
                                                    txtNickName_lbl.Text = "正在检测昵称是否可用，请稍候...";
                                                    // DoEvents lets the waiting message paint before the
                                                    // blocking call below.
                                                    Application.DoEvents();
                                                    CheckNickNameExist(txtNickName.Texts.Trim());
                                                    if (!_nickNameExist.HasValue || _nickNameExist.Value) return;
                                                }

                                                // The recommender uses the inverted flag, so the
                                                // recheck is skipped only once an earlier lookup
                                                // confirmed the account with true.
                                                if ((!_recommenderExist.HasValue || !_recommenderExist.Value) && !string.IsNullOrEmpty(txtRecommender.Texts.Trim()))
                                                {
                                                    picRecommender.Visible = false;
                                                    lblRecommender.Text = "正在检测推荐人账号是否可用...";
                                                    Application.DoEvents();
                                                    CheckRecommenderExist(txtRecommender.Texts.Trim());
                                                    if (!_recommenderExist.HasValue || !_recommenderExist.Value) return;
                                                }

                                            }
                                            // Reached only after every step-one rule above has
                                            // passed.
                                            SetStep2ControlStates();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates a recommender account and stores the verdict in _recommenderExist. It resets
        /// the flag to false, pauses two seconds, then sends a GET to FeedBackURL plus
        /// /ValidateLoginAccount?account= and reads the first element whose local name is Status.
        /// Only the text "200" sets the flag true. An exception yields false with the "enter the
        /// real account" message; being offline keeps false with the network message.
        /// </summary>
        private void CheckRecommenderExist(object p)
        {
            _recommenderExist = false;
            Thread.Sleep(2000);
            string feedbackAddress = UrlConfig.FeedBackURL;
            string sender = (string)p;
            string message = "不能连到服务器，请检查网络是否连通";
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                try
                {

                    string sURL = feedbackAddress + "/ValidateLoginAccount?account=" + sender;

                    HttpRequestHelper httpReq = new HttpRequestHelper();
                    string resultXML = httpReq.GetRequest(sURL);
                    System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(resultXML);
                    // First() throws when no Status element exists. That lands in the catch below
                    // and counts as a rejected account.
                    string StatusNode = root.Descendants().Where(el => el.Name.LocalName == "Status").First().Value;
                    if (StatusNode == "200")
                    {
                        message = "";
                        _recommenderExist = true;
                    }
                    else
                    {
                        message = "请输入推荐人的真实账号";
                        _recommenderExist = false;
                    }
                }
                catch
                {
                    message = "请输入推荐人的真实账号";
                    _recommenderExist = false;
                }
            }
            try
            {
                // The label update is skipped when the form holds no controls.
                if (Controls.Count == 0)
                {
                    return;
                }
                // Invoke marshals to the UI thread when this runs from the pool; the synchronous
                // call from btnNext_Click goes straight to SetMessageInfo5.
                if (InvokeRequired)
                {
                    Invoke(new SetMesage(SetMessageInfo5), new object[] { message });
                }
                else
                {
                    SetMessageInfo5(message);
                }
            }
            finally
            {
            }
        }


        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Returns to step one without clearing any entries or verdict flags, so earlier
            // results still apply when Next is pressed again.
            SetStep1ControlStates();
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            // Final gate before submitting. It checks licence acceptance first, then applies the
            // step-two mobile and email rules in the same order as the Leave handler, with each
            // present value checked synchronously against the server.
            if (!chkAgree.Checked)
            {
                MessageBoxEx.Show("您未接受用友绿色服务桌面使用协议！");
                return;
            }
            if (rdoMobile.Checked && string.IsNullOrEmpty(txtMobile.Texts.Trim()))
            {
                txtMobile_lbl.Text = "手机号码不能为空";
                txtMobile_lbl.ForeColor = Color.Red;
                picMobile.Visible = false;
                return;
            }
            if (!string.IsNullOrEmpty(txtMobile.Texts.Trim()))
            {
                string patternMobile = "[0-9]{11}";
                if (!RegularExpressions(patternMobile, txtMobile.Texts.Trim()))
                {
                    txtMobile_lbl.Text = "请输入正确的手机号码";
                    txtMobile_lbl.ForeColor = Color.Red;
                    picMobile.Visible = false;
                    return;
                }
                else
                {
                    txtMobile_lbl.Text = "正在检测手机号码是否可用，请稍候...";
                    CheckMobileExist(txtMobile.Texts.Trim());
                    // _mobileExist is true only when the server returned a non-200 status. Being
                    // offline leaves it false, so the flow continues until the connectivity check
                    // below refuses to register.
                    if (_mobileExist) return;
                }
            }
            if (rdoEmail.Checked && string.IsNullOrEmpty(txtEmail.Texts.Trim()))
            {
                txtEmail_lbl.Text = "邮箱账号不能为空";
                txtEmail_lbl.ForeColor = Color.Red;
                picEmail.Visible = false;
                return;
            }
            if (!string.IsNullOrEmpty(txtEmail.Texts.Trim()))
            {
                if (!IsEmail(txtEmail.Texts.Trim()))
                {
                    txtEmail_lbl.Text = "请输入正确的邮箱账号";
                    txtEmail_lbl.ForeColor = Color.Red;
                    picEmail.Visible = false;
                    return;
                }
                else
                {
                    txtEmail_lbl.Text = "正在检测邮箱是否可用，请稍候...";
                    CheckEmailExist(txtEmail.Texts.Trim());
                    if (_emailExist) return;
                }
            }

            // Falls back to a new ProductData when the auth service has none, so the service code,
            // enterprise name and version come from its defaults.
            var productData = EnterpriseAuthService.ProductData ?? new EnterpriseAuth.Interface.ProductData();
            UserInfo userInfo = new UserInfo();
            // Every user-entered field is trimmed except the password, matching how the Leave
            // handler validated them.
            userInfo.UserName = txtUserName.Texts.Trim();
            userInfo.Password = txtPassword.Texts;
            userInfo.Name = txtRealName.Texts.Trim();
            userInfo.Comname2 = txtCompany.Texts.Trim();
            userInfo.NickName = txtNickName.Texts.Trim();
            userInfo.Mobile = txtMobile.Texts.Trim();
            userInfo.Email = txtEmail.Texts.Trim();
            userInfo.Recommender = txtRecommender.Texts.Trim();
            userInfo.Servicesign = productData.ServiceCode;
            userInfo.Comname = productData.EnterpriseName;
            userInfo.U8Version = productData.ProductVersion;
            userInfo.iSDVersion = ClientConfig.iSDVersion.ToString();
            // ChooseEmail tells the server which verification route was picked. Step three later
            // shows the matching panel based on the same radio button.
            if (rdoEmail.Checked) userInfo.ChooseEmail = true;
            else userInfo.ChooseEmail = false;

            FeedBackService fbSvc = new FeedBackService();
            string feedbackAddress = UrlConfig.FeedBackURL;
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                // userInfo is passed by ref, so the service call can write back into it.
                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.Registry, feedbackAddress, ref userInfo);
                // CheckU8Status turns the status code into text. Throughout this form, an empty
                // string means success.
                string resultstr = FeedBackService.CheckU8Status(result);
                if (resultstr != "")
                {
                    MessageBoxEx.Show("注册失败！" + resultstr);
                }
                else SetStep3ControlStates();

            }
            else
            {
                MessageBoxEx.Show("离线状态不能注册！");
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Automatic login happens only after a successful registration, while step three is
            // showing, and only when btnLogin_Click set _closeLogin. The credentials come straight
            // from the step-one text boxes, with the password untrimmed as it was registered.
            if (pnlStep3.Visible && _closeLogin)
            {
                string userName = txtUserName.Texts.Trim();
                string userPwd = txtPassword.Texts;
               
                    UserSelectService.SelectUser(userName, userPwd);
            }
        }
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Setting the flag before Close lets OnClosed tell this exit apart from Escape or the
            // frame's close button.
            _closeLogin = true;
            this.Close();
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Clears the stored SMS code first so a code from an earlier request can no longer
            // match in btnSubmitCode_Click. It then asks the server to send a new code to the
            // entered mobile for this user name.
            SmsService.SmsAuthcode = string.Empty;
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = txtUserName.Texts.Trim();
            userInfo.Mobile = txtMobile.Texts.Trim();
            string feedbackAddress = UrlConfig.FeedBackURL;
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                FeedBackService fbSvc = new FeedBackService();
                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.Mobiletionotif, feedbackAddress, ref userInfo);
                string resultstr = FeedBackService.CheckU8Status(result);
                if (resultstr != "")
                {
                    MessageBoxEx.Show("验证码发送失败！错误信息：" + resultstr, "提示信息");
                    return;
                }
                else
                {
                    MessageBoxEx.Show("验证码发送成功！", "提示信息");
                    // Showing the tip starts the 60-tick countdown through
                    // lblReSendCodeTip_VisibleChanged, which also hides this button.
                    lblReSendCodeTip.Visible = true;
                }
            }
            else
            {
                MessageBoxEx.Show("网络不通，验证码发送失败！", "提示信息");
            }
        }
        private void btnSubmitCode_Click(object sender, EventArgs e)
        {
            // The entry must be exactly six digits, the stored SmsService.SmsAuthcode must also be
            // six digits, and the two must be equal. When no code has been stored, the second
            // pattern fails and the user gets the "incorrect code" message.
            string pattern = "^\\d{6}$";
            if (!RegularExpressions(pattern, txtCode.Texts.Trim()))
            {
                MessageBoxEx.Show("验证码格式不正确！");
                return;
            }
            else if (RegularExpressions(pattern, SmsService.SmsAuthcode) && SmsService.SmsAuthcode == txtCode.Texts.Trim())
            {
                UserInfo userInfo = new UserInfo();
                userInfo.UserName = txtUserName.Texts.Trim();
                userInfo.Mobile = txtMobile.Texts.Trim();
                string feedbackAddress = UrlConfig.FeedBackURL;
                if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
                {
                    FeedBackService fbSvc = new FeedBackService();
                    // Once the codes match, the server is asked to mark the mobile as verified. On
                    // success the form closes without logging in, because _closeLogin is still
                    // false here.
                    int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.Modifymobilestate, feedbackAddress, ref userInfo);
                    string resultstr = FeedBackService.CheckU8Status(result);
                    if (resultstr != "")
                    {
                        MessageBoxEx.Show("手机验证失败！错误信息：" + resultstr, "提示信息");
                        return;
                    }
                    else
                    {
                        MessageBoxEx.Show("手机验证成功！", "提示信息");
                        this.Close();
                    }
                }
                else
                {
                    MessageBoxEx.Show("网络不通，手机验证失败！", "提示信息");
                }
            }
            else
            {
                MessageBoxEx.Show("验证码不正确，请重新输入验证码！", "提示信息");
                return;
            }
        }
        private void btnOpneEmail_Click(object sender, EventArgs e)
        {
            OpenEmailHelper.OpenEmail(txtEmail.Texts.Trim());
        }
        private void lblSendEmail_Click(object sender, EventArgs e)
        {
            // Requests another verification email for the registered user name, real name and
            // address. The link label is disabled during the countdown, so this cannot run again
            // until the countdown ends.
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = txtUserName.Texts.Trim();
            userInfo.Name = txtRealName.Texts.Trim();
            userInfo.Email = txtEmail.Texts.Trim();
            string feedbackAddress = UrlConfig.FeedBackURL;
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                FeedBackService fbSvc = new FeedBackService();
                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.ActTypeEmail, feedbackAddress, ref userInfo);
                string resultstr = FeedBackService.CheckU8Status(result);
                if (resultstr != "")
                {
                    MessageBoxEx.Show("验证邮件发送失败！错误信息：" + resultstr);
                }
                else
                {
                    MessageBoxEx.Show("验证邮件发送成功！");
                    // Showing the tip starts the countdown that disables the resend link.
                    lblReSendEmailTip.Visible = true;
                }
            }
            else
            {
                MessageBoxEx.Show("网络不通，发送邮件失败！");
            }
        }
        private void lblReSendEmailTip_VisibleChanged(object sender, EventArgs e)
        {
            if (lblReSendEmailTip.Visible)
            {
                // Becoming visible starts a fresh 60-tick countdown and disables the resend link.
                // Being hidden again, which timer1_Tick does at zero, stops the timer and restores
                // the link and its hand cursor.
                iCount = 60;
                timer1.Enabled = true;
                lblSendEmail.Enabled = false;
                lblSendEmail.Cursor = Cursors.Default;
            }
            else
            {
                timer1.Enabled = false;
                lblSendEmail.Enabled = true;
                lblSendEmail.Cursor = Cursors.Hand;
            }
            
        }
        private void lblReSendCodeTip_VisibleChanged(object sender, EventArgs e)
        {
            if (lblReSendCodeTip.Visible)
            {
                // Same countdown for SMS. btnGetCode is hidden rather than disabled, and the tip
                // label sits at nearly the same position in the panel.
                iCount = 60;
                timer1.Enabled = true;
                btnGetCode.Visible =false;
            }
            else
            {
                timer1.Enabled = false;
                btnGetCode.Visible = true;
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With timer1 at 1000 ms, a fresh countdown shows 60, 59 and so on down to 1 over
            // sixty ticks. On the sixty-first tick iCount is 0, so both tips are hidden and their
            // VisibleChanged handlers stop the timer. Both labels receive the same text, but only
            // the visible one is seen.
            if (iCount <= 0)
            {
                lblReSendEmailTip.Text = "";
                lblReSendEmailTip.Visible = false;
                lblReSendCodeTip.Text = "";
                lblReSendCodeTip.Visible = false;
                return;
            }
            lblReSendEmailTip.Text = iCount.ToString() + "秒后可重发...";
            lblReSendCodeTip.Text = iCount.ToString() + "秒后可重发...";
            iCount--;
        }
        private void lblSendEmail_MouseEnter(object sender, EventArgs e)
        {
            lblSendEmail.ForeColor = Color.FromArgb(101, 173, 234);
        }
        private void lblSendEmail_MouseLeave(object sender, EventArgs e)
        {
            lblSendEmail.ForeColor = Color.FromArgb(34, 148, 229);
        }
        private void txtCode_Enter(object sender, EventArgs e)
        {
            picTip.Visible = true;
            lblTip.Visible = true;
        }
        private void txtCode_Leave(object sender, EventArgs e)
        {
            picTip.Visible = false;
            lblTip.Visible = false;
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the licence HTML file from the application folder through the shell's default
            // handler for .htm files.
            Process.Start(Application.StartupPath + "\\iSD用友绿色服务桌面软件用户许可协议.htm");
        }
        private void rdoMobile_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler clears the other option when its own becomes checked, keeping the two
            // verification routes mutually exclusive.
            if (rdoMobile.Checked)
                this.rdoEmail.Checked = false;
        }
        private void rdoEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoEmail.Checked)
                this.rdoMobile.Checked = false;
        }
        #endregion

        #region 方法区

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter moves focus to the next control instead of activating a button, and Escape
            // closes the form. Returning true marks the key as handled, so child controls never
            // see it; all other keys go to the base class.
            switch (keyData)
            {
                case Keys.Enter:
                    SendKeys.Send("{tab}");
                    return true;

                case Keys.Escape:
                    this.Close();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 正则表达式
        /// </summary>
        /// <param name="pattern">公式</param>
        /// <param name="Txt">字符串</param>
        /// <returns>true为包含</returns>
        private bool RegularExpressions(string pattern, string Txt)
        {
            // Reports whether the pattern matches anywhere in the text. Whole-string checks rely
            // on the pattern carrying ^ and $, as the user name and code patterns do.
            bool result = false;
            Match Get_Match = Regex.Match(Txt, pattern);
            if (!Get_Match.Success)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 验证邮箱地址
        /// </summary>
        /// <param name="sName">邮箱</param>
        /// <returns></returns>
        private bool IsEmail(string sName)
        {
            bool isExist = Regex.IsMatch(sName.Trim(), @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$");
            return isExist;
        }

        /// <summary>
        /// 判断是否为整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsNumeric(string str)
        {
            // Returns false for null or empty text, and true only when every character passes
            // Char.IsNumber, which also accepts non-ASCII digits such as full-width ones.
            if (str == null || str.Length == 0) return false;
            foreach (char t in str)
            {
                if (!Char.IsNumber(t))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 检验用户名是否已存在
        /// </summary>
        /// <param name="sender">用户名</param>
        private void CheckUserNameExist(object sender)
        {
            // Same shape as the other three Check* methods. It resets the flag to false and asks
            // the server through U8UserInvokeSerivce. Status 200 counts as available with an empty
            // message; any other status counts as taken and uses the text from CheckU8Status. The
            // message then goes to the matching SetMessageInfo method, through Invoke when running
            // on a pool thread.
            _userNameExist = false;
            string feedbackAddress = UrlConfig.FeedBackURL;
            string sender_ = (string)sender;
            string message = "不能连到服务器，请检查网络是否连通";
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                FeedBackService fbSvc = new FeedBackService();
                UserInfo ui = new UserInfo();
                ui.UserName = sender_;

                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.isexist, feedbackAddress, ref ui);

                if (result == 200)
                {
                    message = "";
                }
                else
                {
                    message = FeedBackService.CheckU8Status(result);

                    // Only a non-200 reply sets the flag. Being offline keeps it false and shows
                    // the network message instead.
                    _userNameExist = true;
                }

            }
            try
            {
                if (Controls.Count == 0)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new SetMesage(SetMessageInfo), new object[] { message });
                }
                else
                {
                    SetMessageInfo(message);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// 检验昵称是否已存在
        /// </summary>
        /// <param name="sender">昵称</param>
        private void CheckNickNameExist(object sender)
        {
            // Set to false here rather than null, so once this returns btnNext_Click sees a
            // finished verdict even when the server could not be reached.
            _nickNameExist = false;
            string feedbackAddress = UrlConfig.FeedBackURL;
            string sender_ = (string)sender;
            string message = "不能连到服务器，请检查网络是否连通";
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {

                FeedBackService fbSvc = new FeedBackService();
                UserInfo ui = new UserInfo();
                ui.NickName = sender_;

                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.NickNameExist, feedbackAddress, ref ui);

                if (result == 200)
                {
                    message = "";
                }
                else
                {
                    message = FeedBackService.CheckU8Status(result);

                    _nickNameExist = true;
                }

            }
            try
            {
                if (Controls.Count == 0)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new SetMesage(SetMessageInfo3), new object[] { message });
                }
                else
                {
                    SetMessageInfo3(message);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// 检验Email是否已存在
        /// </summary>
        /// <param name="sender">邮箱</param>
        private void CheckEmailExist(object sender)
        {
            // Uses the EmailExist method. The result drives the email label through
            // SetMessageInfo2 and sets the _emailExist flag read by btnAgree_Click.
            _emailExist = false;
            string feedbackAddress = UrlConfig.FeedBackURL;
            string sender_ = (string)sender;
            string message = "不能连到服务器，请检查网络是否连通";

            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                FeedBackService fbSvc = new FeedBackService();
                UserInfo ui = new UserInfo();
                ui.Email = sender_;

                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.EmailExist, feedbackAddress, ref ui);

                if (result == 200)
                {
                    message = "";
                }
                else
                {
                    message = FeedBackService.CheckU8Status(result);

                    _emailExist = true;
                }

            }
            try
            {
                if (Controls.Count == 0)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new SetMesage(SetMessageInfo2), new object[] { message });
                }
                else
                {
                    SetMessageInfo2(message);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// 检验手机号码是否已存在
        /// </summary>
        /// <param name="sender">手机号码</param>
        private void CheckMobileExist(object sender)
        {
            // Uses the Mobilecodecheck method. The result drives the mobile label through
            // SetMessageInfo4 and sets the _mobileExist flag read by btnAgree_Click.
            _mobileExist = false;
            string feedbackAddress = UrlConfig.FeedBackURL; 
            string sender_ = (string)sender;
            string message = "不能连到服务器，请检查网络是否连通";
            if (SystemInfoHelper.IsInternetConnected(feedbackAddress))
            {
                FeedBackService fbSvc = new FeedBackService();
                UserInfo ui = new UserInfo();
                ui.Mobile = sender_;

                int result = fbSvc.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.Mobilecodecheck, feedbackAddress, ref ui);

                if (result == 200)
                {
                    message = "";
                }
                else
                {
                    message = FeedBackService.CheckU8Status(result);

                    _mobileExist = true;
                }

            }
            try
            {
                if (Controls.Count == 0)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new SetMesage(SetMessageInfo4), new object[] { message });
                }
                else
                {
                    SetMessageInfo4(message);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// 设置账户检测时给出的提示信息
        /// </summary>
        private void SetMessageInfo(object sender)
        {
            // An empty message means the check passed and shows the check mark. Any text,
            // including the network error, is shown in red with the mark hidden. SetMessageInfo2
            // to SetMessageInfo5 apply the same rule to the email, nickname, mobile and
            // recommender rows.
            txtUserName_lbl.Text = (string)sender;

            if (string.IsNullOrEmpty(txtUserName_lbl.Text))
            {
                picUserName.Visible = true;
            }
            else
            {
                txtUserName_lbl.ForeColor = Color.Red;
                picUserName.Visible = false;
            }

        }

        private void SetMessageInfo2(object sender)
        {
            txtEmail_lbl.Text = (string)sender;
            if (string.IsNullOrEmpty(txtEmail_lbl.Text))
            {
                picEmail.Visible = true;
            }
            else
            {
                txtEmail_lbl.ForeColor = Color.Red;
                picEmail.Visible = false;
            }
        }

        private void SetMessageInfo3(object sender)
        {
            txtNickName_lbl.Text = (string)sender;
            if (string.IsNullOrEmpty(txtNickName_lbl.Text))
            {
                picNickName.Visible = true;
            }
            else
            {
                txtNickName_lbl.ForeColor = Color.Red;
                picNickName.Visible = false;
            }
        }

        private void SetMessageInfo4(object sender)
        {
            txtMobile_lbl.Text = (string)sender;
            if (string.IsNullOrEmpty(txtMobile_lbl.Text))
            {
                picMobile.Visible = true;
            }
            else
            {
                txtMobile_lbl.ForeColor = Color.Red;
                picMobile.Visible = false;
            }
        }

        private void SetMessageInfo5(object sender)
        {
            lblRecommender.Text = (string)sender;
            if (string.IsNullOrEmpty(lblRecommender.Text))
            {
                picRecommender.Visible = true;
            }
            else
            {
                lblRecommender.ForeColor = Color.Red;
                picRecommender.Visible = false;
            }
        }

        private void SetStep1ControlStates()
        {
            // Each SetStep method shows one panel, hides the other two, swaps the step banner
            // image and highlights the matching step caption in green. Changing pnlStep1's
            // visibility also resizes the window through pnlStep1_VisibleChanged.
            pnlStep1.Visible = true;
            pnlStep2.Visible = false;
            pnlStep3.Visible = false;
            picCurrentStep.Image = Properties.Resources.注册TAB标签1;
            lblStep1.ForeColor = Color.FromArgb(0, 135, 0);
            lblStep2.ForeColor = Color.FromArgb(136, 136, 136);
            lblStep3.ForeColor = Color.FromArgb(136, 136, 136);

            pnlStep1.Focus();
            btnNext.Focus();
        }

        private void SetStep2ControlStates()
        {
            pnlStep1.Visible = false;
            pnlStep2.Visible = true;
            pnlStep3.Visible = false;
            picCurrentStep.Image = Properties.Resources.注册TAB标签2; 
            lblStep1.ForeColor = Color.FromArgb(136, 136, 136);
            lblStep2.ForeColor = Color.FromArgb(0, 135, 0);
            lblStep3.ForeColor = Color.FromArgb(136, 136, 136);
            // The red asterisk moves to the row that step one's radio buttons made mandatory. A
            // leftover "cannot be empty" error on the field that is now optional is cleared, for
            // example after going back and switching from email to mobile.
            if (rdoMobile.Checked)
            {
                label3.Visible = true;
                label6.Visible = false;
                if(txtEmail_lbl.Text.Contains("不能为空"))
                    txtEmail_lbl.Text = string.Empty;
            }
            else
            {
                label3.Visible = false;
                label6.Visible = true;
                if (txtMobile_lbl.Text.Contains("不能为空"))
                    txtMobile_lbl.Text = string.Empty;
            }
            pnlStep2.Focus();
            btnPrevious.Focus();
        }

        private void SetStep3ControlStates()
        {
            pnlStep1.Visible = false;
            pnlStep2.Visible = false;
            pnlStep3.Visible = true;
            picCurrentStep.Image = Properties.Resources.注册TAB标签3; 
            lblStep1.ForeColor = Color.FromArgb(136, 136, 136); 
            lblStep2.ForeColor = Color.FromArgb(136, 136, 136);
            lblStep3.ForeColor = Color.FromArgb(0, 135, 0);
            // User names over 16 characters are shortened for display: a 20-character name shows
            // its first 16 characters followed by "...", while the tooltip keeps the full name.
            if (txtUserName.Texts.Trim().Length > 16) lblShowUserName.Text = txtUserName.Texts.Trim().Substring(0, 16) + "...";
            else lblShowUserName.Text = txtUserName.Texts.Trim();
            toolTip1.SetToolTip(lblShowUserName, txtUserName.Texts.Trim());
            // Only the panel for the chosen verification route is shown, filled with the number or
            // address that was registered.
            if (rdoMobile.Checked)
            {
                pnlStep3_Mobile.Visible = true;
                pnlStep3_Email.Visible = false;
                lblShowMobile.Text = txtMobile.Texts.Trim();
            }
            else
            {
                pnlStep3_Mobile.Visible = false;
                pnlStep3_Email.Visible = true;
                lblShowEmail.Text = txtEmail.Texts.Trim();
            }
        }

        #endregion
    }
}
