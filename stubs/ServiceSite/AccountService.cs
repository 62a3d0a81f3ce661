// Part of the service site stand-in (see ServiceSite.cs): the account service at FeedBackURL, as
// 007's FeedBackService and U8BindingService call it. An operation is a POST of the account record
// (006's UserInfo) to <FeedBackURL>/<operation>, answered <Result><Status>code</Status>[<UserInfo>]
// [<SmsAuthcode>]</Result> (200 is success, 4001xx the errors that FeedBackService names); the bound
// U8 accounts are 007's BoundAccountData. Sign-in hands out a token that the heartbeat checks; the
// tokens live only while the stand-in runs, so after a restart the client is told to sign in again.
// The SMS codes and mails that the real service sends are written to the console.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using ServiceDesktop.AccountManagement;

namespace ServiceSite
{
    public class AccountService
    {
        private const string Root = "/FeedBack/FeedBackService.asmx";
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(UserInfo));
        private static readonly XNamespace NS = BoundAccountData.NS;
        private readonly List<UserInfo> _users;
        private readonly XElement _data;
        private readonly Dictionary<string, UserInfo> _tokens = new Dictionary<string, UserInfo>();
        private readonly Random _random = new Random();

        /// <summary>The port the site listens on, for the links in its mails.</summary>
        public static int Port { get; set; } = 8080;

        public AccountService(XElement data)
        {
            _data = data;
            _users = data.Elements("UserInfo").Select(user => (UserInfo)Serializer.Deserialize(user.CreateReader())).ToList();
        }

        public Reply Answer(string path, NameValueCollection query, string body)
        {
            if (!path.StartsWith(Root, StringComparison.OrdinalIgnoreCase))
                return null;
            string operation = path.Substring(Root.Length).Trim('/');
            switch (operation)
            {
                case "":
                    // The desktop's check that the site can be reached.
                    return Reply.Xml(new XElement("Result", new XElement("Status", 200)));
                case "ValidateLoginAccount":
                    return Reply.Xml(new XElement("Result", new XElement("Status", Find(query["account"]) == null ? 400107 : 200)));
                case "ValidateEmail":
                    UserInfo mailed = Find(query["user"]);
                    if (mailed == null || mailed.Email != query["email"])
                        return Reply.Xml(new XElement("Result", new XElement("Status", 400107)));
                    mailed.IsEmailValidate = true;
                    return Reply.Xml(new XElement("Result", new XElement("Status", 200), new XElement("Message", "邮箱已验证")));
                case "ValidateU8Binding":
                case "BindU8Account":
                case "GetBoundU8Accounts":
                case "DeleteU8Binding":
                    return Reply.Xml(Binding(operation, BoundAccountData.Load(body)));
            }
            // The body declares utf-16 but comes in UTF-8: read from the text, the declaration is not used.
            var request = (UserInfo)Serializer.Deserialize(new StringReader(body));
            UserInfo returned = null;
            string smsCode = null;
            int status = Invoke(operation, request, ref returned, ref smsCode);
            var result = new XElement("Result", new XElement("Status", status));
            if (returned != null)
                result.Add(Public(returned));
            if (smsCode != null)
                result.Add(new XElement("SmsAuthcode", smsCode));
            return Reply.Xml(result);
        }

