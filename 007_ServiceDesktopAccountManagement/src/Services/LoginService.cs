using System;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;

namespace ServiceDesktop.AccountManagement.Services
{
    /// <summary>
    /// Signs in at the account service (U8USER_VERIFY_ENDUSER with name and password).
    /// </summary>
    public class LoginService : ILoginService
    {
        public UserInfo Login(string userName, string password)
        {
            var userInfo = new UserInfo { UserName = userName, Password = password };
            int n = new FeedBackService().U8UserInvokeSerivce(U8USER_INVOKE_METHOD.U8USER_VERIFY_ENDUSER, UrlConfig.FeedBackURL, ref userInfo);
            if (n != 200)
                throw new Exception(FeedBackService.CheckU8Status(n));
            // Kept for the heartbeat's re-login and the profile's password check.
            userInfo.Password = password;
            return userInfo;
        }
    }
}
