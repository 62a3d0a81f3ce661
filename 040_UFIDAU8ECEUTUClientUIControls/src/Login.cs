/*
 * Implements a WinForms login panel that collects a server address, user ID, password, online
 * state and language, and signs in through the `Engine` client on a background thread.
 * `LoginThread` (from the button or the Enter key), `AutoLogin` and `LoginByU8Token` share one
 * pattern: swap to the wait panel, call the engine, then on success save the settings and raise
 * `LoginComplated` on the UI thread. On failure they swap back and show a message box. Saved
 * per-user settings are read from `UTUConfig` at load and written back after a login. Two
 * drop-down lists assist entry: one suggests user IDs with suffixes, the other picks or deletes
 * saved accounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using static UFIDA.U8.ECE.UTU.Client.UI.Base.UTUConfig;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using System.Globalization;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls;
using Infragistics.Win;
using System.Reflection;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl;
using System.Drawing;
using UFIDA.U8.ECE.UTU.Common.Client;
using System.Net.Sockets;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// The control is the owner of the UI state. Worker threads only touch controls through
    /// `Invoke`, either inline or via `SetToLogin`, `SetToWait` and `ShowMessageBox`, which marshal
    /// themselves.
    /// </summary>
    public class Login : UserControl
    {
        /// <summary>
        /// The remaining setup waits for the `Load` event, because it depends on saved settings and
        /// on the hosting form.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            // The machine name is only the initial server text. `LoadSetting` overwrites it when a
            // saved config exists for the default user.
            this.cmbServer.Text = System.Environment.MachineName;

            this.Load += new System.EventHandler(Login_Load);
            btnLogin.Text = TextResource.Signin;

            this.dropPic.BackgroundImage = dropNormal;
        }
        #region 拖动图标背景

        /// <summary>
        /// These three images are the normal, hover and clicked states of the drop-list icon. The
        /// mouse handlers swap between them, and `accountListDelete1_VisibleChanged` swaps them
        /// too.
        /// </summary>
        private Bitmap dropNormal = Theme.SetBackImage("Btn_drop_nor.png");
        private Bitmap dropHover = Theme.SetBackImage("Btn_drop_hover.png");
        private Bitmap dropClik =Theme.SetBackImage("Btn_drop_click.png");

        #endregion

        #region 事件

        /// <summary>
        /// The order matters here. `LoadSetting` runs before any handler depends on
        /// `loadCompleted`, so filling the user ID during load does not trigger the reset in
        /// `txtUserID_TextChanged`. `SetToLogin` then makes sure the input panel is showing.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            this.OnlineStateComboEditor.IsShowText = false;
            this.OnlineStateComboEditor.InitOnlineState(false);
            this.languageComboEditor1.InitLanguage();
            this.languageComboEditor1.DropDownListWidth = 100;
            // Both combo editors share this handler, which moves focus off the editor once its
            // drop-down closes.
            this.OnlineStateComboEditor.AfterCloseUp += new EventHandler(OnlineStateComboEditor_AfterCloseUp);
            this.languageComboEditor1.AfterCloseUp += new EventHandler(OnlineStateComboEditor_AfterCloseUp);
            this.OnlineStateComboEditor.DropDownListWidth = 80;

            LoadSetting();
            SetToLogin();
            // The theme images are skipped in the designer, where the theme lookup is not wanted.
            if (!this.DesignMode)
                setThemes();

            this.cmbServer.GotFocus += new EventHandler(cmbServer_GotFocus);
            this.cmbServer.LostFocus += new EventHandler(cmbServer_LostFocus);

            // The suggestion list is accepted on a click or when the user ID box loses focus.
            // `MouseMove` highlights whichever item is under the pointer.
            this.accountListControl1.listBox1.Click += new EventHandler(listBox1_Click);
            this.txtUserID.LostFocus += new EventHandler(txtUserID_LostFocus);
            this.accountListControl1.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.accountListControl1.listBox1.MouseMove += new MouseEventHandler(listBox1_MouseMove);
            // The suggestion list is placed directly under `textBox2`, overlapping it by one pixel
            // so that it looks attached to the box.
            this.accountListControl1.Location = new Point(this.textBox2.Location.X - 1, this.textBox2.Location.Y + this.textBox2.Height - 1);

            // The saved-account list starts hidden. `dropPic_MouseClick` fills it, and clicking
            // the control background hides it.
            this.accountListDelete1.Visible = false;
            this.accountListDelete1.DeleteAccount += new EventHandler<DeleteAccountEventArgs>(accountListDelete1_DeleteAccount);
            this.accountListDelete1.Click += new EventHandler(accountListDelete1_Click);
            this.accountListDelete1.VisibleChanged += new EventHandler(accountListDelete1_VisibleChanged);
            this.accountListDelete1.Location = new Point(this.textBox2.Location.X, this.textBox2.Location.Y + this.textBox2.Height - 1);
            this.accountListDelete1.Width = this.textBox2.Width;
        }

        /// <summary>
        /// The login runs off the UI thread so that the engine call does not freeze the form.
        /// `LoginThread` reads each control value through `Invoke`.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            Common.Utlis.QueueUserWorkItem(new WaitCallback((state) =>
            {
                LoginThread();
            }));
        }

        /// <summary>
        /// 通过auth.dll认证的账号密码登录
        /// </summary>
        /// <param name="uuserID"></param>
        /// <param name="pwd"></param>
        /// <param name="token"></param>
        public void LoginByU8Token(string uuserID, string pwd, string token, string server)
        {
            // The user ID is set before the password because `txtUserID_TextChanged` clears the
            // password box. The engine call itself uses the parameters, not the text boxes.
            this.txtUserID.Text = uuserID;
            this.txtPassword.Text = pwd;
            this.cmbServer.Text = server;
            // `SetToWait` swaps panels before the worker thread starts, so the wait panel shows
            // even if the call returns quickly.
            SetToWait();

            Thread thread = Common.Utlis.GetThread(new ThreadStart(() =>
            {
                try
                {
                    LoginReturnInfoContract result = Engine.LoginByU8Token(uuserID, pwd, token, server);
                    // Settings are saved only when a `LoginComplated` subscriber exists.
                    // `SaveSetting` reads `Engine.CurrentUserID` and `ServerID`, so it must run
                    // after the engine call succeeds.
                    if (result.LoginResult == LoginResultEnum.Succeed)
                    {
                        if (this.cm != null)
                        {
                            this.Invoke(new MethodInvoker(this.SaveSetting));
                            this.Invoke(new MethodInvoker(this.cm));
                        }
                    }
                    else
                    {
                        this.SetToLogin();

                        this.ShowErrorMessageBox(string.Format(TextResource.SigninFailed, result.ErrorMsg));

                        // The early return skips the second `SetToLogin` below, since the panel
                        // has already been restored.
                        return;
                    }
                    this.SetToLogin();
                }
                catch (SocketException err)
                {
                    // Any socket error is reported as host-not-found, whatever its error code.
                    ProcessSockedExeception(err);
                }
                catch (Exception err)
                {
                    this.SetToLogin();
                    // A message containing "timeout" in any letter case is shown as the localized
                    // timeout text. Any other message is shown as-is inside the sign-in-failed
                    // format.
                    this.ShowErrorMessageBox(err.Message.ToLower().Contains("timeout") ? string.Format(TextResource.SigninFailed, TextResource.Timeout) : string.Format(TextResource.SigninFailed, err.Message));
                }
            }));
            thread.Start();
        }

        /// <summary>
        /// 处理连接的异常
        /// </summary>
        /// <param name="err"></param>
        private void ProcessSockedExeception(SocketException err)
        {
            this.SetToLogin();
            this.ShowErrorMessageBox(UFIDA.U8.ECE.UTU.Common.Resource.TextResource.HostNotFound);
        }

        /// <summary>
        /// Signs in with a saved config: the stored password is decrypted and the stored online
        /// state is reused. Unlike the other two paths, it does not call `SaveSetting` on success.
        /// It does not use the `IsLogin` flag.
        /// </summary>
        public void AutoLogin(UserConfig config)
        {
            SetToWait();

            Thread thread = Common.Utlis.GetThread(new ThreadStart(() =>
                      {
                          try
                          {
                              LoginReturnInfoContract result = Engine.Login(config.UserID, UserConfig.Decrypt(config.Password), config.Server, new LoginToken() { OnlineState = config.OnlineState });
                              if (result.LoginResult == LoginResultEnum.Succeed)
                              {
                                  if (this.cm != null)
                                      this.Invoke(new MethodInvoker(this.cm));
                              }
                              else
                              {
                                  this.SetToLogin();

                                  this.ShowErrorMessageBox(string.Format(TextResource.SigninFailed, result.ErrorMsg));

                                  return;
                              }
                              this.SetToLogin();
                          }
                          catch (SocketException err)
                          {
                              ProcessSockedExeception(err);
                          }
                          catch (Exception err)
                          {
                              this.SetToLogin();
                              this.ShowErrorMessageBox(err.Message.ToLower().Contains("timeout") ? string.Format(TextResource.SigninFailed, TextResource.Timeout) : string.Format(TextResource.SigninFailed, err.Message));
                          }
                      }));
            thread.Start();
        }

        /// <summary>
        /// Shows informational text under the localized "Tips" title, for example when the server
        /// or user ID is empty.
        /// </summary>
        private void ShowTipsMessageBox(string text)
        {
            ShowMessageBox(text, TextResource.Tips);
        }

        private void ShowErrorMessageBox(string errorMsg)
        {
            ShowMessageBox(errorMsg, TextResource.SigninFailed9);
        }

        /// <summary>
        /// Can be called from any thread. From a worker thread, `Invoke` blocks that thread until
        /// the user closes the box, so the follow-up steps run after the message is dismissed.
        /// </summary>
        private void ShowMessageBox(string text, string title)
        {
            Action act = null;
            if (this.InvokeRequired)
            {
                if (act == null) act = new Action(() =>
                {
                    MessageBox.Show(this.ParentForm, text, title);
                });

                this.Invoke(act);
            }

            else
                MessageBox.Show(this.ParentForm, text, title);
        }

        /// <summary>
        /// Reads the inputs, validates them, calls `Engine.Login` and finishes the sign-in. It runs
        /// on a worker thread, started either by the login button or by `ProcessDialogKey`.
        /// </summary>
        private void LoginThread()
        {
            // `IsLogin` keeps a second trigger, such as Enter pressed while the button's login is
            // still running, from starting a parallel attempt. Every return path below resets it
            // to false.
            if (this.IsLogin) return;
            this.IsLogin = true;

            string server = string.Empty;
            string userID = string.Empty;
            string pwd = string.Empty;
            // Control properties are read through `Invoke` because this method never runs on the
            // UI thread.
            this.Invoke(new MethodInvoker(() => { server = cmbServer.Text.Trim(); }));
            // The server is checked before the user ID, so with both empty only the server message
            // is shown. An empty password is allowed through.
            if (string.IsNullOrEmpty(server))
            {
                this.IsLogin = false;
                this.ShowTipsMessageBox(TextResource.ServerAddressNull);
                return;
            }

            this.Invoke(new MethodInvoker(() => { userID = txtUserID.Text.Trim(); }));
            if (string.IsNullOrEmpty(userID))
            {
                this.IsLogin = false;
                this.ShowTipsMessageBox(TextResource.AccountNull);
                return;
            }
            // Validation failures return before this line, so they never show the wait panel.
            this.SetToWait();

            LoginReturnInfoContract result;

            try
            {
                LoginToken logintoken = new LoginToken();
                this.Invoke(new MethodInvoker(() =>
                {
                    logintoken.OnlineState = this.OnlineStateComboEditor.SelectedOnlineState;
                }));
                this.Invoke(new MethodInvoker(() => { pwd = txtPassword.Text; }));

                result = Engine.Login(userID, pwd, server, logintoken);

                // Only `LoginResultEnum.Failed` counts as failure here. Any other result falls
                // through to saving the settings and raising the completion event.
                if (result.LoginResult == LoginResultEnum.Failed)
                {
                    this.SetToLogin();
                    this.IsLogin = false;
                    this.ShowErrorMessageBox(string.Format(TextResource.SigninFailed, result.ErrorMsg));
                    // Focus goes to the password box, the field most likely to need re-entry after
                    // a rejected login.
                    this.Invoke(new MethodInvoker(() => { txtPassword.Focus(); }));
                    return;
                }
            }

            catch (SocketException err)
            {
                // There is no `SetToLogin` call here because `ProcessSockedExeception` restores
                // the login panel itself.
                this.IsLogin = false;
                this.ProcessSockedExeception(err);
                return;
            }
            catch (Exception err)
            {
                this.SetToLogin();
                this.IsLogin = false;
                this.ShowErrorMessageBox(err.Message.ToLower().Contains("timeout") ? string.Format(TextResource.SigninFailed, TextResource.Timeout) : string.Format(TextResource.SigninFailed, err.Message));
                return;
            }

            this.IsLogin = false;
            // The settings are saved on the UI thread before the completion handlers run, so those
            // handlers see the updated `UTUConfig` defaults.
            this.Invoke(new MethodInvoker(this.SaveSetting));

            if (this.cm != null)
                this.Invoke(new MethodInvoker(this.cm));

            this.SetToLogin();
            this.IsLogin = false;

        }

        /// <summary>
        /// 显示登录界面
        /// </summary>
        private void SetToLogin()
        {
            // Shows the input panel, the button and the language selector, and hides the wait
            // panel. It is safe to call from either thread, and both branches apply the same
            // changes.
            MethodInvoker act = null;
            if (this.InvokeRequired)
            {
                if (act == null) act = new MethodInvoker(() =>
                {
                    btnLogin.Visible = true;
                    btnLogin.Text = TextResource.Signin;
                    this.pLogin.Visible = true;
                    this.pWait.Visible = false;
                    this.label7.Visible = true;
                    this.languageComboEditor1.Visible = true;
                });
                this.Invoke(act);
            }

            else
            {
                btnLogin.Visible = true;
                btnLogin.Text = TextResource.Signin;
                this.pLogin.Visible = true;
                this.pWait.Visible = false;
                this.label7.Visible = true;
                this.languageComboEditor1.Visible = true;
            }
        }

        /// <summary>
        /// 显示等待界面
        /// </summary>
        private void SetToWait()
        {
            // Hides the inputs and shows the wait panel, copying the typed user ID into `lbUserID`
            // so the user can see who is signing in.
            MethodInvoker act = null;
            if (this.InvokeRequired)
            {
                if (act == null) act = new MethodInvoker(() =>
                {
                    btnLogin.Visible = false;
                    btnLogin.Text = TextResource.Signin3;
                    this.pLogin.Visible = false;
                    this.pWait.Visible = true;
                    this.lbUserID.Text = this.txtUserID.Text;
                    this.label7.Visible = false;
                    this.languageComboEditor1.Visible = false;
                });
                this.Invoke(act);
            }
            else
            {
                btnLogin.Visible = false;
                btnLogin.Text = TextResource.Signin;
                this.pLogin.Visible = false;
                this.pWait.Visible = true;
                this.lbUserID.Text = this.txtUserID.Text;
                this.label7.Visible = false;
                this.languageComboEditor1.Visible = false;
            }
        }

        private void SaveSetting()
        {
            // The config is keyed by the engine's logged-in user ID and server ID, not by the text
            // boxes, so this must only run after a successful login.
            UserConfig config = UTUConfig.Instance.AddNewUserConfig(this.Engine.CurrentUserID, this.Engine.ServerID);
            config.Server = this.cmbServer.Text;
            config.AutoLogin = this.chbAutoLogin.Checked;
            config.OnlineState = this.Engine.CurrentUserOnlineState;
           
            config.SavePassword = this.chbRememberPassword.Checked;
            config.CurrentCulture = UTUConfig.Instance.CurrentCulture;
            // When the password is not remembered, an encrypted empty string is stored instead, so
            // that `Password` is never null.
            if (this.chbRememberPassword.Checked)
                config.Password = UserConfig.Encrypt(this.txtPassword.Text);
            else
                //如果不保存密码，Password不能为空
                config.Password = UserConfig.Encrypt("");

            // These defaults decide which config `LoadSetting` restores the next time the control
            // loads.
            UTUConfig.Instance.DefaultUserID = this.Engine.CurrentUserID;
            UTUConfig.Instance.DefaultServerID = this.Engine.ServerID;

            // The delete handler passes `true` to this same `Save` call. Here it is `false`.
            UTUConfig.Instance.Save(config, false);

            // The first save writes the full config dictionary. Later saves update only culture,
            // auto-login, online state and save-password. The `Password` key is written only while
            // saving is on, so an earlier stored value is left untouched otherwise.
            UserConfigOperation op = new UserConfigOperation();
            if (!op.HasData)
                op.Save(config.ToDictionary());
            else
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                values.Add("CurrentCulture", config.CurrentCulture);
                values.Add("AutoLogin", config.AutoLogin);
                values.Add("OnlineState", config.OnlineState);
                values.Add("SavePassword", config.SavePassword);
                if (config.SavePassword)
                    values.Add("Password", config.Password);
                op.Save(values);
            }
        }

        /// <summary>
        /// Restores the last user's settings, or falls back to defaults. It ends by arming the
        /// server and user ID change handlers through `oldSeverName` and `loadCompleted`.
        /// </summary>
        public void LoadSetting()
        {
            // A missing default user, or a server ID of zero or below, means there is no previous
            // login, so only the online state and language are set.
            if (string.IsNullOrEmpty(UTUConfig.Instance.DefaultUserID) || UTUConfig.Instance.DefaultServerID <= 0)
            {
                this.OnlineStateComboEditor.SelectedOnlineState = Common.MessageProcess.OnlineStateEnum.Online;
                this.languageComboEditor1.SelectedLanguage = this.DefaultLanguage;
            }
            else
            {
                UserConfig config = UTUConfig.Instance.GetUserConfig(UTUConfig.Instance.DefaultUserID, UTUConfig.Instance.DefaultServerID);
                if (config != null)
                {
                    this.cmbServer.Text = config.Server;
                    this.OnlineStateComboEditor.SelectedOnlineState = config.OnlineState;

                    this.txtUserID.Text = config.UserID;
                    this.chbAutoLogin.Checked = config.AutoLogin;
                    this.chbRememberPassword.Checked = config.SavePassword;
                    // The password box is filled only when it was saved. Otherwise it is left
                    // empty even if a stored value exists.
                    this.txtPassword.Text = config.SavePassword ? UserConfig.Decrypt(config.Password) : string.Empty;

                    this.languageComboEditor1.SelectedLanguage = UTUConfig.Instance.CurrentCulture;
                }
                else
                {
                    this.OnlineStateComboEditor.SelectedOnlineState = Common.MessageProcess.OnlineStateEnum.Online;
                    this.languageComboEditor1.SelectedLanguage = UTUConfig.Instance.CurrentCulture;
                }
            }
            // The handler is removed before it is added, so calling `LoadSetting` again never
            // subscribes it twice.
            this.cmbServer.TextChanged -= new EventHandler(cmbServer_TextChanged);
            this.cmbServer.TextChanged += new EventHandler(cmbServer_TextChanged);
            // The server text is recorded as the baseline for the next comparison in
            // `cmbServer_TextChanged`.
            this.oldSeverName = this.cmbServer.Text;
            // This is set last, so setting `txtUserID.Text` above did not reset the password or
            // checkboxes.
            this.loadCompleted = true;
        }

        /// <summary>
        /// Clears the user ID when the server text becomes empty or changes to a different server,
        /// ignoring case. For example, "srv1" to "SRV1" keeps the user ID, but "srv1" to "srv2"
        /// clears it. The handler also flags `serverChanged` for `cmbServer_LostFocus`.
        /// </summary>
        void cmbServer_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cmbServer.Text) || !this.cmbServer.Text.Equals(this.oldSeverName, StringComparison.OrdinalIgnoreCase))
            {
                this.txtUserID.Text = string.Empty;
                this.oldSeverName = this.cmbServer.Text;
                this.serverChanged = true;
            }
        }

        /// <summary>
        /// 当前区域文化代码为支持的语言时返回该代码，否则返回en-US
        /// </summary>
        private string DefaultLanguage
        {
            get
            {
                // Examples: with the current culture "zh-TW" the result is "zh-TW"; with "fr-FR"
                // or "zh-HK" it is "en-US". The match is exact and case-sensitive against the
                // names returned by `CultureInfo.ToString`.
                string[] cultures = { "zh-CN", "zh-TW", "en-US" };
                if (!cultures.Contains(CultureInfo.CurrentCulture.ToString()))
                    return "en-US";

                return CultureInfo.CurrentCulture.ToString(); 
            }
        }

        /// <summary>
        /// The password is kept when either auto-login or remember-password is checked, because
        /// both mean the user wants it stored.
        /// </summary>
        public void ClearPassword()
        {
            if (!this.chbAutoLogin.Checked && !this.chbRememberPassword.Checked)
                this.txtPassword.Text = string.Empty;
        }

        /// <summary>
        /// Together with the next handler, this keeps the rule that auto-login implies
        /// remember-password. Each handler only sets the other box in one direction, so they cannot
        /// loop.
        /// </summary>
        private void chbAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbAutoLogin.Checked)
                this.chbRememberPassword.Checked = true;
        }

        /// <summary>
        /// Unchecking remember-password also turns off auto-login, because auto-login needs a
        /// stored password.
        /// </summary>
        private void chbRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chbRememberPassword.Checked)
                this.chbAutoLogin.Checked = false;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Hidden from the designer's property grid. The host must set it before any login,
        /// drop-list or server lookup, all of which call it without a null check.
        /// </summary>
        [Browsable(false)]
        public UTUClient Engine { get; set; }

        private void txtUserID_TextChanged(object sender, EventArgs e)
        {
            // This is skipped while `LoadSetting` fills the box, so the restored password and
            // checkboxes survive.
            if (!this.loadCompleted) return;
            // A different account means the typed password and the remember flag no longer apply.
            // Unchecking remember also unchecks auto-login through
            // `chbRememberPassword_CheckedChanged`.
            txtPassword.Text = "";
            chbRememberPassword.Checked = false;

            // With an empty user ID there is nothing to suggest, so the list is closed.
            if (string.IsNullOrEmpty(this.txtUserID.Text))
            {
                this.accountListControl1.Visible = false;
            }

            //---登录客户端由于账套改变，影响到所在的语言、在线状态---//
            this.languageComboEditor1.SelectedLanguage = "zh-CN";
            // The language, auto-login and online state go back to fixed defaults ("zh-CN", off,
            // Online) on every edit after load.
            this.chbAutoLogin.Checked = false;
            this.OnlineStateComboEditor.SelectedOnlineState = Common.MessageProcess.OnlineStateEnum.Online;

        }

        /// <summary>
        /// Leaving the box while suggestions are open accepts the highlighted one, as if it had
        /// been clicked.
        /// </summary>
        private void txtUserID_LostFocus(object sender, EventArgs e)
        {
            if (this.accountListControl1.Visible)
                listBox1_Click(this, e);
        }

        /// <summary>
        /// Key values 37 to 40 are the arrow keys. Right and Down move down the suggestion list;
        /// Left and Up move up. Enter accepts a suggestion, and Esc closes the list.
        /// </summary>
        private void txtUserID_KeyDown(object sender, KeyEventArgs e)
        {
            //使上下键不被锁定
            if (e.KeyValue >= 37 && e.KeyValue <= 40)
            {
                if (this.accountListControl1.listBox1 != null && this.accountListControl1.listBox1.Items.Count > 0 )
                {
                    // The list wraps at the bottom. For example, with 3 items and index 2, the
                    // index is reset to -1, and Down then makes it 0.
                    if (this.accountListControl1.listBox1.SelectedIndex + 1 == this.accountListControl1.listBox1.Items.Count)
                    {
                        this.accountListControl1.listBox1.SelectedIndex = -1;
                    }
                    
                    if (e.KeyValue == 39 || e.KeyValue == 40)
                    {
                        this.accountListControl1.listBox1.SelectedIndex += 1;
                    }
                    else
                    {
                        // Moving up stops at the first item. An index of 0 or -1 becomes 0 instead
                        // of going negative.
                        if (this.accountListControl1.listBox1.SelectedIndex - 1 < 0)
                        {
                            this.accountListControl1.listBox1.SelectedIndex = 0;
                        }
                        else
                        {
                            this.accountListControl1.listBox1.SelectedIndex -= 1;
                        }
                    }   
                } 
            }
            else
            {
                //回车
                if (e.KeyCode == Keys.Return)
                {
                    listBox1_Click(sender, e);
                    // `Handled` stays false so that Enter still reaches later key processing.
                    e.Handled = false;
                }
                else if (e.KeyCode == Keys.Escape)//esc 关闭下拉
                {
                    this.accountListControl1.Visible = false;
                }
            }
        }

        //显示下拉列表
        private void txtUserID_KeyUp(object sender, KeyEventArgs e)
        {
            //避免输入非直接输入到文本框的字符
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
                (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Return))
            {
                // The system codes are fetched at most once per control. The flag is set even when
                // the lookup fails or finds nothing, so there is no retry and no refresh after a
                // server change.
                if (!this.isHasSysCodes)
                {
                    this.GetSysCodes();
                    this.isHasSysCodes = true;
                }
                if (this.sysCodes != null && this.sysCodes.Count > 0 && !string.IsNullOrEmpty(this.txtUserID.Text))
                {
                    var userid = this.txtUserID.Text;
                    // Anything typed after the first '@' is dropped so the suggestions can be
                    // rebuilt from the bare ID.
                    if (this.txtUserID.Text.Contains("@"))
                    {
                        if (this.txtUserID.Text.Split('@').Count() > 0)
                        {
                            userid = this.txtUserID.Text.Split('@')[0];
                        }
                    }
                    // For example, "zhang@x" with codes U8, UTU and PDM becomes "zhang@U8",
                    // "zhang@UTU" and "zhang@PDM".
                    var list = this.sysCodes.Select(sysCode => userid + "@" + sysCode.Split('@')[0]).ToList();
                    this.accountListControl1.AccountList = list;
                }
                // Once the text already ends in a complete suffix (matched ignoring case, so "@u8"
                // counts), the suggestions are cleared and closed.
                if (this.txtUserID.Text.EndsWith("@U8", StringComparison.OrdinalIgnoreCase) || this.txtUserID.Text.EndsWith("@UTU", StringComparison.OrdinalIgnoreCase) || this.txtUserID.Text.EndsWith("@PDM", StringComparison.OrdinalIgnoreCase))
                {
                    this.accountListControl1.AccountList = null;
                    this.accountListControl1.Visible = false;
                }
                // Enter with no list open moves on to the password box. With the list open, Enter
                // is handled by `KeyDown` instead.
                if (e.KeyCode == Keys.Return &&!this.accountListControl1.Visible)
                {
                        this.txtPassword.Focus();
                }
            }
      
         }

        /// <summary>
        /// Adds the three fixed codes only if a UTU server address lookup for the current server
        /// text returns something. Any exception leaves `sysCodes` empty, which disables the
        /// suggestions.
        /// </summary>
        private void GetSysCodes()
        {
            try
            {
                var portInfo = ClientEngineBase.GetUTUServerIPInfo(this.cmbServer.Text);
                if (portInfo != null)
                {
                    this.sysCodes.Add("U8");
                    this.sysCodes.Add("UTU");
                    this.sysCodes.Add("PDM");
                }
            }
            catch (Exception)
            {
                //load异常，不处理
            }
        }

        /// <summary>
        /// 添加键盘回车键监控登录
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter starts a login on a new thread unless the suggestion list is open, in which
            // case Enter selects a suggestion. `IsLogin` inside `LoginThread` guards against a
            // duplicate start. The key is still passed to the base class.
            if (keyData == Keys.Return && !this.accountListControl1.Visible)
            {
                Thread thread = Common.Utlis.GetThread(new ThreadStart(LoginThread));
                thread.Start();
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region 本地全局变量
        /// <summary>
        /// 登录完成事件函数
        /// </summary>
        private LoginComplateHandler cm;
        /// <summary>
        /// Holds the server text last resolved to `serverID`, or captured on focus. It is compared
        /// case-insensitively to decide whether the ID must be looked up again.
        /// </summary>
        private string server;
        /// <summary>
        /// A value of zero means no server ID has been resolved yet, or the last lookup failed.
        /// </summary>
        private long serverID;

        /// <summary>
        /// False until `LoadSetting` finishes. While false, the user ID reset and the server focus
        /// check stay inactive.
        /// </summary>
        private bool loadCompleted = false;

        /// <summary>
        /// Set by `cmbServer_TextChanged` and consumed by `cmbServer_LostFocus`, so the server
        /// lookup runs only after an edit.
        /// </summary>
        private bool serverChanged = false;
        /// <summary>
        /// Subscribers are stored in `cm`, which the login paths invoke on the UI thread after a
        /// successful login.
        /// </summary>
        public event LoginComplateHandler LoginComplated { add { this.cm += value; } remove { this.cm -= value; } }
        /// <summary>
        /// Read and written from worker threads, as the re-entry guard of `LoginThread`.
        /// </summary>
        private bool IsLogin = false;
        /// <summary>
        /// The last server text seen by `cmbServer_TextChanged`, used to detect a switch to a
        /// different server.
        /// </summary>
        private string oldSeverName = string.Empty;

        private bool isHasSysCodes = false;
        /// <summary>
        /// Filled once by `GetSysCodes`. The entries are used as suffixes in the user ID
        /// suggestions.
        /// </summary>
        private List<string> sysCodes = new List<string>();
        #endregion

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting `txtUserID.Text` fires `txtUserID_TextChanged`, so picking a suggestion also
        /// clears the password and resets the checkboxes.
        /// </summary>
        private void listBox1_Click(object sender, EventArgs e)
        {

            this.accountListControl1.Visible = false;
            if (this.accountListControl1.listBox1.SelectedItem != null)
            {
                this.txtUserID.Text = this.accountListControl1.listBox1.SelectedItem.ToString();

            }
            this.txtPassword.Focus();





        }

        /// <summary>
        /// Clicking the control's background or the input panel closes both drop-down lists.
        /// </summary>
        private void Login_MouseClick(object sender, MouseEventArgs e)
        {
            this.accountListControl1.Visible = false;
            this.accountListDelete1.Visible = false;
        }

        private void languageComboEditor1_SelectionChanged(object sender, EventArgs e)
        {
            // A comparison result of 0 means the chosen language already matches, ignoring case.
            // The handler returns early so that resources are not reapplied.
            if (Common.Utlis.CompareStringIgnoreCase(UTUConfig.Instance.CurrentCulture, this.languageComboEditor1.SelectedLanguage) == 0) return;

            UTUConfig.Instance.CurrentCulture = this.languageComboEditor1.SelectedLanguage;
            // Only the current (UI) thread's culture changes. Worker threads started later take
            // their own culture from elsewhere.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(this.languageComboEditor1.SelectedLanguage);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.languageComboEditor1.SelectedLanguage);

            // The parent form reapplies its localized text only when it is a `UTUFormBase`.
            // Otherwise the new culture affects only text created afterwards.
            UTUFormBase f = this.ParentForm as UTUFormBase;
            if (f != null)
                f.ApplyResource();
        }

        #region 图标点击事件

        /// <summary>
        /// While the account list is open, the icon keeps its clicked image instead of showing the
        /// hover image.
        /// </summary>
        private void dropPic_MouseEnter(object sender, EventArgs e)
        {
            if (this.accountListDelete1.Visible)
            {
                return;
            }
            this.dropPic.BackgroundImage = dropHover;
        }

        private void dropPic_MouseLeave(object sender, EventArgs e)
        {
            
            if (this.accountListDelete1.Visible)
            {
                return;
            }
            this.dropPic.BackgroundImage = dropNormal;
        }

        /// <summary>
        /// Toggles the saved-account list. The server must not be empty, and its ID is resolved
        /// again when missing or when the server text changed. The list is then filled with the
        /// user IDs saved for that server.
        /// </summary>
        private void dropPic_MouseClick(object sender, MouseEventArgs e)
        {
            #region 检验
            if (string.IsNullOrEmpty(this.cmbServer.Text))
            {
                MessageBox.Show(TextResource.ServerAddressNull, TextResource.Tips);
                this.cmbServer.Focus();
                return;
            }
            // A second click closes the open list and shows the hover image, since the pointer is
            // still over the icon.
            if (this.accountListDelete1.Visible)
            {
                this.accountListDelete1.Visible = false;
                this.dropPic.BackgroundImage = dropHover;
                return;
            }

            // The server is looked up again only if no ID is known yet or the text differs from
            // `server`, ignoring case. For example, "srv1" to "SRV1" reuses the cached ID.
            if (this.serverID == 0 || !this.cmbServer.Text.Equals(this.server, StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    this.server = this.cmbServer.Text;
                    this.serverID = this.Engine.GetServerID(this.cmbServer.Text);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource.Tips);
                    this.serverID = 0;

                    this.cmbServer.Focus();
                    this.cmbServer.SelectAll();
                }
                // A lookup error, or an ID of 0, stops the drop-down here; the server box was
                // already refocused above.
                if (this.serverID == 0)
                    return;
            }
            #endregion 检验

            // Reloads `UTUConfig.Instance.UserConfigs` for this server, which the lines below
            // read.
            UTUConfig.Instance.GetUserConfigsByServerID(this.serverID);

            if (UTUConfig.Instance.UserConfigs == null || UTUConfig.Instance.UserConfigs.Count == 0)
                return;
            List<string> itemList = new List<string>();
            foreach (UserConfig userConfig in UTUConfig.Instance.UserConfigs)
            {
                itemList.Add(userConfig.UserID);
            }
            // The current user ID is passed along so the list can mark the account that is already
            // entered.
            this.accountListDelete1.AccountList = itemList;
            this.accountListDelete1.CurrentValue = this.txtUserID.Text;
            this.dropPic.BackgroundImage = dropClik;

        }
        #endregion

        /// <summary>
        /// Removes the first saved config whose user ID matches the deleted account, ignoring case.
        /// If that account is the one typed in, the user ID and password boxes are cleared first.
        /// The `break` limits each deletion to one config.
        /// </summary>
        private void accountListDelete1_DeleteAccount(object sender, DeleteAccountEventArgs e)
        {
            if (UTUConfig.Instance.UserConfigs == null || UTUConfig.Instance.UserConfigs.Count == 0)
                return;

            foreach (UserConfig userConfig in UTUConfig.Instance.UserConfigs.Where(userConfig => userConfig.UserID.Equals(e.Account, StringComparison.OrdinalIgnoreCase)))
            {
                if (this.txtUserID.Text.Equals(userConfig.UserID, StringComparison.OrdinalIgnoreCase))
                {
                    this.txtUserID.Text = string.Empty;
                    this.txtPassword.Text = string.Empty;
                    this.txtUserID.Focus();
                }
                UTUConfig.Instance.Save(userConfig,true);
                break;
            }
        }

        /// <summary>
        /// Whatever way the list closes, the icon goes back to its normal image.
        /// </summary>
        private void accountListDelete1_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.accountListDelete1.Visible)
            {
                this.dropPic.BackgroundImage = dropNormal;
            }
        }

        /// <summary>
        /// The account text is set before the saved options are applied, because setting it fires
        /// `txtUserID_TextChanged`, which resets the password, checkboxes and language. The
        /// matching config then restores them.
        /// </summary>
        private void accountListDelete1_Click(object sender, EventArgs e)
        {
            this.accountListDelete1.Visible = false;
            if (!string.IsNullOrEmpty(this.accountListDelete1.AccountSelected))
            {
                this.txtUserID.Text = this.accountListDelete1.AccountSelected;

                foreach (UserConfig userConfig in UTUConfig.Instance.UserConfigs)
                {
                    if (this.txtUserID.Text.Equals(userConfig.UserID, StringComparison.OrdinalIgnoreCase))
                    {
                        this.chbAutoLogin.Checked = userConfig.AutoLogin;
                        this.chbRememberPassword.Checked = userConfig.SavePassword;
                        this.OnlineStateComboEditor.SelectedOnlineState = userConfig.OnlineState;
                        this.languageComboEditor1.SelectedLanguage = userConfig.CurrentCulture;
                    
                        // Without a saved password, focus goes to the password box and the search
                        // stops. Otherwise the decrypted password is filled in and focus moves to
                        // the login button.
                        if (!userConfig.SavePassword)
                        {
                            this.txtPassword.Focus();
                            return;
                        }
                        this.txtPassword.Text = UserConfig.Decrypt(userConfig.Password);
                        this.btnLogin.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// The server text is captured on focus so that `cmbServer_LostFocus` can tell whether it
        /// really changed.
        /// </summary>
        private void cmbServer_GotFocus(object sender, EventArgs e)
        {
            this.server = cmbServer.Text;
        }

        private void cmbServer_LostFocus(object sender, EventArgs e)
        {
            // Only an edit made after load leads to a lookup. The flag is cleared at once, so the
            // checks below run once per edit.
            if (!this.loadCompleted || !serverChanged) return;
            serverChanged = false;
            if (string.IsNullOrEmpty(cmbServer.Text))
            {
                System.Windows.Forms.MessageBox.Show(TextResource.ServerAddressNull, TextResource.Tips);
                cmbServer.Focus();
            }
            else
            {

                // Resolves the server ID only if the text differs, ignoring case, from the value
                // held on focus. A lookup error or an ID of 0 sends focus back to the box with its
                // text selected.
                if (!this.cmbServer.Text.Equals(this.server, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        this.server = this.cmbServer.Text;
                        this.serverID = this.Engine.GetServerID(this.cmbServer.Text);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource.Tips);
                        this.serverID = 0;
                    }
                    if (this.serverID == 0)
                    {
                        this.cmbServer.Focus();
                        this.cmbServer.SelectAll();
                    }
                }
            }
            serverChanged = false;
        }

        private void listBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // `IndexFromPoint` returns -1 when the pointer is below the last item, which clears
            // the selection.
            this.accountListControl1.listBox1.SelectedIndex = this.accountListControl1.listBox1.IndexFromPoint(e.X, e.Y);
        }

        /// <summary>
        /// Loads the background, logo and loading animation from the current theme. It is called
        /// from `Login_Load`, except in design mode.
        /// </summary>
        public void setThemes()
        {
            this.BackgroundImage = Theme.SetBackImage("bgLoginControl.PNG");
            this.pictureBox1.Image = Theme.SetBackImage("Logo.png");
            this.pictureBox2.Image = Theme.SetBackImage("loading.gif");
        }

        /// <summary>
        /// Moves focus off the combo editor onto `label5` once its drop-down has closed.
        /// </summary>
        private void OnlineStateComboEditor_AfterCloseUp(object sender, EventArgs e)
        {
            this.label5.Focus();
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Owns `imageList1` and `ultraToolbarsManager1`, both created with this container, so
        /// `Dispose` releases them with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private UTUTextBox txtPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chbRememberPassword;
        private System.Windows.Forms.CheckBox chbAutoLogin;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pLogin;
        private System.Windows.Forms.Panel pWait;
        private System.Windows.Forms.Label lbUserID;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private UserOnlineStateComboEditor OnlineStateComboEditor;
        private UTUTextBox txtUserID;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private UTUTextBox cmbServer;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls.LoginButton btnLogin;
        private System.Windows.Forms.PictureBox pictureBox2;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.AccountListControl accountListControl1;
        private UFIDA.U8.ECE.UTU.Common.UIControls.LanguageComboEditor languageComboEditor1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.PictureBox dropPic;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.AccountListDelete accountListDelete1;

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base class
        /// release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, lays them out from the localized resources, and wires the
        /// checkbox, user ID key and text, drop icon, mouse and button handlers. The remaining
        /// handlers are attached in `Login_Load`.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chbRememberPassword = new System.Windows.Forms.CheckBox();
            this.chbAutoLogin = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.pLogin = new System.Windows.Forms.Panel();
            this.accountListDelete1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.AccountListDelete();
            this.accountListControl1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.AccountListControl();
            this.txtPassword = new UTUTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.txtUserID = new UTUTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dropPic = new System.Windows.Forms.PictureBox();
            this.cmbServer = new UTUTextBox();
            this.OnlineStateComboEditor = new UserOnlineStateComboEditor();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pWait = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbUserID = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.languageComboEditor1 = new UFIDA.U8.ECE.UTU.Common.UIControls.LanguageComboEditor();
            this.btnLogin = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls.LoginButton();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.pLogin.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dropPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OnlineStateComboEditor)).BeginInit();
            this.pWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageComboEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chbRememberPassword
            // 
            resources.ApplyResources(this.chbRememberPassword, "chbRememberPassword");
            this.chbRememberPassword.Name = "chbRememberPassword";
            this.chbRememberPassword.UseVisualStyleBackColor = true;
            this.chbRememberPassword.CheckedChanged += new System.EventHandler(this.chbRememberPassword_CheckedChanged);
            // 
            // chbAutoLogin
            // 
            resources.ApplyResources(this.chbAutoLogin, "chbAutoLogin");
            this.chbAutoLogin.BackColor = System.Drawing.Color.Transparent;
            this.chbAutoLogin.Name = "chbAutoLogin";
            this.chbAutoLogin.UseVisualStyleBackColor = true;
            this.chbAutoLogin.CheckedChanged += new System.EventHandler(this.chbAutoLogin_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "u13_original.gif");
            this.imageList1.Images.SetKeyName(1, "u106_original.png");
            this.imageList1.Images.SetKeyName(2, "u97_original.png");
            this.imageList1.Images.SetKeyName(3, "u99_original.png");
            this.imageList1.Images.SetKeyName(4, "u101_original.png");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pLogin
            // 
            this.pLogin.BackColor = System.Drawing.Color.Transparent;
            this.pLogin.Controls.Add(this.accountListDelete1);
            this.pLogin.Controls.Add(this.accountListControl1);
            this.pLogin.Controls.Add(this.txtPassword);
            this.pLogin.Controls.Add(this.panel3);
            this.pLogin.Controls.Add(this.textBox3);
            this.pLogin.Controls.Add(this.txtUserID);
            this.pLogin.Controls.Add(this.panel2);
            this.pLogin.Controls.Add(this.cmbServer);
            this.pLogin.Controls.Add(this.OnlineStateComboEditor);
            this.pLogin.Controls.Add(this.label6);
            this.pLogin.Controls.Add(this.label5);
            this.pLogin.Controls.Add(this.label3);
            this.pLogin.Controls.Add(this.label1);
            this.pLogin.Controls.Add(this.label4);
            this.pLogin.Controls.Add(this.label2);
            this.pLogin.Controls.Add(this.chbAutoLogin);
            this.pLogin.Controls.Add(this.chbRememberPassword);
            this.pLogin.Controls.Add(this.panel1);
            this.pLogin.Controls.Add(this.textBox1);
            this.pLogin.Controls.Add(this.textBox2);
            resources.ApplyResources(this.pLogin, "pLogin");
            this.pLogin.Name = "pLogin";
            this.pLogin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Login_MouseClick);
            // 
            // accountListDelete1
            // 
            this.accountListDelete1.AccountList = null;
            this.accountListDelete1.AccountSelected = null;
            resources.ApplyResources(this.accountListDelete1, "accountListDelete1");
            this.accountListDelete1.Name = "accountListDelete1";
            // 
            // accountListControl1
            // 
            this.accountListControl1.AccountList = null;
            resources.ApplyResources(this.accountListControl1, "accountListControl1");
            this.accountListControl1.Name = "accountListControl1";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.TabStop = false;
            // 
            // txtUserID
            // 
            this.txtUserID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtUserID, "txtUserID");
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.TextChanged += new System.EventHandler(this.txtUserID_TextChanged);
            this.txtUserID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserID_KeyDown);
            this.txtUserID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtUserID_KeyUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.dropPic);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dropPic
            // 
            resources.ApplyResources(this.dropPic, "dropPic");
            this.dropPic.Name = "dropPic";
            this.dropPic.TabStop = false;
            this.dropPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dropPic_MouseClick);
            this.dropPic.MouseEnter += new System.EventHandler(this.dropPic_MouseEnter);
            this.dropPic.MouseLeave += new System.EventHandler(this.dropPic_MouseLeave);
            // 
            // cmbServer
            // 
            this.cmbServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.cmbServer, "cmbServer");
            this.cmbServer.Name = "cmbServer";
            // 
            // OnlineStateComboEditor
            // 
            this.OnlineStateComboEditor.ImageAlign = Infragistics.Win.HAlign.Center;
            this.OnlineStateComboEditor.IsShowText = true;
            resources.ApplyResources(this.OnlineStateComboEditor, "OnlineStateComboEditor");
            this.OnlineStateComboEditor.Name = "OnlineStateComboEditor";
            this.OnlineStateComboEditor.SelectedOnlineState = Common.MessageProcess.OnlineStateEnum.Online;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabStop = false;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.TabStop = false;
            // 
            // pWait
            // 
            this.pWait.BackColor = System.Drawing.Color.Transparent;
            this.pWait.Controls.Add(this.pictureBox2);
            this.pWait.Controls.Add(this.lbUserID);
            resources.ApplyResources(this.pWait, "pWait");
            this.pWait.Name = "pWait";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lbUserID
            // 
            resources.ApplyResources(this.lbUserID, "lbUserID");
            this.lbUserID.Name = "lbUserID";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // languageComboEditor1
            // 
            this.languageComboEditor1.IsShowText = false;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.languageComboEditor1.ItemAppearance = appearance11;
            resources.ApplyResources(this.languageComboEditor1, "languageComboEditor1");
            this.languageComboEditor1.Name = "languageComboEditor1";
            this.languageComboEditor1.SelectedLanguage = "zh-CN";
            this.languageComboEditor1.SelectionChanged += new System.EventHandler(this.languageComboEditor1_SelectionChanged);
            // 
            // btnLogin
            // 
            this.btnLogin.ClickForeColor = System.Drawing.Color.FromArgb(191, 96, 0);
            this.btnLogin.ClickImage = null;
            this.btnLogin.HoverForeColor = System.Drawing.Color.FromArgb(191, 96, 0);
            this.btnLogin.HoverImage = null;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalForeColor = System.Drawing.Color.Black;
            this.btnLogin.NormalImage = null;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            // 
            // Login
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.languageComboEditor1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pLogin);
            this.Controls.Add(this.pWait);
            this.Name = "Login";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Login_MouseClick);
            this.pLogin.ResumeLayout(false);
            this.pLogin.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dropPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OnlineStateComboEditor)).EndInit();
            this.pWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageComboEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
