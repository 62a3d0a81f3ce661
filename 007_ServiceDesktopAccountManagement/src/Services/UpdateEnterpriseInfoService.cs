/*
 * Keeps the signed-in user's enterprise record on the server in step with the local product data.
 * When the user is online and the product has a service code, it compares service code, enterprise
 * name, product version and client version with the values stored on the user. If any differ, it
 * sends one update that carries the product value where one is present and the user's stored value
 * otherwise. The returned values are copied back onto the cached user only after a 200 reply, so a
 * failed or throwing call leaves it unchanged and is only logged.
 */
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Utils;
using System;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;

namespace ServiceDesktop.AccountManagement.Services
{
    [Service(typeof(IUpdateEnterpriseInfoService), AddOnDemand = true)]
    public class UpdateEnterpriseInfoService : IUpdateEnterpriseInfoService
    {
        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IUserSelectService UserSelectService
        {
            get;
            set;
        }

        public void UpdateEnterpriseInfo()
        {
            var productData = EnterpriseAuthService.ProductData;
            var userData = this.UserSelectService.CurrentUser;

            if (this.UserSelectService.CurrentState == UserState.Online
                && userData != null 
                && productData != null 
                && !String.IsNullOrEmpty(productData.ServiceCode)) {

                // A product field counts as a change only when it is non-empty and differs from
                // the stored value, so an empty EnterpriseName never triggers an update. A
                // non-null client version whose text differs from the stored one does trigger it.
                bool isNeedUpdate =
                    !string.IsNullOrEmpty(productData.ServiceCode) && productData.ServiceCode != userData.ServiceCodeOfUser
                    || !string.IsNullOrEmpty(productData.EnterpriseName) && productData.EnterpriseName != userData.EnterpriseNameOfUser
                    || !string.IsNullOrEmpty(productData.ProductVersion) && productData.ProductVersion != userData.ProductVersionOfUser
                    || ClientConfig.iSDVersion!=null && ClientConfig.iSDVersion.ToString() != userData.iSDVersionOfUser;

                if (isNeedUpdate) {
                    Log.Logger.Info("开始更新企业信息");

                    var url = UrlConfig.FeedBackURL;

                    try {
                        var userInfo = new UserInfo();

                        userInfo.Uid = userData.UserId;
                        userInfo.UserName = userData.UserName;
                        userInfo.AppToken = userData.AccessToken;

                        //IsAdmin不能为空，否则操作会失败
                        if (!String.IsNullOrEmpty(productData.ServiceCode) && productData.ServiceCode != userData.ServiceCodeOfUser)
                            userInfo.IsAdmin = false;  //换了企业，则要重新判断是否管理员
                        else
                            userInfo.IsAdmin = userData.IsAdmin;

                        // Each field falls back to the user's stored value, so an empty product
                        // value never replaces one the user already has.
                        if (!String.IsNullOrEmpty(productData.ServiceCode))
                            userInfo.Servicesign = productData.ServiceCode;
                        else
                            userInfo.Servicesign = userData.ServiceCodeOfUser;

                        if (!String.IsNullOrEmpty(productData.EnterpriseName))
                            userInfo.Comname = productData.EnterpriseName;
                        else
                            userInfo.Comname = userData.EnterpriseNameOfUser;

                        if (!String.IsNullOrEmpty(productData.ProductVersion))
                            userInfo.U8Version = productData.ProductVersion;
                        else
                            userInfo.U8Version = userData.ProductVersionOfUser;

                        if (ClientConfig.iSDVersion != null)
                            userInfo.iSDVersion = ClientConfig.iSDVersion.ToString();
                        else
                            userInfo.iSDVersion = userData.iSDVersionOfUser;

                        var feedBackService = new FeedBackService();
                        // userInfo is passed by ref, so the values copied below are whatever the
                        // server leaves in it, not necessarily the ones set above.
                        int n = feedBackService.U8UserInvokeSerivce(
                                    U8USER_INVOKE_METHOD.U8USER_UPDATECOMNAME,
                                    url,
                                    ref userInfo);

                        Log.Logger.InfoFormat("更新企业信息结果状态码：{0}",n);

                        // Copying only on 200 keeps the cached user matching what the server
                        // accepted. After a failure, the next call sees the same difference and
                        // sends the update again.
                        if (n == 200) {
                            userData.IsAdmin = userInfo.IsAdmin;
                            userData.ServiceCodeOfUser = userInfo.Servicesign;
                            userData.EnterpriseNameOfUser = userInfo.Comname;
                            userData.ProductVersionOfUser = userInfo.U8Version;
                            userData.iSDVersionOfUser = userInfo.iSDVersion;
                        }
                    }
                    catch (Exception ex) {
                        // Failures are logged and swallowed, so a failed update never interrupts
                        // the caller.
                        Log.Logger.Error("更新用户对应企业信息异常", ex);
                    }
                }
                else {
                    Log.Logger.Info("无需更新企业信息");
                }
            }
        }
    }
}
