/*
 * Defines a user record that XmlSerializer writes and reads under a root element named UserInfo.
 * Most properties carry XmlAttribute and become attributes of that root. iSDVersionOfUser,
 * IsHashedPwd, IsEmailValidate and IsMobileValidate have no such attribute, so they become child
 * elements. SerializeClone and SerializeFile run the same serializer over this instance: one
 * writes into memory to build a copy, and the other writes to a file. Only public read/write
 * properties take part, so the private fields are reached solely through them.
 */
using System.Xml.Serialization;
using System.IO;

namespace ServiceDesktop.AccountManagement
{
    /// <summary>
    /// Infomation about User
    /// </summary>
    [XmlRoot("UserInfo", IsNullable = false)]
    public class UserData
    {
        /// <summary>
        /// These are the backing fields for the public properties. XmlSerializer does not read
        /// private fields, so a value kept here without a matching public property would be lost by
        /// SerializeClone and never reach the file written by SerializeFile.
        /// </summary>
        private string isdVersionOfUser;
        private bool isHashedPwd;
        private bool isEmailValidate;
        private bool isMobileValidate;
        private bool isAdmin;
        private string department;
        private string job;
        private string role;
        private string qq;
        private string wechat;
        private string msn;
        /// <summary>
        /// Holds the avatar bytes. The HeadPic property hands out this same array, so a caller who
        /// changes its contents changes this object. The object returned by SerializeClone gets an
        /// array of its own.
        /// </summary>
        private byte[] headPic;
        private string accessToken;
        private string nickName;
        private bool savePassword;
        private bool autoLogin;
        private string email;
        private string mobilePhone;
        private string realName;
        private string password;
        private string productVersionOfUser;
        private string productCode;
        private string serviceCodeOfUser;
        private string enterpriseNameOfUser;
        private string enterpriseName2OfUser;
        private string userId;
        private string userName;

        /// <summary>
        /// 此用户当前使用的系统版本
        /// </summary>
        public string iSDVersionOfUser { get => isdVersionOfUser; set => isdVersionOfUser = value; }

        /// <summary>
        /// 是否已Hash过密码
        /// </summary>
        public bool IsHashedPwd { get => isHashedPwd; set => isHashedPwd = value; }


        /// <summary>
        /// 是否验证过邮箱
        /// </summary>
        public bool IsEmailValidate { get => isEmailValidate; set => isEmailValidate = value; }

        /// <summary>
        /// 是否验证过手机
        /// </summary>
        public bool IsMobileValidate { get => isMobileValidate; set => isMobileValidate = value; }

        /// <summary>
        /// Serialize user object for your own caching.
        /// </summary>
        /// <returns>UserData</returns>
        public UserData SerializeClone()
        {
            // Copies by a round trip: the whole object is written as XML into memory and read
            // back. The clone therefore shares no array with this one. Null strings are left out
            // of the XML and come back as null.
            XmlSerializer readSerializer = new XmlSerializer(typeof(UserData));
            MemoryStream stream = new MemoryStream();
            readSerializer.Serialize(stream, this);
            // Rewinds to the start, because Serialize leaves the position at the end and
            // Deserialize would otherwise find no XML to read.
            stream.Position = 0;
            UserData clone = (UserData)readSerializer.Deserialize(stream);
            return clone;
        }

        /// <summary>
        /// Serialize UserData object to file.
        /// </summary>
        public void SerializeFile(string file)
        {
            // Writes this object as XML to the given path, creating the file or replacing an
            // existing one. The stream is closed once Serialize returns.
            XmlSerializer readSerializer = new XmlSerializer(typeof(UserData));
            FileStream fs = File.Create(file);
            // Empties the stream before writing, so no bytes of earlier content remain after new
            // XML that may be shorter.
            fs.SetLength(0);
            readSerializer.Serialize(fs, this);
            fs.Close();
        }



        /// <summary>
        /// 是否是此单位的管理员
        /// </summary>
        [XmlAttribute] public bool IsAdmin { get => isAdmin; set => isAdmin = value; }

        /// <summary>
        /// 部门
        /// </summary>
        [XmlAttribute]
        public string Department { get => department; set => department = value; }

        /// <summary>
        /// 职位
        /// </summary>
        [XmlAttribute]
        public string Job { get => job; set => job = value; }

        /// <summary>
        /// 角色
        /// </summary>
        [XmlAttribute]
        public string Role { get => role; set => role = value; }

        /// <summary>
        /// 腾讯QQ
        /// </summary>
        [XmlAttribute]
        public string QQ { get => qq; set => qq = value; }

        /// <summary>
        /// 微信
        /// </summary>
        [XmlAttribute]
        public string Wechat { get => wechat; set => wechat = value; }

        /// <summary>
        /// MSN（已过时）
        /// </summary>
        [XmlAttribute]
        public string MSN { get => msn; set => msn = value; }

        /// <summary>
        /// 头像数据Byte数组
        /// </summary>
        [XmlAttribute]
        public byte[] HeadPic { get => headPic; set => headPic = value; }

        /// <summary>
        /// 含有token的加密串
        /// </summary>
        [XmlAttribute]
        public string AccessToken { get => accessToken; set => accessToken = value; }

        /// <summary>
        /// 网上交流平台中的昵称
        /// </summary>
        [XmlAttribute]
        public string NickName { get => nickName; set => nickName = value; }

        /// <summary>
        /// 记住密码
        /// </summary>
        [XmlAttribute] public bool SavePassword { get => savePassword; set => savePassword = value; }

        /// <summary>
        /// 是否自动登录
        /// </summary>
        [XmlAttribute] public bool AutoLogin { get => autoLogin; set => autoLogin = value; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [XmlAttribute]
        public string Email { get => email; set => email = value; }

        /// <summary>
        /// 手机
        /// </summary>
        [XmlAttribute]
        public string MobilePhone { get => mobilePhone; set => mobilePhone = value; }

        /// <summary>
        /// 中文姓名
        /// </summary>
        [XmlAttribute]
        public string RealName { get => realName; set => realName = value; }

        /// <summary>
        /// 密码
        /// </summary>
        [XmlAttribute]
        public string Password { get => password; set => password = value; }

        /// <summary>
        /// 该用户当前使用U8的版本。
        /// </summary>
        [XmlAttribute]
        public string ProductVersionOfUser { get => productVersionOfUser; set => productVersionOfUser = value; }

        /// <summary>
        /// 该用户当前使用U8的产品。
        /// </summary>
        [XmlAttribute]
        public string ProductCode { get => productCode; set => productCode = value; }

        /// <summary>
        /// 该用户当前登录的服务短号。
        /// </summary>
        [XmlAttribute]
        public string ServiceCodeOfUser { get => serviceCodeOfUser; set => serviceCodeOfUser = value; }

        /// <summary>
        /// 该用户当前登录的服务窗中文名。
        /// </summary>
        [XmlAttribute]
        public string EnterpriseNameOfUser { get => enterpriseNameOfUser; set => enterpriseNameOfUser = value; }
        /// <summary>
        /// Written as an attribute named EnterpriseName2OfUser, next to EnterpriseNameOfUser on the
        /// same root element.
        /// </summary>
        [XmlAttribute]
        public string EnterpriseName2OfUser { get => enterpriseName2OfUser; set => enterpriseName2OfUser = value; }

        /// <summary>
        /// 该用户的数据库ID。
        /// </summary>
        [XmlAttribute]
        public string UserId { get => userId; set => userId = value; }

        /// <summary>
        /// 该用户的用户名。
        /// </summary>
        [XmlAttribute]
        public string UserName { get => userName; set => userName = value; }
    } 

}
