/*
 * Backs the profile dialog in which the signed-in user edits personal details, changes the
 * password, views enterprise product data and manages linked U8 accounts. Four left-hand tab
 * headers each show one of four stacked panels, and btnSubmit acts on whichever of the person or
 * password panels is visible. Load fills the controls from the cached UserData of
 * IUserSelectService and from the ProductData of IEnterpriseAuthService, and records each editable
 * value in a str_ baseline field. A successful submit writes the changes back into that same
 * cached UserData object. Offline users get read-only fields and a disabled submit, and the
 * linked-account grid loads only when its panel is shown while online.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;
using ServiceDesktop.U8Login;

namespace ServiceDesktop.AccountManagement
{
    public partial class UUPersonInfo : FormBaseEx
    {
        /// <summary>
        /// Set only in FormClosing, so imgHead is null until the form closes and then holds
        /// whatever picHead showed at that moment, whether or not the user submitted.
        /// </summary>
        private Image _imgHead;
        public Image imgHead
        {
            get { return _imgHead; }
        }

        /// <summary>
        /// Baselines of the editable profile fields, taken in Load after the text boxes are filled
        /// and re-taken for mobile and email in reFreshEmailAndMobile. The MouseLeave handlers
        /// compare against them. They stay "" when the user is offline, because Load returns before
        /// assigning them.
        /// </summary>
        private string str_Nick = "";
        private string str_Mobile = "";
        private string str_RealName = "";
        private string str_Company = "";
        private string str_Email = "";
        private string str_QQ = "";
        private string str_Wechat = "";
        private string str_Department = "";
        private string str_Job = "";
        private string str_Role = "";
        /// <summary>
        /// JPEG bytes of a newly chosen 128x128 avatar. It stays null until the user picks a
        /// picture, and btnSubmit uploads it only when it is non-empty.
        /// </summary>
        private byte[] bHeadPic;
        private WorkItem _workItem;
        private IUserSelectService _userSelectService = null;
        private IEnterpriseAuthService _enterpriseAuthService = null;

        /// <summary>
        /// Both services are resolved once from the WorkItem and reused for the form's lifetime.
        /// IU8BindingService, by contrast, is fetched on each use.
        /// </summary>
        public UUPersonInfo(WorkItem workItem)
        {
            InitializeComponent();
            _workItem = workItem;
            _userSelectService = workItem.Services.Get<IUserSelectService>();
            _enterpriseAuthService = workItem.Services.Get<IEnterpriseAuthService>();
            // Wired here rather than in the designer. Clicks on the link column are handled by
            // gridBinding_CellContentClick.
            gridBinding.CellContentClick += new DataGridViewCellEventHandler(gridBinding_CellContentClick);
        }

        private void UUPersonInfo_Load(object sender, EventArgs e)
        {
            this.Hide();
            this.Show();

            // A missing ProductData is replaced by an empty one, so the enterprise labels below
            // show empty or null text instead of failing.
            ProductData _pd = _enterpriseAuthService.ProductData ?? new ProductData();
            txtEnterpriceName.Text = _pd.EnterpriseName;
            txtUSBKey.Text = _pd.USBKey;
            // The code is shown in groups of four, four and the remainder. For example,
            // "123456789012" becomes "1234 5678 9012". A null code leaves the label untouched.
            string temp = _pd.ServiceCode;
            if (temp != null)
            {
                if (temp.Length > 0)
                {
                    string temp1 = temp.Substring(0, 4);
                    string temp2 = temp.Substring(4, 4);
                    string temp3 = temp.Substring(8, temp.Length - 8);
                    string strTemp = temp1 + " " + temp2 + " " + temp3;
                    txtServiceCode.Text = strTemp;
                }
                else
                {
                    txtServiceCode.Text = _pd.ServiceCode;
                }
            }

            // The tooltips repeat the full label text, because the fixed-width labels (200 px) can
            // cut off long values.
            toolTip1.SetToolTip(txtEnterpriceName, txtEnterpriceName.Text);
            toolTip1.SetToolTip(txtUSBKey, txtUSBKey.Text);
            toolTip1.SetToolTip(txtServiceCode, txtServiceCode.Text);

            // Only an online user gets a refreshed head picture and loaded profile data. Every
            // other state takes the read-only branch and returns early.
            if (_userSelectService.CurrentState == UserState.Online)
            {

                // The avatar cache is the file mhead.jpg in a per-user folder under
                // PathConfig.UULogin. imageTextButton2_Click writes its preview to mhead_temp.jpg
                // in the same folder.
                string sHeadPath = Path.Combine(PathConfig.UULogin, _userSelectService.CurrentUser.UserName + "\\mhead.jpg");
                if (File.Exists(sHeadPath))
                {
                    Image img1 = null;
                    // The image being replaced is held so it can be disposed after the swap,
                    // unless it compares equal to the default resource image.
                    if (picHead.Image != Properties.Resources.Header_pic)
                    {
                        img1 = picHead.Image;
                    }

                    // The image is read through a stream, and the stream is closed once the image
                    // is assigned.
                    FileStream fs = new FileStream(sHeadPath, FileMode.Open, FileAccess.Read);
                    picHead.Image = Image.FromStream(fs);
                    fs.Close();
                    fs.Dispose();
                    if (img1 != null) img1.Dispose();
                }
                else
                {
                    // When no cached avatar file exists, the picture falls back to the default
                    // resource and the previous image is disposed.
                    if (picHead.Image != Properties.Resources.Header_pic)
                    {
                        Image img1 = picHead.Image;
                        picHead.Image = Properties.Resources.Header_pic;
                        img1.Dispose();
                    }
                }
            }
            else
            {
                // Offline mode: every editable box becomes read-only, the avatar controls are
                // disabled, the verify links are hidden and submit is disabled.
                txtOldPassword.ReadOn = true;
                txtNewPassword.ReadOn = true;
                txtConfigPassword.ReadOn = true;
                txtNick.ReadOn = true;
                txtMobile.ReadOn = true;
                txtEmail.ReadOn = true;
                txtCompany.ReadOn = true;
                txtRealName.ReadOn = true;
                txtQQ.ReadOn = true;
                txtWechat.ReadOn = true;
                txtDepartment.ReadOn = true;
                txtJob.ReadOn = true;
                txtRole.ReadOn = true;
                picHead.Enabled = false;
                imageTextButton2.Enabled = false;
                lblEmailTip1.Visible = false;
                lblEmailTip2.Visible = false;
                lblMobileTip1.Visible = false;
                lblMobileTip2.Visible = false;
                btnSubmit.Enabled = false;
                // Returning here skips loading the user data, so the profile and password boxes
                // stay empty and the str_ baselines keep their initial "".
                return;
            }

            // A null CurrentUser falls back to an empty UserData. The same user name fills both
            // the person panel and the password panel.
            UserData _userData = _userSelectService.CurrentUser ?? new UserData();
            txtUserId.Text = _userData.UserName;
            txtUserName.Text = _userData.UserName;
            txtNick.Text = _userData.NickName;
            str_Nick = _userData.NickName;
            txtMobile.Text = _userData.MobilePhone;
            str_Mobile = _userData.MobilePhone;
            txtEmail.Text = _userData.Email;
            str_Email = _userData.Email;
            txtRealName.Text = _userData.RealName;
            str_RealName = _userData.RealName;
            txtCompany.Text = _userData.EnterpriseName2OfUser;
            str_Company = _userData.EnterpriseName2OfUser;
            txtQQ.Text = _userData.QQ;
            str_QQ = _userData.QQ;
            txtWechat.Text = _userData.Wechat;
            str_Wechat = _userData.Wechat;
            txtDepartment.Text = _userData.Department;
            str_Department = _userData.Department;
            txtJob.Text = _userData.Job;
            str_Job = _userData.Job;
            txtRole.Text = _userData.Role;
            str_Role = _userData.Role;
            // A verified email is locked (ReadOn) and its link offers "[修改]" in blue. An
            // unverified one stays editable, with a red status and a green "[验证]" link. The colors
            // must match the hover handlers and reFreshEmailAndMobile, which restore these same
            // values.
            if (_userData.IsEmailValidate)
            {
                lblEmailTip1.Text = "已验证";
                lblEmailTip1.ForeColor = Color.FromArgb(153, 153, 153);
                lblEmailTip2.Text = "[修改]";
                lblEmailTip2.ForeColor = Color.FromArgb(34, 148, 229);
                this.txtEmail.ReadOn = true;
            }
            else
            {
                lblEmailTip1.Text = "未验证";
                lblEmailTip1.ForeColor = Color.FromArgb(255, 0, 0);
                lblEmailTip2.Text = "[验证]";
                lblEmailTip2.ForeColor = Color.FromArgb(0, 153, 0);
                this.txtEmail.ReadOn = false;
            }
            // The mobile number follows the same verified or unverified rules as the email above.
            if (_userData.IsMobileValidate)
            {
                lblMobileTip1.Text = "已验证";
                lblMobileTip1.ForeColor = Color.FromArgb(153, 153, 153);
                lblMobileTip2.Text = "[修改]";
                lblMobileTip2.ForeColor = Color.FromArgb(34, 148, 229);
                this.txtMobile.ReadOn = true;
            }
            else
            {
                lblMobileTip1.Text = "未验证";
                lblMobileTip1.ForeColor = Color.FromArgb(255, 0, 0);
                lblMobileTip2.Text = "[验证]";
                lblMobileTip2.ForeColor = Color.FromArgb(0, 153, 0);
                this.txtMobile.ReadOn = false;
            }

            // The title changes only on the online path. Offline users keep the designer title.
            this.Text = "用户信息修改";
        }

        /// <summary>
        /// Intercepts keys before the focused control sees them, so these two keys behave the same
        /// in every child control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    if (msg.HWnd == txtConfigPassword.Handle)
                    {
                    }
                    // Enter always moves focus forward as Tab would, including inside
                    // txtConfigPassword. Returning true consumes the key, so Enter never triggers
                    // a submit.
                    SendKeys.Send("{tab}");
                    return true;
                // Escape closes the form without setting DialogResult.
                case Keys.Escape:
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Each tab handler shows exactly one of the four overlapping 374x395 panels and marks
        /// exactly one header as selected. A new tab must update all four handlers in the same way.
        /// </summary>
        private void imagePerson_Click(object sender, EventArgs e)
        {
            panPerson.Visible = true;
            panChangePwd.Visible = false;
            panComInfo.Visible = false;
            panBinding.Visible = false;
            imagePerson.IsSelected = true;
            imageCom.IsSelected = false;
            imageChange.IsSelected = false;
            imageBinding.IsSelected = false;
        }

        private void imageCom_Click(object sender, EventArgs e)
        {
            panPerson.Visible = false;
            panChangePwd.Visible = false;
            panComInfo.Visible = true;
            panBinding.Visible = false;
            imagePerson.IsSelected = false;
            imageCom.IsSelected = true;
            imageChange.IsSelected = false;
            imageBinding.IsSelected = false;
        }

        private void imageChange_Click(object sender, EventArgs e)
        {
            panPerson.Visible = false;
            panChangePwd.Visible = true;
            panComInfo.Visible = false;
            panBinding.Visible = false;
            imagePerson.IsSelected = false;
            imageCom.IsSelected = false;
            imageChange.IsSelected = true;
            imageBinding.IsSelected = false;
        }

        /// <summary>
        /// Making panBinding visible raises its VisibleChanged event, which reloads the
        /// linked-account grid each time this tab is opened.
        /// </summary>
        private void imageBinding_Click(object sender, EventArgs e)
        {
            panPerson.Visible = false;
            panChangePwd.Visible = false;
            panComInfo.Visible = false;
            panBinding.Visible = true;
            imagePerson.IsSelected = false;
            imageCom.IsSelected = false;
            imageChange.IsSelected = false;
            imageBinding.IsSelected = true;
        }

        /// <summary>
        /// 验证Email地址
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        private bool IsEmail(string sName)
        {
            return Regex.IsMatch(sName, @"([a-zA-Z0-9_-])+@([a-zA-Z0-9_-])+(\.[a-zA-Z0-9_-])");
        }

        private void txtOldPassword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 位图转换为byte数组
        /// </summary>
        /// <param name="Bitmap"></param>
        /// <returns></returns>
        private byte[] BitmapToBytes(Bitmap Bitmap)
        {
            // Encodes the bitmap as JPEG in memory and returns the bytes. The method disposes the
            // bitmap it is given, so callers must not use that bitmap afterwards.
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                Bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] byteImage = new Byte[ms.Length];
                byteImage = ms.ToArray();
                // Disposing here releases the image source, such as a file opened through new
                // Bitmap(path), before the bytes are returned.
                Bitmap.Dispose();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// Handles both the change-avatar button and clicks on picHead. The chosen file is reduced
        /// to a 128x128 thumbnail, kept as bytes for the next submit and shown as a preview.
        /// Nothing is sent to the server until btnSubmit runs.
        /// </summary>
        private void imageTextButton2_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            // The dialog starts in My Pictures on drive C:, or on drive D: when only that folder
            // exists. RestoreDirectory puts the process's current directory back after the dialog
            // closes.
            openFileDialog.InitialDirectory = @"C:\My Documents\My Pictures\";
            if (Directory.Exists(@"C:\My Documents\My Pictures\"))
            {
                openFileDialog.InitialDirectory = @"C:\My Documents\My Pictures\";
            }
            else if (Directory.Exists(@"D:\My Documents\My Pictures\"))
            {
                openFileDialog.InitialDirectory = @"D:\My Documents\My Pictures\";
            }
            openFileDialog.FileName = "";
            // The first filter entry is selected by default and accepts .jpg, .jpeg and .png
            // together.
            openFileDialog.Filter = "图片128*128(*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|JPG(*.jpg)|*.jpg|JPEG(*.jpeg)|*.jpeg|PNG(*.png)|*.png";
            DialogResult dr = openFileDialog.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                string strFileName = openFileDialog.FileName;
                // The thumbnail is written to mhead_temp.jpg rather than mhead.jpg, so the cached
                // avatar that Load reads is not overwritten here.
                string sPath = Path.Combine(PathConfig.UULogin, _userSelectService.CurrentUser.UserName + "\\mhead_temp.jpg");
                ImageThumbnail.GetThumbnail(strFileName, sPath, 128, 128);//获得128*128的缩略图

                // BitmapToBytes disposes this Bitmap, which frees the temp file before it is
                // reopened below for the preview.
                bHeadPic = BitmapToBytes(new Bitmap(sPath));//bytes

                
                try
                {
                    Image img1 = null;
                    // The same swap-and-dispose sequence as in Load replaces the preview. Any
                    // failure is logged, and bHeadPic has already been set at this point.
                    if (picHead.Image != Properties.Resources.Header_pic)
                    {
                        img1 = picHead.Image;
                    }
                    FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read);
                    picHead.Image = Bitmap.FromStream(fs);
                    fs.Close();
                    fs.Dispose();
                    if (img1 != null) img1.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error("", ex);
                }
            }
        }

        /// <summary>
        /// Exposes the final picture through imgHead, so a caller can read it after the dialog has
        /// closed.
        /// </summary>
        private void UUPersonInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            _imgHead = picHead.Image;
        }

        /// <summary>
        /// 提交修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Submit acts only when the user is online and the person or password panel is
            // visible. With the enterprise or binding panel showing, it does nothing.
            if (_userSelectService.CurrentState == UserState.Online) //在线状态
            {
                // The validation order is: real name present, real name matching the pattern,
                // company present, at least one of email or mobile, email format, then mobile
                // format. The first failure shows a message and stops the submit.
                if (panPerson.Visible)
                {
                    if (txtRealName.Text.Trim() == "")
                    {
                        MessageBoxEx.Show("真实姓名不能为空！", "提示信息");
                        return;
                    }
                    // The pattern allows only CJK ideographs in U+4E00 to U+9FA5, Latin letters
                    // and underscores. For example, "张三" and "Tom" pass, while "Tom Lee" (space)
                    // and "Tom2" (digit) fail.
                    string pattern = @"^[\u4E00-\u9FA5A-Za-z_]+$";
                    if (!RegularExpressions(pattern, txtRealName.Text.Trim()))
                    {
                        MessageBoxEx.Show("请填写您的真实姓名！", "提示信息");
                        return;
                    }
                    if (txtCompany.Text.Trim() == "")
                    {
                        MessageBoxEx.Show("单位名称不能为空！", "提示信息");
                        return;
                    }
                    string email = txtEmail.Text.Trim();
                    // Either contact is enough. When both are empty, the email message appears
                    // first and the email box gets focus.
                    if (txtMobile.Text.Trim() == "" && email == "")
                    {
                        MessageBoxEx.Show("邮箱不能为空！", "提示信息");
                        txtEmail.Focus();
                        return;
                    }
                    if (email != "")
                    {
                        if (!IsEmail(email))//验证Email
                        {
                            MessageBoxEx.Show("请输入正确的邮箱！", "提示信息");
                            return;
                        }
                    }
                    if (txtEmail.Text.Trim() == "" && txtMobile.Text.Trim() == "")
                    {
                        MessageBoxEx.Show("手机不能为空！", "提示信息");
                        txtMobile.Focus();
                        return;
                    }
                    // An 11-digit number is required: a 1, then 3x, 5x, 8x or 47, then eight
                    // digits. For example, "13812345678" passes, while "12812345678" and the
                    // 10-digit "1381234567" fail. An empty mobile skips this check.
                    Match math = Regex.Match(txtMobile.Text.Trim(), "^(1(([358][0-9])|(47)|[8][01236789]))\\d{8}$");
                    if (txtMobile.Text.Trim() != "" && !math.Success)
                    {
                        MessageBoxEx.Show("请输入正确的手机号！", "提示信息");
                        return;
                    }
                    string msgTitle = "修改个人信息";
                    // The identity fields (Uid, UserName, AppToken) come from the cached user. The
                    // editable values are trimmed copies of the text boxes.
                    UserInfo userInfo = new UserInfo();
                    UserData userData = _userSelectService.CurrentUser;
                    userInfo.Uid = userData.UserId;
                    userInfo.UserName = userData.UserName;
                    userInfo.AppToken = userData.AccessToken;
                    userInfo.Name = txtRealName.Text.Trim();
                    userInfo.NickName = txtNick.Text.Trim();
                    userInfo.Comname2 = txtCompany.Text.Trim();
                    userInfo.Email = txtEmail.Text.Trim();
                    userInfo.Mobile = txtMobile.Text.Trim();
                    userInfo.QQ = txtQQ.Text.Trim();
                    userInfo.Wechat = txtWechat.Text.Trim();
                    userInfo.Department = txtDepartment.Text.Trim();
                    userInfo.Job = txtJob.Text.Trim();
                    userInfo.Role = txtRole.Text.Trim();
                    // Product fields use the live ProductData when it is non-empty. Otherwise they
                    // fall back to the values stored on the user, so the server always receives a
                    // service sign, an enterprise name and a version.
                    ProductData _pd = _enterpriseAuthService.ProductData ?? new ProductData();
                    if (!string.IsNullOrEmpty(_pd.ServiceCode))
                        userInfo.Servicesign = _pd.ServiceCode;
                    else
                        userInfo.Servicesign = userData.ServiceCodeOfUser;
                    if (!string.IsNullOrEmpty(_pd.EnterpriseName))
                        userInfo.Comname = _pd.EnterpriseName;
                    else
                        userInfo.Comname = userData.EnterpriseNameOfUser;
                    if (!string.IsNullOrEmpty(_pd.ProductVersion))
                        userInfo.U8Version = _pd.ProductVersion;
                    else
                        userInfo.U8Version = userData.ProductVersionOfUser;
                    // The client version comes from ClientConfig when it is set, otherwise from
                    // the version last stored on the user.
                    if (ClientConfig.iSDVersion != null)
                        userInfo.iSDVersion = ClientConfig.iSDVersion.ToString() ; 
                    else
                        userInfo.iSDVersion = userData.iSDVersionOfUser ; 

                    FeedBackService _FeedBackSerivce = new FeedBackService();
                    string FeedBackURL = UrlConfig.FeedBackURL;
                    // Reachability of the feedback URL is checked first. If it is unreachable, no
                    // request is sent and the user sees the offline message below.
                    if (SystemInfoHelper.IsInternetConnected(FeedBackURL))
                    {
                        // An empty string from CheckU8Status means success. Any other text is the
                        // error shown to the user, and the form stays open.
                        int nStatus = _FeedBackSerivce.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.U8ModifyUser, FeedBackURL, ref userInfo);
                        string sError = ServiceDesktop.AccountManagement.ServiceProxies.FeedBackService.CheckU8Status(nStatus);
                        if (sError != "")
                        {
                            MessageBoxEx.Show(msgTitle + "失败！" + sError);
                        }
                        else
                        {
                            bool bSuccess = true;
                            // The avatar is uploaded only after the profile update succeeds and
                            // only when a new picture was chosen during this session.
                            if (bHeadPic != null && bHeadPic.Length > 0)
                            {
                                userInfo.Avatar = bHeadPic;
                                // userInfo is passed by ref, so the first call may have rewritten
                                // it. These lines restore the identity fields from the cache
                                // before the upload. Email is reset to the previously cached
                                // address, not the one just entered.
                                userInfo.Email = userData.Email;
                                userInfo.UserName = userData.UserName;
                                userInfo.Uid = userData.UserId;
                                userInfo.AppToken = userData.AccessToken;
                                nStatus = _FeedBackSerivce.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.U8UploadAvatar, FeedBackURL, ref userInfo);
                                sError = ServiceDesktop.AccountManagement.ServiceProxies.FeedBackService.CheckU8Status(nStatus);
                                if (sError != "")
                                {
                                    MessageBoxEx.Show(msgTitle + "失败！" + sError);
                                    bSuccess = false;
                                }
                            }
                            // When the avatar upload fails, the cached UserData is left unchanged
                            // and the form stays open, even though the profile call already
                            // succeeded.
                            if (bSuccess)
                            {

                                // Clearing msgTitle means the success message reads only
                                // "修改个人信息成功！".
                                msgTitle = "";
                                // The cache receives the raw text box values without Trim, while
                                // the server received trimmed copies. Service sign, enterprise
                                // name and versions are copied from userInfo, so they hold the
                                // fallback values chosen above.
                                userData.NickName = txtNick.Text;
                                userData.MobilePhone = txtMobile.Text;
                                userData.Email = txtEmail.Text;
                                userData.RealName = txtRealName.Text;
                                if (bHeadPic != null && bHeadPic.Length > 0)
                                    userData.HeadPic = bHeadPic;
                                userData.EnterpriseName2OfUser = txtCompany.Text;
                                userData.QQ = txtQQ.Text;
                                userData.Wechat = txtWechat.Text;
                                userData.Department = txtDepartment.Text;
                                userData.Job = txtJob.Text;
                                userData.Role = txtRole.Text;
                                userData.ServiceCodeOfUser = userInfo.Servicesign;
                                userData.EnterpriseNameOfUser = userInfo.Comname;
                                userData.ProductVersionOfUser = userInfo.U8Version;
                                userData.iSDVersionOfUser = userInfo.iSDVersion;

                                MessageBoxEx.Show(msgTitle + "修改个人信息成功！");
                                // DialogResult OK tells the caller that the profile changed. The
                                // caller can then read imgHead, which FormClosing sets.
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }
                        }
                    }
                    else
                    {
                        // With msgTitle still set, this message reads "离线状态不能修改个人信息！".
                        MessageBoxEx.Show("离线状态不能" + msgTitle + "！");
                    }
                    return;
                }
                // The password checks run in this order: user name, old password present, old
                // password correct, new password present, length, differs from old, matches
                // confirmation.
                if (panChangePwd.Visible)
                {
                    // The user name comes from the read-only txtUserId, which Load fills only on
                    // the online path.
                    string userName = txtUserId.Text;
                    if (userName == "")
                    {
                        MessageBoxEx.Show("用户名不能为空！");
                        return;
                    }
                    string oldPwd = txtOldPassword.Text;
                    if (oldPwd == "")
                    {
                        MessageBoxEx.Show("旧密码不能为空！");
                        return;
                    }
                    UserData userData = _userSelectService.CurrentUser;
                    bool isCorrectPwd;
                    // The old password is checked locally before any request. Hashed caches go
                    // through UserHelper.IsCorrectPassword, and other caches compare plain text.
                    if (userData.IsHashedPwd)
                        isCorrectPwd = UserHelper.IsCorrectPassword(oldPwd, userData);
                    else
                        isCorrectPwd = oldPwd == userData.Password;
                    if (!isCorrectPwd)//验证原来密码
                    {
                        MessageBoxEx.Show("旧密码不正确！");
                        return;
                    }
                    string newPwd = txtNewPassword.Text;
                    string confirmPwd = txtConfigPassword.Text;
                    if (newPwd == "")
                    {
                        MessageBoxEx.Show("新密码不能为空!");
                        return;
                    }
                    // Lengths 6 to 16 are accepted. For example, "abc12" (5) is rejected. The text
                    // boxes also cap input at 16 through MaxLength.
                    if (newPwd.Length < 6 || newPwd.Length > 16)
                    {
                        MessageBoxEx.Show("密码长度应为 6-16 个字符!");
                        return;
                    }
                    // This check comes before the confirmation check, so re-entering the old
                    // password reports "same as old" even when the confirmation also differs.
                    if (oldPwd == newPwd)
                    {
                        MessageBoxEx.Show("新密码与旧密码相同，请重新输入!");
                        return;
                    }
                    if (newPwd != confirmPwd)
                    {
                        MessageBoxEx.Show("新密码与确认密码不符，请重新输入!");
                        return;
                    }
                    // The request carries both passwords, the cached mobile and email, and the
                    // session identity (Uid, AppToken).
                    UserInfo userInfo = new UserInfo();
                    userInfo.UserName = userName;
                    userInfo.Password = newPwd;
                    userInfo.Mobile = userData.MobilePhone;
                    userInfo.Email = userData.Email;
                    userInfo.Oldpassword = oldPwd;
                    userInfo.Uid = userData.UserId;
                    userInfo.AppToken = userData.AccessToken;

                    string FeedBackURL = UrlConfig.FeedBackURL;
                    if (SystemInfoHelper.IsInternetConnected(FeedBackURL))
                    {
                        FeedBackService FeedBackSerivce = new FeedBackService();
                        // The error message includes the numeric status as well as the text
                        // returned by CheckU8Status.
                        int nStatus = FeedBackSerivce.U8UserInvokeSerivce(U8USER_INVOKE_METHOD.U8ModifyPassword, FeedBackURL, ref userInfo);
                        string sError = ServiceDesktop.AccountManagement.ServiceProxies.FeedBackService.CheckU8Status(nStatus);
                        if (sError != "")
                        {
                            MessageBoxEx.Show("修改密码失败！错误代码:" + nStatus.ToString() + ":" + sError);
                        }
                        else
                        {
                            // The cached user gets the new password in memory first, and then a
                            // copy is saved to the per-user folder, which is created if missing.
                            userData.Password = newPwd;
                            string SavePath = Path.Combine(PathConfig.UULogin, userData.UserName);
                            if (!Directory.Exists(SavePath))
                            {
                                Directory.CreateDirectory(SavePath);
                            }
                            // The file name is the user name cut at the first "@", when that "@"
                            // is not the first character. For example, "user@host" gives
                            // "user.dat", while "@x" stays "@x.dat".
                            string userDataName = userData.UserName;
                            int index = userData.UserName.IndexOf("@");
                            if (index > 0)
                                userDataName = userDataName.Substring(0, index);
                            userDataName += ".dat";
                            string fileName = Path.Combine(SavePath, userDataName);
                            // The cache is cloned so that the encryption below changes only the
                            // saved copy, leaving the in-memory password untouched.
                            UserData ud = userData.SerializeClone();
                            // The password is written encrypted, keyed by the user name, only when
                            // SavePassword is set. Otherwise an empty password is saved.
                            if (ud.SavePassword)
                                ud.Password = DataHelper.Encrypt(ud.Password, userData.UserName);
                            else
                                ud.Password = "";
                            ud.SerializeFile(fileName);

                            MessageBoxEx.Show("密码修改成功！");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("不能离线修改密码!");
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// 正则表达式验证
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="Txt"></param>
        /// <returns></returns>
        private bool RegularExpressions(string pattern, string Txt)
        {
            // Returns the Success value of a single Regex.Match. The pattern must supply its own ^
            // and $ anchors if the whole text is to be checked.
            bool flag = false;
            Match m = Regex.Match(Txt, pattern);
            if (!m.Success)//验证失败
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        private void btnCancel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult Cancel lets the caller tell cancelling apart from a successful submit,
            // which sets OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtMobile_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtMobile_MouseLeave(object sender, EventArgs e)
        {
            if (txtMobile.Text == str_Mobile)
            {
                return;
            }
            else
            {

            }
        }

        private void txtNick_MouseLeave(object sender, EventArgs e)
        {
            if (txtNick.Text == str_Nick)
            {
                return;
            }
            else
            {
            }
        }

        private void txtRealName_MouseLeave(object sender, EventArgs e)
        {
            if (txtRealName.Text == str_RealName)
            {
                return;
            }
            else
            {
            }
        }

        private void txtConfigPassword_MouseLeave(object sender, EventArgs e)
        {
            if (txtConfigPassword.Text == "")
            {
                return;
            }
            else
            {
            }
        }

        private void txtNewPassword_MouseLeave(object sender, EventArgs e)
        {
            if (txtNewPassword.Text == "")
            {
                return;
            }
            else
            {
            }
        }

        private void txtCompany_MouseLeave(object sender, EventArgs e)
        {
            if (txtCompany.Text == str_Company)
            {
                return;
            }
            else
            {
            }
        }

        private void txtEmail_MouseLeave(object sender, EventArgs e)
        {
            if (txtEmail.Text == str_Email)
            {
                return;
            }
            else
            {
            }
        }

        private void txtQQ_MouseLeave(object sender, EventArgs e)
        {
            if (txtQQ.Text == str_QQ)
            {
                return;
            }
            else
            {
            }
        }

        private void txtWechat_MouseLeave(object sender, EventArgs e)
        {
            if (txtWechat.Text == str_Wechat)
            {
                return;
            }
            else
            {
            }
        }

        private void txtDepartment_MouseLeave(object sender, EventArgs e)
        {
            if (txtDepartment.Text == str_Department)
            {
                return;
            }
            else
            {
            }
        }

        private void txtJob_MouseLeave(object sender, EventArgs e)
        {
            if (txtJob.Text == str_Job)
            {
                return;
            }
            else
            {
            }
        }

        private void txtRole_MouseLeave(object sender, EventArgs e)
        {
            if (txtRole.Text == str_Role)
            {
                return;
            }
            else
            {
            }
        }

        #region Unuse
        private void txtQQ_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtWechat_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtDepartment_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtJob_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtRole_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void chkAdmin_CheckedChanged(object sender, bool isChecked)
        {

        }

        private void imagePerson_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The event fires on both show and hide, but only showing triggers a reload, so the grid
        /// is refreshed on every visit to this tab.
        /// </summary>
        private void panBinding_VisibleChanged(object sender, EventArgs e)
        {
            if (panBinding.Visible)
            {
                LoadBoundAccounts();
            }
        }

        /// <summary>
        /// 获取绑定的U8账号并显示。
        /// </summary>
        private void LoadBoundAccounts()
        {
            // Offline users keep whatever rows the grid already holds, which is none unless a
            // previous load filled it.
            if (_userSelectService.CurrentState != UserState.Online)
                return;

            try
            {
                // Clearing first keeps repeated tab visits from duplicating rows.
                gridBinding.Rows.Clear();

                // Any exception, from resolving the service or from the call, is logged and the
                // form keeps running. In that case the grid may be empty.
                IU8BindingService service = _workItem.Services.Get<IU8BindingService>();
                List<U8Account> accounts = service.GetBoundU8Accounts(this._userSelectService.CurrentUser.UserName);
                if (accounts != null && accounts.Count > 0)
                {
                    foreach (U8Account account in accounts)
                    {
                        // Cell order follows the designer columns (type, user, service code,
                        // action). The fourth value is the link text that
                        // gridBinding_CellContentClick reacts to.
                        gridBinding.Rows.Add(new object[] { "U8", account.UserID, account.ServiceSign, "删除" });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("显示绑定的U8账号异常", ex);
            }
        }

        /// <summary>
        /// 删除按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridBinding_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 3 is colAction, the fourth column in the designer's AddRange order.
            // Clicks in other columns are ignored.
            if (e.ColumnIndex == 3)
            {
                DataGridViewRow row = gridBinding.Rows[e.RowIndex];
                if (row != null)
                {
                    // Values are read by column name rather than index, so column reordering does
                    // not change which cells are read.
                    string u8User = GetCellValue(row, "colUserName");//点击账号关联删除按钮提示
                    if (MessageBoxEx.Show(string.Format("确定删除该账号 [{0}] 与iSD账号的关联吗？", u8User), "绿色服务桌面", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        bool succeeded = false;

                        try
                        {
                            string u8Sign = GetCellValue(row, "colSign");
                            string iSDUser = _userSelectService.CurrentUser.UserName;

                            IU8BindingService service = _workItem.Services.Get<IU8BindingService>();
                            // The binding is deleted using the row's service code and U8 user
                            // together with the current user name.
                            succeeded = service.DeleteU8Binding(u8Sign, u8User, iSDUser);

                            if (succeeded)
                            {
                                // The row is removed only when the service reports success. A
                                // false result leaves the row with no message, and an exception
                                // shows a generic error.
                                gridBinding.Rows.RemoveAt(e.RowIndex);
                            }
                        }
                        catch
                        {
                            MessageBoxEx.Show("删除账号关联发生错误");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null row, an empty column name or a missing cell. Non-string cell
        /// values also yield null, because of the "as" cast.
        /// </summary>
        private string GetCellValue(DataGridViewRow row, string colName)
        {
            if (row == null || string.IsNullOrEmpty(colName))
                return null;

            DataGridViewCell cell = row.Cells[colName];
            if (cell != null)
                return cell.Value as string;

            return null;
        }

        /// <summary>
        /// Replaces the default cell drawing with custom gridlines in gray (219,219,219). Because
        /// Handled is set, the grid draws nothing further for the cell.
        /// </summary>
        private void gridBinding_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            Color rowHeaderColor = Color.FromArgb(244, 244, 244);//灰色
            // Header cells have a negative RowIndex. They get a flat gray fill, and their content
            // is painted without the built-in background or border.
            if (e.RowIndex < 0)
            {
                using (Brush brush = new SolidBrush(rowHeaderColor))//灰色
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
                // Data cells keep their normal background and content but skip the built-in
                // border, which is replaced by the lines drawn below.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border));
            }
            else
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Border);
            }

            // Header cells other than the last one pull their right divider in by 4 px at each
            // end. For a header from y=0 to y=30, the divider runs from y=4 to y=25, leaving gaps
            // between header titles.
            int extendLength = (e.RowIndex < 0 && e.ColumnIndex < gridBinding.Columns.Count - 1) ? 4 : 0;
            using (Brush brush = new SolidBrush(Color.FromArgb(219, 219, 219)))
            {
                using (Pen pen = new Pen(brush))
                {
                    // Every cell draws its own bottom and right edges. The left edge is drawn only
                    // for column 0, and the top edge only for headers, so each internal line is
                    // drawn once.
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top + extendLength, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1 - extendLength);
                    if (e.ColumnIndex == 0)
                    {
                        e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom - 1);
                    }
                    if (e.RowIndex < 0)
                    {
                        e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Top);
                    }
                }
            }

            // Setting Handled stops the grid from painting this cell again over the custom lines.
            e.Handled = true;
        }

        /// <summary>
        /// On hover, the link shows a lighter shade of its resting color: light blue when verified,
        /// light green when not. The verified state is read from CurrentUser at each event.
        /// </summary>
        private void lblEmailTip2_MouseEnter(object sender, EventArgs e)
        {
            UserData _userData = _userSelectService.CurrentUser ?? new UserData();
            if (_userData.IsEmailValidate)
            {
                lblEmailTip2.ForeColor = Color.FromArgb(101, 173, 234);
            }
            else
            {
                lblEmailTip2.ForeColor = Color.FromArgb(91, 178, 20);
            }
        }

        /// <summary>
        /// On leave, the link returns to the exact resting colors set in Load and
        /// reFreshEmailAndMobile.
        /// </summary>
        private void lblEmailTip2_MouseLeave(object sender, EventArgs e)
        {
            UserData _userData = _userSelectService.CurrentUser ?? new UserData();
            if (_userData.IsEmailValidate)
            {
                lblEmailTip2.ForeColor = Color.FromArgb(34, 148, 229);
            }
            else
            {
                lblEmailTip2.ForeColor = Color.FromArgb(0, 153, 0);
            }
        }

        private void lblMobileTip2_MouseEnter(object sender, EventArgs e)
        {
            UserData _userData = _userSelectService.CurrentUser ?? new UserData();
            if (_userData.IsMobileValidate)
            {
                lblMobileTip2.ForeColor = Color.FromArgb(101, 173, 234);
            }
            else
            {
                lblMobileTip2.ForeColor = Color.FromArgb(91, 178, 20);
            }
        }

        private void lblMobileTip2_MouseLeave(object sender, EventArgs e)
        {
            UserData _userData = _userSelectService.CurrentUser ?? new UserData();
            if (_userData.IsMobileValidate)
            {
                lblMobileTip2.ForeColor = Color.FromArgb(34, 148, 229);
            }
            else
            {
                lblMobileTip2.ForeColor = Color.FromArgb(0, 153, 0);
            }
        }

        /// <summary>
        /// Opens the verification dialog for the email currently typed, whether or not it was
        /// saved, then resyncs the email and mobile display.
        /// </summary>
        private void lblEmailTip2_Click(object sender, EventArgs e)
        {
            // The dialog is created through the WorkItem's Items collection and removed after it
            // closes, so each click uses a new instance.
            UUValidateForm uvf = _workItem.Items.AddNew<UUValidateForm>();
            uvf.TipMessage = "为确保我们及时联系到您并为您提供更多的服务，\r\n建议立即验证您的账号！";
            // vType 1 selects email verification, and the mobile handler passes 2.
            uvf.vType = 1;
            uvf.strEmail = txtEmail.Text.Trim();
            uvf.ShowDialog();
            _workItem.Items.Remove(uvf);
            // Refreshing after the modal dialog closes shows the cached user's state at that
            // point.
            reFreshEmailAndMobile();
        }

        private void lblMobileTip2_Click(object sender, EventArgs e)
        {
            UUValidateForm uvf = _workItem.Items.AddNew<UUValidateForm>();
            uvf.TipMessage = "为确保我们及时联系到您并为您提供更多的服务，\r\n建议立即验证您的账号！";
            // The mobile link mirrors the email one, passing the typed mobile number with vType 2.
            uvf.vType = 2;
            uvf.strMobile = txtMobile.Text.Trim();
            uvf.ShowDialog();
            _workItem.Items.Remove(uvf);
            reFreshEmailAndMobile(); 
        }
        /// <summary>
        /// Re-reads the cached user and resets only the email and mobile boxes and their baselines.
        /// Unsaved edits to those two boxes are replaced, while the other fields keep their current
        /// text.
        /// </summary>
        private void reFreshEmailAndMobile()
        {
            UserData _userData = _userSelectService.CurrentUser;

            // CurrentUser is used without the empty-UserData fallback that Load and the hover
            // handlers apply.
            txtMobile.Text = _userData.MobilePhone;
            str_Mobile = _userData.MobilePhone;
            txtEmail.Text = _userData.Email;
            str_Email = _userData.Email;
            // These branches repeat Load's verified and unverified rules, so the labels, colors
            // and locking stay consistent after a verification.
            if (_userData.IsEmailValidate)
            {
                lblEmailTip1.Text = "已验证";
                lblEmailTip1.ForeColor = Color.FromArgb(153, 153, 153);
                lblEmailTip2.Text = "[修改]";
                lblEmailTip2.ForeColor = Color.FromArgb(34, 148, 229);
                this.txtEmail.ReadOn = true;
            }
            else
            {
                lblEmailTip1.Text = "未验证";
                lblEmailTip1.ForeColor = Color.FromArgb(255, 0, 0);
                lblEmailTip2.Text = "[验证]";
                lblEmailTip2.ForeColor = Color.FromArgb(0, 153, 0);
                this.txtEmail.ReadOn = false;
            }
            if (_userData.IsMobileValidate)
            {
                lblMobileTip1.Text = "已验证";
                lblMobileTip1.ForeColor = Color.FromArgb(153, 153, 153);
                lblMobileTip2.Text = "[修改]";
                lblMobileTip2.ForeColor = Color.FromArgb(34, 148, 229);
                this.txtMobile.ReadOn = true;
            }
            else
            {
                lblMobileTip1.Text = "未验证";
                lblMobileTip1.ForeColor = Color.FromArgb(255, 0, 0);
                lblMobileTip2.Text = "[验证]";
                lblMobileTip2.ForeColor = Color.FromArgb(0, 153, 0);
                this.txtMobile.ReadOn = false;
            }
        }
    }
}
