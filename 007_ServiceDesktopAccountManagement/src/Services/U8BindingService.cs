using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;

namespace ServiceDesktop.AccountManagement.Services
{
    /// <summary>
    /// U8 account links at the account service (FeedBackURL): each operation POSTs a
    /// BoundAccountData and is answered with one (Head/Sucess), GetBoundU8Accounts with a list of
    /// them. A network failure throws WebException.
    /// </summary>
    public class U8BindingService : IU8BindingService
    {
        public bool ValidateU8Binding(string serviceSign, string u8UserID, out UserInfo userInfo)
        {
            BoundAccountData reply = Invoke("ValidateU8Binding", new BoundAccountData { ServiceSing = serviceSign, U8UserID = u8UserID });
            // A successful reply carries the stored, hashed password, hence IsHashedPwd. On
            // failure userInfo is null.
            userInfo = reply.Sucess ? new UserInfo { UserName = reply.ISDUserName, Password = reply.ISDPassword, IsHashedPwd = true } : null;
            return reply.Sucess;
        }

        public bool BindU8Account(string serviceSign, string u8UserID, string isdUserName, string isdPassword)
        {
            return Invoke("BindU8Account", new BoundAccountData { ServiceSing = serviceSign, U8UserID = u8UserID, ISDUserName = isdUserName, ISDPassword = isdPassword }).Sucess;
        }

        public bool Login(string userName, string hashedPassword, out UserInfo userInfo)
        {
            userInfo = new UserInfo { UserName = userName, Password = hashedPassword, IsHashedPwd = true };
            // The call may replace userInfo through ref. The password and hash flag are restored
            // afterwards, so the caller keeps the hash it passed.
            int n = new FeedBackService().U8UserInvokeSerivce(U8USER_INVOKE_METHOD.U8USER_VERIFY_ENDUSER, UrlConfig.FeedBackURL, ref userInfo);
            userInfo.Password = hashedPassword;
            userInfo.IsHashedPwd = true;
            // Only status 200 counts as signed in. Other codes return false without throwing.
            return n == 200;
        }

        public List<U8Account> GetBoundU8Accounts(string isdUserName)
        {
            XElement reply = FeedBackService.Post(UrlConfig.FeedBackURL, "GetBoundU8Accounts", new BoundAccountData { ISDUserName = isdUserName }.ToXml());
            // Each BoundAccountData child is reparsed on its own. A reply with none gives an empty
            // list.
            return reply.Elements(BoundAccountData.NS + "BoundAccountData")
                .Select(e => BoundAccountData.Load(e.ToString()))
                .Select(b => new U8Account(b.ServiceSing, b.U8UserID)).ToList();
        }

        public bool DeleteU8Binding(string serviceSign, string u8UserID, string isdUserName)
        {
            return Invoke("DeleteU8Binding", new BoundAccountData { ServiceSing = serviceSign, U8UserID = u8UserID, ISDUserName = isdUserName }).Sucess;
        }

        private static BoundAccountData Invoke(string operation, BoundAccountData data)
        {
            // Every single-record operation shares this round trip. The reply element is reparsed
            // from its XML text.
            return BoundAccountData.Load(FeedBackService.Post(UrlConfig.FeedBackURL, operation, data.ToXml()).ToString());
        }
    }
}