        private int Invoke(string operation, UserInfo request, ref UserInfo returned, ref string smsCode)
        {
            UserInfo user = Find(request.UserName);
            UserInfo signedIn;
            _tokens.TryGetValue(request.AppToken ?? string.Empty, out signedIn);
            switch (operation)
            {
                case "U8USER_VERIFY_ENDUSER":
                    // Only a token: the heartbeat's check of the session.
                    if (request.UserName == null && request.Password == null)
                        return signedIn == null ? 400106 : 200;
                    if (user == null || request.Password != (request.IsHashedPwd ? Md5(user.Password) : user.Password))
                        return 400101;
                    user.AppToken = Guid.NewGuid().ToString("N");
                    _tokens[user.AppToken] = user;
                    returned = user;
                    return 200;
                case "U8USER_VERIFY_SERVICEUSER":
                    returned = user;
                    return user == null ? 400107 : 200;
                case "U8USER_UPDATECOMNAME":
                    if (signedIn == null)
                        return 400106;
                    // Another enterprise: its administrator is not this user.
                    if (!string.IsNullOrEmpty(signedIn.Servicesign) && signedIn.Servicesign != request.Servicesign)
                        signedIn.IsAdmin = false;
                    signedIn.Servicesign = request.Servicesign;
                    signedIn.Comname = request.Comname;
                    signedIn.U8Version = request.U8Version;
                    signedIn.iSDVersion = request.iSDVersion;
                    returned = signedIn;
                    return 200;
                case "U8ModifyUser":
                    if (signedIn == null)
                        return 400106;
                    // A changed e-mail or mobile is not verified yet.
                    signedIn.IsEmailValidate &= signedIn.Email == request.Email;
                    signedIn.IsMobileValidate &= signedIn.Mobile == request.Mobile;
                    signedIn.Name = request.Name;
                    signedIn.NickName = request.NickName;
                    signedIn.Comname2 = request.Comname2;
                    signedIn.Email = request.Email;
                    signedIn.Mobile = request.Mobile;
                    signedIn.QQ = request.QQ;
                    signedIn.Wechat = request.Wechat;
                    signedIn.Department = request.Department;
                    signedIn.Job = request.Job;
                    signedIn.Role = request.Role;
                    signedIn.iSDVersion = request.iSDVersion;
                    returned = signedIn;
                    return 200;
                case "U8UploadAvatar":
                    if (signedIn == null)
                        return 400106;
                    signedIn.Avatar = request.Avatar;
                    return 200;
                case "U8ModifyPassword":
                    if (signedIn == null)
                        return 400106;
                    if (request.Oldpassword != signedIn.Password)
                        return 400109;
                    signedIn.Password = request.Password;
                    return 200;
                case "isexist":
                    // A name in use answers with what password recovery offers.
                    if (user == null)
                        return 200;
                    returned = new UserInfo { UserName = user.UserName, Mobile = user.Mobile, Email = user.Email, IsMobileValidate = user.IsMobileValidate, IsEmailValidate = user.IsEmailValidate };
                    return 400102;
                case "NickNameExist":
                    return Taken(u => u.NickName, request.NickName) ? 400103 : 200;
                case "EmailExist":
                    return Taken(u => u.Email, request.Email) ? 400104 : 200;
                case "Mobilecodecheck":
                    return Taken(u => u.Mobile, request.Mobile) ? 400105 : 200;
                case "Registry":
                    if (user != null)
                        return 400102;
                    if (Taken(u => u.NickName, request.NickName))
                        return 400103;
                    if (Taken(u => u.Email, request.Email))
                        return 400104;
                    if (Taken(u => u.Mobile, request.Mobile))
                        return 400105;
                    request.Uid = Guid.NewGuid().ToString("N");
                    request.IsAdmin = request.IsEmailValidate = request.IsMobileValidate = false;
                    _users.Add(request);
                    Console.WriteLine("account {0} registered", request.UserName);
                    return 200;
                case "Mobiletionotif":
                    smsCode = _random.Next(1000000).ToString("000000");
                    Console.WriteLine("SMS to {0}: 您的验证码是 {1}", request.Mobile, smsCode);
                    return 200;
                case "Modifymobilestate":
                    if (user == null)
                        return 400107;
                    user.Mobile = request.Mobile;
                    user.IsMobileValidate = true;
                    return 200;
                case "ActTypeEmail":
                    if (user == null)
                        return 400107;
                    user.Email = request.Email;
                    Console.WriteLine("Mail to {0}: 请打开 http://127.0.0.1:{1}{2}/ValidateEmail?user={3}&email={4} 完成邮箱验证", request.Email, Port, Root, Uri.EscapeDataString(user.UserName), Uri.EscapeDataString(request.Email ?? string.Empty));
                    return 200;
                case "GetPasswordWithMsg":
                    if (user == null)
                        return 400107;
                    Console.WriteLine("{0} to {1}: 您的密码是 {2}", request.Mobile != null ? "SMS" : "Mail", request.Mobile ?? request.Email ?? user.Email, user.Password);
                    return 200;
            }
            return 500;
        }

        /// <summary>The bound U8 accounts: a U8 user of an enterprise (ServiceSing, U8UserID) to an account.</summary>
        private XElement Binding(string operation, BoundAccountData request)
        {
            List<XElement> bindings = _data.Elements("Binding").Where(b => (string)b.Attribute("UserName") == request.ISDUserName || operation == "ValidateU8Binding").ToList();
            XElement binding = bindings.FirstOrDefault(b => (string)b.Attribute("ServiceSign") == request.ServiceSing && (string)b.Attribute("U8UserID") == request.U8UserID);
            var reply = new BoundAccountData { ServiceSing = request.ServiceSing, U8UserID = request.U8UserID };
            switch (operation)
            {
                case "ValidateU8Binding":
                    UserInfo user = binding == null ? null : Find((string)binding.Attribute("UserName"));
                    if (user != null)
                    {
                        reply.ISDUserName = user.UserName;
                        reply.ISDPassword = Md5(user.Password);
                        reply.Sucess = true;
                    }
                    break;
                case "BindU8Account":
                    UserInfo owner = Find(request.ISDUserName);
                    reply.Sucess = owner != null && owner.Password == request.ISDPassword;
                    if (reply.Sucess && binding == null)
                        _data.Add(new XElement("Binding", new XAttribute("ServiceSign", request.ServiceSing), new XAttribute("U8UserID", request.U8UserID), new XAttribute("UserName", owner.UserName)));
                    break;
                case "GetBoundU8Accounts":
                    return new XElement(NS + "ArrayOfBoundAccountData", bindings.Select(b => XElement.Parse(new BoundAccountData { ServiceSing = (string)b.Attribute("ServiceSign"), U8UserID = (string)b.Attribute("U8UserID"), ISDUserName = request.ISDUserName, Sucess = true }.ToXml())));
                case "DeleteU8Binding":
                    reply.Sucess = binding != null;
                    binding?.Remove();
                    break;
            }
            return XElement.Parse(reply.ToXml());
        }

        /// <summary>The account's real name; null when there is no such account.</summary>
        public string NameOf(string userName)
        {
            UserInfo user = Find(userName);
            return user == null ? null : user.Name;
        }

        private UserInfo Find(string userName)
        {
            return _users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        private bool Taken(Func<UserInfo, string> field, string value)
        {
            return !string.IsNullOrEmpty(value) && _users.Any(u => string.Equals(field(u), value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The record as the service hands it out: no password and no picture, which the client cannot read back.</summary>
        private static XElement Public(UserInfo user)
        {
            var text = new StringWriter();
            Serializer.Serialize(text, user);
            XElement element = XElement.Parse(text.ToString());
            element.Elements().Where(e => e.Name == "Password" || e.Name == "Oldpassword" || e.Name == "Avatar").Remove();
            return element;
        }

        /// <summary>The lower-case hex MD5 of the password's UTF-8 bytes, as the desktop hashes it.</summary>
        private static string Md5(string password)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)).Select(b => b.ToString("x2")));
        }
    }
}
