/*
 * Asks the remote feedback service about a user. ValidateUserRight sends the user name and service
 * code and turns the reply status into a grant flag. CheckIsAdmin sends only the name and reads
 * the admin flag that the call writes back into the same UserInfo.
 */
using System;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.U8Login;
using ServiceDesktop.Utils;
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.AccountManagement.Services
{
    [Service(typeof(IAccountService), AddOnDemand = true)]
    public class AccountService : IAccountService
    {
        /// <summary>
        /// 验证用户连接使用权限。注意：网络异常时，需要抛出异常!
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="serviceCode">客户终端服务号</param>
        /// <returns>返回授权状态：true:已授权连接;false:未授权连接;</returns>
        public bool ValidateUserRight(string userName, string serviceCode)
        {
            string url = UrlConfig.FeedBackURL;

            var userInfo = new UserInfo
            {
                UserName = userName,
                Servicesign = serviceCode,
            };

            //int n 连接状态码 200 正确，其他错误
            FeedBackService feedBackService = new FeedBackService();
            // Only status 200 yields true, and any other code yields false. An exception thrown by
            // the call is the only way an error reaches the caller.
            int n = feedBackService.U8UserInvokeSerivce(
                U8USER_INVOKE_METHOD.U8USER_ACCEPT_OUT, 
                url, 
                ref userInfo);

            if (n == 200) {
                //已授权使用
                return true;
            }
            else if (n == 400108) {
                //未授权用户 返回 false
                return false;
            }
            return false;
        }

        public bool CheckIsAdmin(string userName)
        {
            // An empty name is rejected with the same exception as null, before any remote call is
            // made.
            if (string.IsNullOrEmpty(userName))
                throw new ArgumentNullException("userName");

            string url = UrlConfig.FeedBackURL;

            FeedBackService feedBackService = new FeedBackService();

            //用于参数输入
            var userInfo = new UserInfo()
            {
                UserName = userName
            };

            int n = feedBackService.U8UserInvokeSerivce(
                        U8USER_INVOKE_METHOD.U8USER_VERIFY_SERVICEUSER,
                        url,
                        ref userInfo);

            if (n == 200) {
                // IsAdmin is read from userInfo because the call receives it by ref and can fill
                // it in. Any other status, for example 500, throws an exception that carries the
                // code.
                return userInfo.IsAdmin;
            }
            else
                throw new Exception("调用检查是否管理员接口失败，状态码：" + n);
        }
    }
}
