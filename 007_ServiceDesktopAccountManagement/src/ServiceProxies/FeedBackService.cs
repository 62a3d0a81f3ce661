using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ServiceDesktop.AccountManagement.ServiceProxies
{
    /// <summary>
    /// Operations of the account web service (FeedBackURL).
    /// </summary>
    public enum U8USER_INVOKE_METHOD
    {
        U8USER_ACCEPT_OUT,
        U8USER_VERIFY_SERVICEUSER,
        U8USER_VERIFY_ENDUSER,
        U8USER_UPDATECOMNAME,
        U8ModifyUser,
        U8UploadAvatar,
        U8ModifyPassword,
        GetPasswordWithMsg,
        Registry,
        Mobiletionotif,
        Modifymobilestate,
        ActTypeEmail,
        isexist,
        NickNameExist,
        EmailExist,
        Mobilecodecheck
    }

    /// <summary>
    /// Client of the account web service. A call POSTs the UserInfo, XML-serialized, to
    /// &lt;url&gt;/&lt;method&gt;; the reply is &lt;Result&gt;&lt;Status&gt;code&lt;/Status&gt;, with the
    /// service's UserInfo when it returns one and the SMS code (SmsAuthcode) that Mobiletionotif sends.
    /// 200 is success. A network failure throws WebException.
    /// </summary>
    public class FeedBackService
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(UserInfo));

        private static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { 400101, "用户名或密码错误" },
            { 400102, "用户名已存在" },
            { 400103, "昵称已存在" },
            { 400104, "邮箱已被使用" },
            { 400105, "手机号码已被使用" },
            { 400106, "会话已失效，请重新登录" },
            { 400107, "用户不存在" },
            { 400108, "未授权的用户" },
            { 400109, "旧密码不正确" },
        };

        /// <summary>
        /// Returns the service's status code; on a reply that holds a UserInfo, userInfo becomes it.
        /// </summary>
        public int U8UserInvokeSerivce(U8USER_INVOKE_METHOD method, string url, ref UserInfo userInfo)
        {
            var request = new StringWriter();
            Serializer.Serialize(request, userInfo);
            XElement result = Post(url, method.ToString(), request.ToString());
            XElement user = result.Element("UserInfo");
            if (user != null)
                userInfo = (UserInfo)Serializer.Deserialize(user.CreateReader());
            if (result.Element("SmsAuthcode") != null)
                SmsService.SmsAuthcode = result.Element("SmsAuthcode").Value;
            return (int)result.Element("Status");
        }

        /// <summary>
        /// POSTs the XML to &lt;url&gt;/&lt;operation&gt; and returns the XML reply.
        /// </summary>
        internal static XElement Post(string url, string operation, string xml)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                return XElement.Parse(client.UploadString(url.TrimEnd('/') + "/" + operation, xml));
            }
        }

        /// <summary>
        /// "" for 200, else the reason to show for the status code.
        /// </summary>
        public static string CheckU8Status(int status)
        {
            if (status == 200)
                return "";
            string message;
            return Messages.TryGetValue(status, out message) ? message : "服务器返回错误，状态码：" + status;
        }
    }

    /// <summary>
    /// The verification code of the last SMS that the account service sent (Mobiletionotif).
    /// </summary>
    public static class SmsService
    {
        public static string SmsAuthcode { get; set; } = string.Empty;
    }
}
