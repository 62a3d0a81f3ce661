/*
 * Parses, normalises and compares user ID strings. Each ID is built from a user code, a system
 * code and an optional client type, joined by the separator characters in UTUCommonConfig. Parse
 * is the core: the static helpers for creating, comparing, mobile testing and listing client
 * variants each parse their input first and then work on the parts. Parse also builds two
 * lowercased forms. The user ID holds the user code and the system code. The full ID adds the
 * client type only for clients that are not PC. The property setters are private, so the parts
 * stay fixed once Parse fills them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Common
{
    public class UserIDInfo
    {
        /// <summary>
        /// Set only in Parse. It is true for any client type that does not compare equal to "PC"
        /// under Utlis.CompareStringIgnoreCase.
        /// </summary>
        private bool _isMobile;
        /// <summary>
        /// 用户代码
        /// </summary>
        public string UserCode { get; private set; }

        /// <summary>
        /// 系统代码
        /// </summary>
        public string SystemCode { get; private set; }

        /// <summary>
        /// 客户端类型
        /// </summary>
        public string ClientType { get; private set; }

        /// <summary>
        /// 是否为移动版类型
        /// </summary>
        public bool IsMobile
        {
            get
            {
                return this._isMobile;
            }
        }

        /// <summary>
        /// Lowercased. It equals _userID for PC clients; for other clients it also carries the type
        /// separator and the client type.
        /// </summary>
        private string _fullUserID;
        /// <summary>
        /// 获得完整的UserId,该ID格式为:用户代码|系统代码[|客户端类型]
        /// </summary>
        /// <returns>这里返回为完整的UserID</returns>
        public string GetFullUserID()
        {
            return this._fullUserID;
        }

        /// <summary>
        /// 转换userID,设置为了小写
        /// </summary>
        public static string ConvertUserID(string str)
        {
            if (str == null)
            {
                // Null becomes an empty string, so callers never get null back.
                return string.Empty;
            }
            else
            {

                return str.ToLower();
            }
        }


        private string _userID;
        /// <summary>
        /// 获得UserId,该ID格式为:用户代码|系统代码
        /// </summary>
        /// <returns>这里返回为UserID</returns>
        public string GetUserID()
        {
            return this._userID;
        }

        /// <summary>
        /// 解析UserID为UserIDInfo
        /// </summary>
        /// <param name="userID">UserID字符串，ID格式为:用户代码|系统代码[|客户端类型]</param>
        /// <param name="defaultSysCode">默认系统编码</param>
        /// <param name="defautType">默认系统类型</param>
        public static UserIDInfo Parse(string userID, string defaultSysCode = "", string defautType = "PC")
        {
            if (string.IsNullOrEmpty(userID))
            {
                // Null or empty input gives null rather than an instance, so callers must check
                // the result.
                return null;
            }

            UserIDInfo info = new UserIDInfo();


            string sysType = null;
            #region 设置用户代码、系统编码、客户端类
            if (userID.Contains(UTUCommonConfig.UserIDSplitChar))
            {
                // The split is at the last separator, so earlier separators stay inside the user
                // code. With split char S, "a"+S+"b"+S+"u8" gives UserCode "a"+S+"b" and the
                // remainder "u8".
                int index = userID.LastIndexOf(UTUCommonConfig.UserIDSplitChar);
                info.UserCode = userID.Substring(0, index);
                sysType = userID.Substring(index + 1);
            }
            else
            {
                info.UserCode = userID;
                // Without a separator the whole input is the user code. The system part falls back
                // to defaultSysCode, or to UTUCommonConfig.DefaultSystemID when that is empty. The
                // fallback is split below like any other value, so it can carry a client type too.
                sysType = string.IsNullOrEmpty(defaultSysCode) ? UTUCommonConfig.DefaultSystemID : defaultSysCode;
            }

            //如果没有找到客户端类型，放入默认客户端类型
            if (sysType.Contains(UTUCommonConfig.UserIDTypeSplitChar))
            {
                // The last type separator wins: with type char T, "u8"+T+"ios" gives SystemCode
                // "u8" and ClientType "ios". Without a type separator, defautType (by default
                // "PC") is used.
                int index = sysType.LastIndexOf(UTUCommonConfig.UserIDTypeSplitChar);
                info.SystemCode = sysType.Substring(0, index);
                info.ClientType = sysType.Substring(index + 1);
            }
            else
            {
                info.SystemCode = sysType;
                info.ClientType = defautType;
            }
            #endregion
            // Only the stored ID strings are lowercased; UserCode, SystemCode and ClientType keep
            // the case of the input.
            info._userID = ConvertUserID(info.UserCode + UTUCommonConfig.UserIDSplitChar + info.SystemCode);

            info._isMobile = !Utlis.CompareStringIgnoreCase("PC", info.ClientType).Equals(0);
            // For example, "Abc"+S+"U8"+T+"ios" gives the full ID "abc"+S+"u8"+T+"ios".
            // "Abc"+S+"U8" with the default type gives "abc"+S+"u8", which is the same as the user
            // ID.
            if (info._isMobile)
            {
                info._fullUserID = ConvertUserID(info.UserCode
                      + UTUCommonConfig.UserIDSplitChar + info.SystemCode
                      + UTUCommonConfig.UserIDTypeSplitChar + info.ClientType);
            }
            else
            {
                info._fullUserID = ConvertUserID(info.UserCode
                      + UTUCommonConfig.UserIDSplitChar + info.SystemCode);
            }

            return info;
        }


        /// <summary>
        /// 重设UserID为完整的用户ID
        /// </summary>
        /// <param name="userID">UserID字符串，ID格式为:用户代码|系统代码[|客户端类型]</param>
        /// <param name="defaultSysCode">默认系统编码</param>
        /// <param name="defaultType">默认登陆类型</param>
        public static string CreateUserID(string userID, string defaultSysCode = "", string defaultType = "PC")
        {
            if (string.IsNullOrEmpty(userID))
            {
                return string.Empty;
            }

            //处理
            UserIDInfo info = UserIDInfo.Parse(userID, defaultSysCode, defaultType);
            if (info == null)
            {
                return string.Empty;
            }
            return info.GetFullUserID();
        }

        /// <summary>
        /// 判断两个userID是否相同,可以不比较登录类型
        /// </summary>
        public static bool UserIDIsEquals(string userID1, string userID2, bool checkLoginType = false)
        {
            //如果整个ID相同的话
            if (Utlis.CompareStringIgnoreCase(userID1, userID2).Equals(0))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(userID1) && !string.IsNullOrEmpty(userID2))
            {
                // Both IDs are parsed with the default arguments. An ID with no system part is
                // compared as if it had UTUCommonConfig.DefaultSystemID, and one with no type is
                // compared as PC.
                UserIDInfo info1 = UserIDInfo.Parse(userID1);
                UserIDInfo info2 = UserIDInfo.Parse(userID2);


                if (!Utlis.CompareStringIgnoreCase(info1.SystemCode, info2.SystemCode).Equals(0))
                {
                    return false;
                }


                // When checkLoginType is false, the PC and mobile IDs of the same user on the same
                // system count as equal.
                if (checkLoginType)
                {
                    if (!Utlis.CompareStringIgnoreCase(info1.ClientType, info2.ClientType).Equals(0))
                    {
                        return false;
                    }
                }


                if (Utlis.CompareStringIgnoreCase(info1.UserCode, info2.UserCode).Equals(0))
                {
                    return true;
                }

            }

            // Reached when, after the whole-string check, either ID is null or empty, or when the
            // user codes differ.
            return false;
        }


        /// <summary>
        /// 客户端登录的时候，登录需要相应的UserID,那么服务端需要能组装出相应的userID来
        /// </summary>
        public static void CreateUserID(List<PersonInfo> personList)
        {
            if (personList == null)
            {
                return;
            }
            foreach (PersonInfo personInfo in personList)
            {
                // The person's SystemCode is only a default: if UserCode already contains the
                // split char, the system code inside it wins. An empty UserCode gives an empty
                // UserId.
                personInfo.UserId = CreateUserID(personInfo.UserCode, personInfo.SystemCode);
            }
        }

        /// <summary>
        /// 判断是否为移动版本的userId, 根据客户端类型，判断是否移动版本
        /// </summary>
        public static bool IsMobileUserID(string userID)
        {
            UserIDInfo info = UserIDInfo.Parse(userID);
            // Null or empty IDs parse to null, so they report false.
            return info != null && info.IsMobile;
        }

        /// <summary>
        /// 获取所有客户端类型的UserID：PC、android、ios、wp
        /// </summary>
        public List<string> GetAllClientTypeUserID()
        {
            List<string> list = new List<string>();
            // The first entry is the user ID with no client type, which is also the PC form.
            list.Add(this.GetUserID());
            // Re-parsing the user ID uses the given type as the default client type, so each entry
            // is the lowercased full ID for that client.
            list.Add(CreateUserID(this.GetUserID(), "", "android"));
            list.Add(CreateUserID(this.GetUserID(), "", "ios"));
            list.Add(CreateUserID(this.GetUserID(), "", "wp"));
            return list;
        }


        /// <summary>
        /// 获取所有的客户端Userid
        /// </summary>
        public static List<string> GetAllClientTypeUserID(string userID)
        {
            //解析全称的userID
            UserIDInfo info = UserIDInfo.Parse(userID);
            // Null or empty input gives an empty list rather than null.
            if (info != null)
            {
                //获取所有客户端类型的userID
                return info.GetAllClientTypeUserID();
            }
            return new List<string>();
        }
    }
}
