/*
 * Produces a U8Connection that ties a U8 user and product service to an iSD account. It reuses the
 * cached connection when that connection still matches the signed-in user. Otherwise ConnectU8
 * checks the U8 binding through U8BindingService and then takes one of three paths: it opens
 * BindU8AccountForm to create a binding, signs in with the bound account through
 * LoginWithBoundAccount, or compares the bound name with the current online user. Every successful
 * path assigns the U8Connection property, and its setter also saves the connection's app server
 * into UserConfig. Network and other failures are shown in message boxes, and the method then
 * returns null.
 */
using System;
using System.Net;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.EnterpriseAuth.Interface;
using System.Windows.Forms;

namespace ServiceDesktop.AccountManagement
{
    internal class U8ConnectService : IU8ConnectService
    {
        /// <summary>
        /// Backing field for U8Connection. ConnectU8 reads it as the cache, and only the private
        /// setter writes it.
        /// </summary>
        private U8Connection _u8Connection;
        /// <summary>
        /// Injected by the CompositeUI container and passed to BindU8AccountForm as its work item.
        /// </summary>
        [ServiceDependencyAttribute]
        public WorkItem WorkItem { get; set; }
        /// <summary>
        /// Supplies the online state and the current iSD user. These decide whether a cached
        /// connection is reused and which binding path runs.
        /// </summary>
        [ServiceDependencyAttribute]
        public IUserSelectService UserSelectService { get; set; }
        [ServiceDependencyAttribute]
        public IEnterpriseAuthService EnterpriseAuthService { get; set; }
        [ServiceDependencyAttribute]
        public IU8BindingService U8BindingService { get; set; }

        #region IIDDU8ConnectService Members


        public U8Connection U8Connection
        {
            get { return _u8Connection; }
            // Null clears the cache without touching UserConfig. A non-null value writes its
            // AppServer into UserConfig.U8AppServer when the stored value is empty or differs
            // ignoring case, so a stored "Srv1" is kept when the new value is "srv1".
            private set
            {
                _u8Connection = value;
                if (value == null)
                    return;
                string appserver = UserConfig.U8AppServer;
                if (string.IsNullOrEmpty(appserver) || appserver.ToLower() != value.AppServer.ToLower())
                    UserConfig.U8AppServer = value.AppServer;
            }
        }

        public U8Connection ConnectU8(ProductData licenseInfo, string u8UserID, string appServer)
        {
            string productcode = licenseInfo.ServiceCode;
            // The cache is reused only when it has the same service code and U8 user ID, an iSD
            // user is online, and that user's name equals the connection's ISDUserName. Anything
            // else goes through validation again.
            if (U8Connection != null &&
                U8Connection.ServiceSign == productcode &&
                U8Connection.U8UserID == u8UserID &&
                UserSelectService.CurrentState == Interface.UserState.Online &&
                UserSelectService.CurrentUser.UserName == U8Connection.ISDUserName)////新加判断,判断当前iSD账号与正在连接的iSD账号是否相同
            {
                return U8Connection;
            }
            else
            {
                UserInfo user;
                bool validate;
                try
                {
                    // Returns whether the U8 user is bound for this service code and, through
                    // user, which iSD account it is bound to.
                    validate = U8BindingService.ValidateU8Binding(productcode, u8UserID, out user);
                }
                catch (WebException)
                {
                    // A WebException is treated as an unreachable network: a message is shown and
                    // no connection is made.
                    ShowProxySettingForm();
                    return null;
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show("验证U8账号过程中发生错误：" + ex.Message);
                    return null;
                }

                // No binding was found, so the user is offered one. When someone is online the
                // form is fixed to the current user's name; when offline the user picks the
                // account in the form.
                if (!validate || user == null)
                {
                    if (UserSelectService.CurrentState == Interface.UserState.Online)
                    {
                        // Answering No returns null at once. Answering Yes and then cancelling the
                        // form falls through to the null return below.
                        if (MessageBoxEx.Show(@"是否将U8账号与当前iSD账号相关联？", "iSD绿色服务桌面", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            BindU8AccountForm form = new BindU8AccountForm(licenseInfo, u8UserID, appServer, WorkItem) { Owner = FormBaseEx.MainForm };
                            form.SetFixedUserName(UserSelectService.CurrentUser.UserName);
                            DialogResult result = form.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                U8Connection = new U8Connection(licenseInfo, u8UserID, appServer, form.UserName);
                                return U8Connection;
                            }
                        }
                        else
                            return null;
                    }
                    else
                    {
                        BindU8AccountForm form = new BindU8AccountForm(licenseInfo, u8UserID, appServer, WorkItem) { Owner = FormBaseEx.MainForm };
                        DialogResult result = form.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            U8Connection = new U8Connection(licenseInfo, u8UserID, appServer, form.UserName);
                            return U8Connection;
                        }
                    }
                    return null;
                }

                //验证iSD账户是否已经登录
                if (UserSelectService.CurrentState != Interface.UserState.Online)
                {
                    // Offline with a known binding: sign in with the bound account's stored
                    // credentials.
                    return LoginWithBoundAccount(licenseInfo, u8UserID, appServer, ref user);

                }
                else
                {
                    // Online but signed in as a different iSD account from the one bound to this
                    // U8 user: no connection is made and the current account is kept.
                    if (UserSelectService.CurrentUser.UserName != user.UserName)
                    {
                        MessageBoxEx.Show(@"当前登录账号与U8关联账号不一致。");
                        return null;
                    }
                    else
                    {
                        U8Connection = new U8Connection(licenseInfo, u8UserID, appServer, user.UserName);
                        return U8Connection;
                    }
                }
            }
        }

        /// <summary>
        /// Signs in with the bound user's name and password, makes that account the selected iSD
        /// user, and builds the connection. userInfo is replaced by the login result, so the
        /// caller's variable changes too.
        /// </summary>
        private U8Connection LoginWithBoundAccount(ProductData licenseInfo, string u8UserID, string appServer, ref UserInfo userInfo)
        {
            if (licenseInfo == null) return null;
            //自动登录
            bool loginResult = false;
            try
            {
                loginResult = U8BindingService.Login(userInfo.UserName, userInfo.Password, out userInfo);
            }
            catch (WebException)
            {
                ShowProxySettingForm();
                return null;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(@"登录时发生错误：" + ex.Message);
                return null;
            }
            if (loginResult && userInfo != null)
            {
                // Copied to a local because an anonymous method cannot capture a ref parameter.
                UserInfo theInfo = userInfo;
                UserSelectService.SelectUser(delegate
                {
                    return theInfo;
                }, false);


                U8Connection = new U8Connection(licenseInfo, u8UserID, appServer, userInfo.UserName);
                return U8Connection;
            }
            else
            {
                MessageBoxEx.Show(@"登录失败");
                return null;
            }
        }

        /// <summary>
        /// 提示无法连接到网络
        /// </summary>
        private static void ShowProxySettingForm()
        {
            MessageBoxEx.Show(@"无法连接到网络，请检查您的网络设置。", @"绿色服务桌面");
        }
        #endregion
    }
}
