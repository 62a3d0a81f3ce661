/*
 * Manages user accounts in the UFSystem database through XML-in, XML-out calls: listing active
 * ordinary users, creating or updating them, changing and checking passwords, and disabling or
 * deleting them. It also serves the database server version, the patch-server address, a
 * server-time token and RSA key pairs. The version-tagged entry points first run IsCompatible.
 * Write paths then build an <u8allinone><user> packet for AddUser, which rejects preset accounts
 * and weak passwords before one IF/ELSE batch inserts or updates UA_User. Every database call
 * takes its connection string from GetConnString, which builds it once and caches it in
 * _connString. Most failures become errdesc attributes or ref error strings, while DeleteUser lets
 * its errors propagate to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml;
using UFSoft.U8.Framework.Login.UI;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Interop.U8RsaTool;
using System.IO;
using System.Net; 
using System.Configuration;
using System.Collections.Generic;

namespace  UFIDA.U8.Admin.User
{
    /// <summary>
    /// Apart from the cached connection string, no state is kept between calls, and each method
    /// opens and closes its own SqlConnection.
    /// </summary>
    public class U8AllinOne
    {
        /// <summary>
        /// These three values are combined by GenerateKeyEx into the number that is sent along with
        /// the connection-string request.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetProcessHeap();
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentThreadId();
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentProcessId();

        /* 使用Windows API函数输出调试信息,
            * 使用方法：
            *         1).启动调试视图软件DT,进入管理模式设置过滤器以输出指定的程序的调试输出(也可以输出全部程序的输出)
            *         2).调试时代码里面调用OutputDebugString()函数内部输出调试信息
            *
            *      时间格式为：yyyy-mm-dd hh:mm:ss:毫秒 
            */
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        static extern void OutputDebugString(string msg);

        /// <summary>
        /// The native call writes its encoded output into the caller-supplied StringBuilder, and
        /// EncodeString sizes that buffer.
        /// </summary>
        [DllImport("SecuComm.dll")]
        private static extern bool CommEncode(string cSrc, StringBuilder cTar);

        ///<summary>检查U8AllinOne兼容性</summary>
        ///<returns>
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        public string BeCompatible(string allInOneVersion)
        {
            // The reply has the shape <return result='' errdesc=''/>. result becomes 1 or 0, and
            // errdesc is filled only when an exception escapes, in which case result stays empty.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<return result='' errdesc=''/>");

            try
            {
                //若是兼容
                if (IsCompatible(allInOneVersion))
                {
                    xmlDoc.DocumentElement.SetAttribute("result", "1");
                }
                else
                {
                    xmlDoc.DocumentElement.SetAttribute("result", "0");
                }
            }
            catch (Exception ex)
            {
                xmlDoc.DocumentElement.SetAttribute("errdesc", ex.Message);
            }

            return xmlDoc.OuterXml;
        }

        ///<summary>检查U8AllinOne兼容性</summary>
        ///<returns>
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        private bool IsCompatible(string allInOneVersion)
        {
            //若是兼容性版本allinone版本号=0，则参数传入的就是0，直接返回true（即代码开发时传入0，来跳过兼容性检查）
            if (allInOneVersion.Equals("0"))
            {
                return true;
            }

            try
            {
                string path = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                path = path.Substring(8, path.Length - 8);

                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = path + ".config";
                var mappedConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                // The setting is a comma-separated list matched exactly, without trimming. With
                // "1.0,2.0" a caller passing 2.0 is accepted, but with "1.0, 2.0" the second entry
                // is " 2.0" and would not match.
                string[] versions = mappedConfig.AppSettings.Settings["compatibleallinoneversion"].Value.Split(",".ToCharArray());
                if (versions.Contains(allInOneVersion))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A missing config file or a missing setting (Settings[...] then yields null)
                // throws here. The error is only logged, and the method falls through to return
                // true.
                Log("IsCompatible出错，" + ex.Message);
            }

            return true;
        }

        ///<summary>读取用户</summary>
        ///<returns>
        ///XAF数据包
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        public string ReadUsers(string allInOneVersion)
        {
            string result = "";
            XmlDocument xdResult = new XmlDocument();
            xdResult.LoadXml("<return errdesc=''></return>");
            try
            {
                if (!IsCompatible(allInOneVersion))
                {
                    throw new Exception("当前版本与U8AllinOne版本" + allInOneVersion + "不兼容");
                }

                // Only users with no admin flag, user type 0 and nState 0 are listed. AddUser
                // writes nState 0 for valid accounts, so accounts disabled with nState 1 are left
                // out.
                string sqlSelect = "SELECT cUser_ID,cUser_Name FROM UFSystem..UA_User WHERE ISNULL(iAdmin,0)=0 " +
                    " AND ISNULL(iUserType,0)=0 AND ISNULL(nState,0)=0";
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlSelect, conn);
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader sdr = cmd.ExecuteReader();
                    while (sdr.Read())
                    {
                        XmlElement xeUser = xdResult.CreateElement("user");
                        xeUser.SetAttribute("username", sdr["cUser_Name"].ToString());
                        xeUser.SetAttribute("usercode", sdr["cUser_ID"].ToString());
                        xeUser.SetAttribute("userpassword", ""); // 密文暂时不取
                        xdResult.DocumentElement.AppendChild(xeUser);
                    }
                    // The XML is captured only after every row is read. On failure the catch
                    // serializes the user elements already appended, together with errdesc.
                    result = xdResult.OuterXml;
                    sdr.Close();
                    cmd.Dispose();
                }

            }
            catch (Exception ex)
            {
                xdResult.DocumentElement.SetAttribute("errdesc", ex.Message);
                result = xdResult.OuterXml;
            }
            return result;
        }

        ///<summary>保存用户</summary>
        ///<returns>
        ///最终处理的错误信息
        ///<returns/>
        ///<param name="users">XAF数据包</param>
        ///<param name="allInOneVersion">allInOne版本号</param>
        public string WriteUsers(string users, string allInOneVersion)
        {
            string result = "";
            bool blnOA = false;
            XmlDocument xdUsers = new XmlDocument();
            xdUsers.XmlResolver = null;
            XmlDocument xdReturn = new XmlDocument();
            XmlDocument xdUser = new XmlDocument();
            // The reply collects one user element with usercode, username and reason for each
            // failed user. Users saved successfully add nothing, so an empty <return> with a blank
            // errdesc means every user was written.
            xdReturn.LoadXml("<return errdesc='' info=''></return>");

            //若是兼容性版本allinone版本号=0，则是OA库
            if (allInOneVersion.Equals("0"))
            {
                blnOA = true;
            }

            try
            {
                if (!IsCompatible(allInOneVersion))
                {
                    throw new Exception("当前版本与U8AllinOne版本" + allInOneVersion + "不兼容");
                }

                xdUsers.LoadXml(users);
                // A root <users> element is expected, and each child must carry usercode,
                // username, password and changepwd attributes. A missing one throws, ends the loop
                // and lands in errdesc, while users processed before it stay saved.
                foreach (XmlNode xnUser in xdUsers.SelectSingleNode("users").ChildNodes)
                {
                    // The template fixes fld_user_validity at 1, which AddUser turns into nState 0
                    // (active). changepwd is copied into distributing, so changepwd=1 selects the
                    // mode that stores a NULL password and forces a change at first login.
                    xdUser.LoadXml("<u8allinone><user><fld_user_code></fld_user_code><fld_user_name></fld_user_name><fld_user_password></fld_user_password><fld_user_validity>1</fld_user_validity><distributing>1</distributing><isoa>0</isoa></user></u8allinone>");
                    xdUser.SelectSingleNode("/u8allinone/user/fld_user_code").InnerText = xnUser.Attributes["usercode"].InnerText;
                    xdUser.SelectSingleNode("/u8allinone/user/fld_user_name").InnerText = xnUser.Attributes["username"].InnerText;
                    xdUser.SelectSingleNode("/u8allinone/user/fld_user_password").InnerText = xnUser.Attributes["password"].InnerText;
                    xdUser.SelectSingleNode("/u8allinone/user/distributing").InnerText = xnUser.Attributes["changepwd"].InnerText;
                    if (blnOA)
                    {
                        xdUser.SelectSingleNode("/u8allinone/user/isoa").InnerText = "1";
                    }
                    // This is cleared for each user so that the reason attached below comes from
                    // this user's AddUser call and not an earlier one.
                    result = "";

                    if (!AddUser(xdUser.OuterXml, ref result))
                    {
                        XmlElement xeUser = xdReturn.CreateElement("user");
                        xeUser.SetAttribute("username", xnUser.Attributes["username"].InnerText);
                        xeUser.SetAttribute("usercode", xnUser.Attributes["usercode"].InnerText);
                        xeUser.SetAttribute("reason", result);
                        xdReturn.DocumentElement.AppendChild(xeUser);
                    }
                }

            }
            catch (Exception ex)
            {
                xdReturn.DocumentElement.SetAttribute("errdesc", ex.Message);
            }
            return xdReturn.OuterXml;
        }

        ///<summary>添加用户</summary>
        ///<returns>
        ///false=失败，true=成功
        ///<returns/>
        ///<param name="UserinfoXml">XAF数据包</param>
        ///<param name="strErr">最终处理的错误信息</param>
        public bool AddUser(string UserinfoXml, ref string strErr)
        {
            //权限分配模式分为两种，标识值distributing的取值为：
            //0，简易分配模式
            //1，权限分配模式
            string userCode = "";
            string userName = "";
            string userPwd = "";
            string userEnabled = "";
            string sqlCmd = "";
            bool blnDistributing = false;
            bool blnOA = false;

            XmlDocument xdUserInfo = new XmlDocument();
            xdUserInfo.XmlResolver = null;

            try
            {
                // fld_user_code, fld_user_name, fld_user_password and fld_user_validity are
                // required, and a missing node throws and is reported through strErr. distributing
                // and isoa are optional and default to false.
                xdUserInfo.LoadXml(UserinfoXml);

                userCode = xdUserInfo.SelectSingleNode("/u8allinone/user/fld_user_code").InnerText;
                userName = xdUserInfo.SelectSingleNode("/u8allinone/user/fld_user_name").InnerText;
                userPwd = xdUserInfo.SelectSingleNode("/u8allinone/user/fld_user_password").InnerText;
                userEnabled = xdUserInfo.SelectSingleNode("/u8allinone/user/fld_user_validity").InnerText;
                //1-有效，0是无效，U8的0和1与标准值相反
                userEnabled = (userEnabled.Trim().Equals("0")) ? "1" : "0";
                if (xdUserInfo.SelectSingleNode("/u8allinone/user/distributing") != null)
                {
                    blnDistributing = (xdUserInfo.SelectSingleNode("/u8allinone/user/distributing").InnerText == "1") ? true : false;
                }
                if (xdUserInfo.SelectSingleNode("/u8allinone/user/isoa") != null)
                {
                    blnOA = (xdUserInfo.SelectSingleNode("/u8allinone/user/isoa").InnerText == "1") ? true : false;
                }

                //系统预置用户不允许修改
                if (IsSystemUser(userCode))
                {
                    strErr = "系统预置用户不允许修改";
                    return false;
                }

                // The policy check runs on the plain text before encryption. It reports length or
                // strength failures through strErr.
                if (!PasswordIsOK(userCode, userPwd, ref strErr))
                {
                    return false;
                }

                // The encrypted text plus a char 3 suffix is the stored form. ChangePassword and
                // CheckPassword build it the same way, which lets CheckPassword compare it
                // directly with cPassword.
                UFSoft.U8.Framework.Login.UI.clsLogin objClsLogin = new clsLogin();
                //后三位是验证信息
                userPwd = objClsLogin.EnPassWord(userPwd) + (char)3;

                //如果在UA_User和UA_Group不存在，则检查用户编码或名称与现有用户、角色是否重复
                sqlCmd = "IF NOT EXISTS (SELECT TOP 1 1 FROM UFSystem..UA_User WITH (NOLOCK) WHERE cUser_ID=@userCode) \n";
                // For a new code, a clash is any role whose id or name equals the new code or
                // name, any user whose id or name equals the new name, or any user whose name
                // equals the new code. For an existing code, only the name is checked, against
                // roles and against other users (cUser_ID<>@userCode), so a user may keep its
                // current name.
                sqlCmd += "   SELECT TOP 1 1 FROM UFSystem..UA_Group WITH (NOLOCK) WHERE cGroup_ID=@userCode OR cGroup_Name=@userCode OR cGroup_ID=@userName OR cGroup_Name=@userName \n";
                sqlCmd += "   UNION ALL \n";
                sqlCmd += "   SELECT TOP 1 1 FROM UFSystem..UA_User WITH (NOLOCK) WHERE cUser_ID=@userName OR cUser_Name=@userName OR cUser_Name=@userCode \n";
                sqlCmd += "ELSE \n";
                sqlCmd += "   SELECT TOP 1 1 FROM UFSystem..UA_Group WITH (NOLOCK) WHERE cGroup_ID=@userName OR cGroup_Name=@userName \n";
                sqlCmd += "   UNION ALL \n";
                sqlCmd += "   SELECT TOP 1 1 FROM UFSystem..UA_User WITH (NOLOCK) WHERE (cUser_ID=@userName OR cUser_Name=@userName) AND cUser_ID<>@userCode";
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlCmd, conn);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@userCode", userCode);
                    cmd.Parameters.AddWithValue("@userName", userName);
                    // @userPwd is not used by the duplicate check. It is bound now because the
                    // same command, with its parameters, is reused for the insert/update batch
                    // below.
                    cmd.Parameters.AddWithValue("@userPwd", userPwd);
                    SqlDataReader sdr = cmd.ExecuteReader();
                    // Any row from either half of the UNION ALL means a clash, and nothing is
                    // written.
                    if (sdr.Read())
                    {
                        sdr.Close();
                        strErr = "用户编码或名称和现有用户、角色编码名称重复，无法保存";
                        return false;
                    }
                    sdr.Close();

                    //如果UA_User不存在，则写表

                    sqlCmd = "IF NOT EXISTS(SELECT TOP 1 1 FROM UFSystem..UA_User WHERE cUser_ID=@userCode)\n";
                    sqlCmd += " INSERT INTO UFSystem..UA_User(cUser_ID,cUser_Name,cPassword,iAdmin,cDept,nState,localeID,authenMode,bModifyPWFirstLogin,bAllinOneUser)\n";
                    // In distributing mode the insert stores a NULL password and sets
                    // bModifyPWFirstLogin=1; otherwise the encrypted password is stored and no
                    // change is forced. A NULL cPassword is what lets CheckPassword accept an
                    // empty password for such users.
                    if (blnDistributing)
                    {
                        //--各业务系统权限分配模式时不处理密码，否则会导致UFSoft.U8.Framework.Login.BO.dll判断的密码与实际存储密码不符，无法登录
                        sqlCmd += " VALUES(@userCode,@userName,NULL,0,N''," + userEnabled + ",N'zh-CN',0,1,";
                    }
                    else
                    {
                        sqlCmd += " VALUES(@userCode,@userName,@userPwd,0,N''," + userEnabled + ",N'zh-CN',0,0,";
                    }
                    //OA用户不限制角色
                    if (blnOA)
                    {
                        sqlCmd += "0)\n";
                    }
                    else
                    {
                        sqlCmd += "1)\n";
                    }

                    //如果UA_User存在,则更新用户
                    //--各业务系统权限分配模式时不处理密码，否则会导致UFSoft.U8.Framework.Login.BO.dll判断的密码与实际存储密码不符，无法登录
                    sqlCmd += "ELSE \n";
                    // In distributing mode the update leaves cPassword as it is, clears
                    // dPasswordDate and bLogined, and forces a change at next login. Otherwise it
                    // overwrites cPassword and clears the forced-change flag.
                    if (blnDistributing)
                    {
                        sqlCmd += " UPDATE UFSystem..UA_User SET cUser_Name=@userName,nState=" + userEnabled + ",bModifyPWFirstLogin=1,dPasswordDate=NULL,bLogined=NULL";
                    }
                    else
                    {
                        sqlCmd += " UPDATE UFSystem..UA_User SET cUser_Name=@userName,cPassword=@userPwd,nState=" + userEnabled + ",bModifyPWFirstLogin=0";
                    }

                    //如果是OA用户则不使用U8USer工具更新
                    if (!blnOA)
                    {
                        sqlCmd += ",bAllinOneUser=1";
                    }

                    sqlCmd += " WHERE cUser_ID=@userCode";
                    // Reusing cmd keeps all three bound parameters. The existence test and the
                    // write travel to the server as one batch.
                    cmd.CommandText = sqlCmd;
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Parse errors, a missing node, database errors and encryption errors all end
                // here, so the caller only ever sees false plus a message.
                strErr = ex.Message;
                return false;
            }
        }

        ///<summary>更新用户</summary>
        ///<returns>
        ///false=失败，true=成功
        ///<returns/>
        ///<param name="UserinfoXml">XAF数据包</param>
        ///<param name="Err">最终处理的错误信息</param>
        public bool UpdateUser(string UserinfoXml, ref string Err)
        {
            //此方法只在XAF的CLS有调用，暂保留此方法
            return AddUser(UserinfoXml, ref Err);
        }

        ///<summary>更新用户</summary>
        ///<returns>
        ///最终处理的错误信息
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        ///<param name="user">XML字符串格式</param>
        public string UpdateUser(string allInOneVersion, string user)
        {
            string result = "";
            XmlDocument xdRtn = new XmlDocument();
            xdRtn.LoadXml("<return errdesc='' info=''/>");
            XmlDocument xdUser = new XmlDocument();
            xdUser.XmlResolver = null;
            try
            {
                if (!IsCompatible(allInOneVersion))
                {
                    throw new Exception("当前版本与U8AllinOne版本" + allInOneVersion + "不兼容");
                }

                xdUser.LoadXml(user);
                //结构如：<user usercode="" username="" userpassword="" />
                string userCode = xdUser.DocumentElement.Attributes["usercode"].InnerText;
                // A missing usercode, username or userpassword attribute throws here and is
                // returned in errdesc.
                string userName = xdUser.DocumentElement.Attributes["username"].InnerText;
                string userPwd = xdUser.DocumentElement.Attributes["userpassword"].InnerText;

                //XAF的其它操作都是使用AddUser
                xdUser = new XmlDocument();
                // This template has no distributing or isoa node, so AddUser takes the
                // non-distributing, non-OA path. The password is written, bModifyPWFirstLogin is
                // 0, bAllinOneUser is 1, and validity 1 keeps the account active.
                xdUser.LoadXml("<u8allinone><user><fld_user_code></fld_user_code><fld_user_name></fld_user_name><fld_user_password></fld_user_password><fld_user_validity>1</fld_user_validity></user></u8allinone>");
                xdUser.SelectSingleNode("/u8allinone/user/fld_user_code").InnerText = userCode;
                xdUser.SelectSingleNode("/u8allinone/user/fld_user_name").InnerText = userName;
                xdUser.SelectSingleNode("/u8allinone/user/fld_user_password").InnerText = userPwd;

                //OA调AddUser时出错，则将错误信息写入errDesc节点中返回，成功时将不写
                if (!AddUser(xdUser.OuterXml, ref result))
                {
                    xdRtn.DocumentElement.SetAttribute("errdesc", result);
                }
            }
            catch (Exception ex)
            {
                xdRtn.DocumentElement.SetAttribute("errdesc", ex.Message);
            }
            return xdRtn.OuterXml;
        }

        ///<summary>修改用户密码</summary>
        ///<returns>
        ///false=失败，true=成功
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        ///<param name="userID">用户账号</param>
        ///<param name="password">用户密码</param>
        ///<param name="strErr">最终返回的错误信息</param>
        public bool ChangePassword(string allInOneVersion, string userID, string password, ref string strErr)
        {
            string sqlCmd = "";
            try
            {
                if (!IsCompatible(allInOneVersion))
                {
                    throw new Exception("当前版本与U8AllinOne版本" + allInOneVersion + "不兼容");
                }

                //系统预置用户不允许修改
                if (IsSystemUser(userID))
                {
                    strErr = "系统预置用户不允许修改";
                    return false;
                }

                // The same rules as AddUser apply: preset accounts are refused, the plain password
                // must meet the UA_Password policy, and it is then encrypted with the char 3
                // suffix.
                if (!PasswordIsOK(userID, password, ref strErr))
                {
                    return false;
                }

                clsLogin clsLogin = new clsLogin();
                //后三位是验证信息
                password = clsLogin.EnPassWord(password) + (char)3;

                // The row is matched by cUser_ID only. An unknown user updates zero rows, and the
                // method still returns true.
                sqlCmd = " UPDATE UFSystem..UA_User SET cPassword=@password WHERE cUser_ID=@userID";
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlCmd, conn);
                    cmd.Parameters.AddWithValue("@password", password);
                    cmd.Parameters.AddWithValue("@userID", userID);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return false;
            }

        }

        private void Log(string str)
        {
            try
            {
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                codeBase = codeBase.Substring(8, codeBase.Length - 8);
                codeBase = System.IO.Path.GetDirectoryName(codeBase);
                string path = codeBase + "\\U8AllInone.txt";
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
                {
                    sw.WriteLine(DateTime.Now.ToString() + ":" + str);
                    sw.Close();
                }
            }
            catch { ;}
        }

        ///<summary>删除用户</summary>
        ///<returns>
        ///false=失败，true=成功
        ///<returns/>
        ///<param name="UserinfoXml">XAF数据包</param>
        ///<param name="Err">最终处理的错误信息</param>
        public bool DeleteUser(string UserinfoXml, ref string Err)
        {
            string userCode = "";
            string sqlText = "";
            short nUsed = 0;
            XmlDocument xdUserInfo = new XmlDocument();
            xdUserInfo.XmlResolver = null;
            // Parsing happens outside any try. Malformed XML, a missing fld_user_code or a preset
            // account throws straight to the caller. Err is never assigned, and true is returned
            // only when the batch commits.
            xdUserInfo.LoadXml(UserinfoXml);
            userCode = xdUserInfo.SelectSingleNode("/u8allinone/user/fld_user_code").InnerText;


            //系统预置用户不允许修改
            if (IsSystemUser(userCode))
            {
                throw new Exception("系统预置用户不允许修改");
            }

            // A nonzero usage code (2 to 5 from UserIsUsed) means the user is referenced
            // elsewhere. The account is then disabled with nState 1 instead of deleted, the same
            // value AddUser writes for validity 0.
            nUsed = UserIsUsed(userCode);

            //如果用户没被使用，则可以直接删除
            if (nUsed == 0)
            {
                // For an unused user, the relation, extended-authority and held-authority rows go
                // before UA_User itself, all in one batch under the transaction below.
                sqlText = " DELETE FROM UFSystem..UA_UserRelation WHERE cuser_id=@userCode or cSuper_ID=@userCode \n";
                sqlText += "DELETE FROM UFSystem..UA_UserExtendAuth WHERE cuser_id=@userCode or cSuper_ID=@userCode \n";
                sqlText += "DELETE FROM UFSystem..UA_HoldAuth WHERE cuser_id=@userCode \n";
                sqlText += "DELETE FROM UFSystem..UA_User WHERE cuser_id=@userCode \n";
            }
            else
            {
                sqlText = " UPDATE UFSystem..UA_User SET nState=1 WHERE cuser_id=@userCode";
            }

            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                conn.Open();
                // A SqlException rolls back every statement of the batch and is rethrown. The
                // 120-second timeout applies to the whole batch.
                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    SqlCommand cmd = new SqlCommand(sqlText, conn);
                    cmd.Parameters.AddWithValue("@userCode", userCode);
                    cmd.CommandTimeout = 120;
                    cmd.Transaction = tran;
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
                catch (SqlException ex)
                {
                    tran.Rollback();
                    throw ex;
                }
            }

            return true;
        }


        /// <summary></summary>
        /// 禁用用户
        /// 修改用户账户状态
        /// <returns>
        /// 
        ///  </returns>
        ///  <param name="UserinfoXml">XAF Bom</param>
        ///  <param name="Err">最终处理的错误信息</param>
        public bool DisableUser(string UserinfoXml, ref string Err)
        {
            // Disabling relies on the packet carrying fld_user_validity 0, which AddUser maps to
            // nState 1. The call still passes through the duplicate check and the password-policy
            // check.
            return AddUser(UserinfoXml, ref Err);
        }


        ///<summary>判断密码是否正确</summary>
        ///<returns>
        ///false=失败，true=成功
        ///<returns/>
        ///<param name="allInOneVersion">allInOne版本号</param>
        ///<param name="userID">用户账号</param>
        ///<param name="password">用户密码</param>
        ///<param name="strErr">最终返回的错误信息</param>
        public bool CheckPassword(string allInOneVersion, string userID, string password, ref string strErr)
        {
            bool blnSuccess = false;

            // The plain text is kept because an empty password must also match a NULL cPassword,
            // the value stored for users saved in distributing mode.
            string FroPwd = password;
            string sqlSelect = "";
            try
            {
                if (!IsCompatible(allInOneVersion))
                {
                    throw new Exception("当前版本与U8AllinOne版本" + allInOneVersion + "不兼容");
                }

                clsLogin clsSecurity = new clsLogin();
                //后三位是验证信息
                password = clsSecurity.EnPassWord(password) + (char)3;

                sqlSelect = " SELECT TOP 1 1 FROM UFSystem..UA_User WHERE cUser_ID=@userID AND (cPassword=@password";
                if (FroPwd == "")
                {
                    sqlSelect += " OR cPassword IS NULL ";
                }
                sqlSelect += " )";

                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlSelect, conn);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@userID", userID);
                    cmd.Parameters.AddWithValue("@password", password);

                    SqlDataReader sdr = cmd.ExecuteReader();

                    // The result is true only when a row for this user matches. A wrong password
                    // or an unknown user gives false with strErr untouched, while an exception
                    // gives false with strErr set.
                    if (sdr.Read())
                    {
                        blnSuccess = true;
                    }
                    sdr.Close();
                    sdr.Dispose();
                }

                return blnSuccess;
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return false;
            }
        }


        ///<summary>获取U8数据库版本信息</summary>
        ///<returns>
        ///XAF数据包
        ///<returns/>
        ///<param name="strErr">最终返回的错误信息</param>
        public string GetDBVersion(ref string strErr)
        {
            string strVersion = "";
            int nPos = 0;
            XmlDocument xdReturn = new XmlDocument();
            // productversion and version receive SERVERPROPERTY and @@VERSION unchanged, version1
            // receives a shortened @@VERSION, and engineedition receives the integer as text. If
            // no row comes back, every element stays empty.
            xdReturn.LoadXml("<dbversion><productversion></productversion><version></version><version1></version1><edition></edition><productlevel></productlevel><engineedition></engineedition></dbversion>");

            try
            {
                string sqlSelect = @"SELECT SERVERPROPERTY('ProductVersion') AS ProductVersion,@@VERSION AS Version,
                                    SERVERPROPERTY('Edition') AS Edition,SERVERPROPERTY('ProductLevel') AS ProductLevel,
                                    SERVERPROPERTY('EngineEdition') AS EngineEdition";
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlSelect, conn);
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader sdr = cmd.ExecuteReader();
                    if (sdr.Read())
                    {
                        xdReturn.SelectSingleNode("/dbversion/productversion").InnerText = sdr.GetString(0);
                        strVersion = sdr.GetString(1);
                        xdReturn.SelectSingleNode("/dbversion/version").InnerText = strVersion;
                        //一般截取“(”之前的部分，但有版本信息是“-”形式故增加“-”判断
                        nPos = strVersion.IndexOf("(");
                        // For "Name 2012 (RTM) - 11.0" the "(" comes first, so the cut is there
                        // and gives "Name 2012". For "Name 2000 - 8.0 (X)" the "-" comes first and
                        // wins.
                        if (nPos > strVersion.IndexOf("-"))
                        {
                            nPos = strVersion.IndexOf("-");
                        }

                        //中间有两个空格，使用右边的也不行
                        strVersion = strVersion.Substring(0, nPos).Trim();
                        // The two passes collapse runs of up to four spaces into one: four spaces
                        // become two, then one.
                        strVersion = strVersion.Replace("  ", " ");
                        strVersion = strVersion.Replace("  ", " ");
                        xdReturn.SelectSingleNode("/dbversion/version1").InnerText = strVersion;
                        xdReturn.SelectSingleNode("/dbversion/edition").InnerText = sdr.GetString(2);
                        xdReturn.SelectSingleNode("/dbversion/productlevel").InnerText = sdr.GetString(3);
                        xdReturn.SelectSingleNode("/dbversion/engineedition").InnerText = sdr.GetInt32(4).ToString();
                    }
                    sdr.Close();
                    sdr.Dispose();
                }
                return xdReturn.OuterXml;
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return "";
            }
        }

        ///<summary>获取升级服务器地址</summary>
        ///<returns>
        ///服务器的地址,类似“server1:8080”
        ///<returns/>
        ///<param name="strErr">最终返回的错误信息</param>
        public string GetPatchServerName(ref string strErr)
        {
            string path = "";
            XmlDocument xdFile = new XmlDocument();
            try
            {
                RegistryKey SoftKey = Registry.LocalMachine;
                RegistryKey InstKey = SoftKey.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath");
                if (InstKey != null)
                {
                    // The key's unnamed default value holds the install folder. A missing key
                    // leaves path empty and returns the registry message, while a missing default
                    // value throws on ToString and is reported by the catch.
                    path = InstKey.GetValue("").ToString();
                }
                if (path == "")
                {
                    strErr = "注册表缺少安装路径信息";
                    return "";
                }

                xdFile.Load(path + "\\AppServer\\UFSoft.U8.Framework.Login.BO.config");
                // The config file uses a default namespace, so the XPath below only matches once
                // the u8 prefix is bound to that namespace.
                XmlNamespaceManager nms = new XmlNamespaceManager(xdFile.NameTable);
                nms.AddNamespace("u8", "http://www.ufsoft.com.cn/U8/Configuration");
                nms.PushScope();

                //找到PatchServer节点
                foreach (XmlNode xn in xdFile.SelectSingleNode("u8:configuration/u8:u8appserversettings", nms).ChildNodes)
                {
                    // The first element whose key attribute equals PatchServer, ignoring case,
                    // supplies the answer from its value attribute. Comments and other non-element
                    // nodes are skipped, and no match returns an empty string with strErr
                    // untouched.
                    if ((xn.NodeType == XmlNodeType.Element) && (xn.Attributes["key"].InnerText.Equals("PatchServer", StringComparison.OrdinalIgnoreCase)))
                    {
                        return xn.Attributes["value"].InnerText;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return "";
            }

        }



        /// <summary>
        /// 读取托付服务器
        /// </summary>
        /// <param name="strErr"></param>
        /// <returns></returns>
        public string GetEncryptionServerName(ref string strErr)
        {
            string result = "";
            try
            {
                string ret = HttpGet("http://cloudapi.example/ISD/Service/BoundAccountsService.svc/GetHostAddress", "", ref strErr);
                // HttpGet returns empty on any failure and has already put the message into
                // strErr.
                if (ret.Length == 0)
                {
                    return "";
                }
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(ret);
                    // InnerText of the whole document is the concatenated text of all its nodes,
                    // so a reply like <string>host:80</string> yields host:80.
                    return xd.InnerText;
                }
                catch (Exception ex)
                {
                    // A reply that is not XML is only written to the log file. strErr stays empty,
                    // and the caller just receives an empty string.
                    Log("GetEncryptionServerName出错，" + ex.Message);
                    result = "";
                }
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                result = "";
            }
            return result;
        }

        ///<summary>读取SQL Server的时间节点</summary>
        ///<returns>
        ///返回XAF节点，读取成功则返回非空字符串
        ///<returns/>
        ///<param name="strErr">最终返回的错误信息</param>
        public string GetServerDX(ref string strErr)
        {
            string result = "";
            // Client time is taken before the query, so the pair reflects clock offset plus query
            // latency. If the query returns no row, the server time stays equal to the client
            // time.
            DateTime client = DateTime.Now;
            DateTime server = client;
            try
            {
                string sqlSelect = "SELECT GETDATE()";
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sqlSelect, conn);
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader sdr = cmd.ExecuteReader();
                    if (sdr.Read())
                    {
                        server = sdr.GetDateTime(0);
                    }
                    sdr.Close();
                    sdr.Dispose();

                }

                // The plain text is guid|clientTime|serverTime, with both times formatted in the
                // current culture. Only the CommEncode form is returned, and the fresh GUID makes
                // each result differ even when the times are equal.
                result = EncodeString(Guid.NewGuid().ToString() + "|" + client.ToString() + "|" + server.ToString());
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                result = "";
            }
            return result;
        }

        private string HttpGet(string Url, string postDataStr, ref string strErr)
        {
            try
            {
                // A ? is appended only when postDataStr is non-empty. GetEncryptionServerName
                // passes "", so the URL is used exactly as given.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                // The timeout is in milliseconds, so the request is given 10 seconds to produce a
                // response.
                request.Timeout = 10000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();

                return retString;
            }
            catch (Exception ex)
            {
                // Any failure, including a non-success HTTP status that GetResponse raises as
                // WebException, yields an empty string, with the message placed in strErr and in
                // the log file.
                strErr = ex.Message;
                Log("HttpGet出错，" + strErr);
                return "";
            }
        }

        private bool IsSystemUser(string userID)
        {
            //系统预置账户，admin、asuser、sadmin、workflowservices不允许修改
            List<string> systemUsers = new List<string>();
            systemUsers.Add("admin");
            systemUsers.Add("asuser");
            systemUsers.Add("sadmin");
            systemUsers.Add("workflowservices");

            // The input is lower-cased before comparison, so Admin or ADMIN also counts as preset.
            // A null userID throws.
            if (systemUsers.Contains(userID.ToLower()))
            {
                return true;
            }

            return false;
        }



        /// <summary></summary>
        /// 检查用户是否被使用
        /// <returns>
        /// 用户使用时返回一个非0值，值的含义如下：
        /// 2，在UA_Task中使用，个人任务
        /// 3，在UA_Log中使用是，日志
        /// 4，作为角色成员，在UA_Role中使用
        /// 5，在UserHrpersonControl中作为授权人
        ///  </returns>
        ///  <param name="userID">用户账号</param>
        private short UserIsUsed(string userID)
        {
            //根据用户ID判断是否被使用
            short nReturn = 0;
            // The checks run in a fixed order and the first hit wins, so a user with both tasks
            // and log entries reports 2, not 3.
            string sqlCmd = "";
            List<string> subDBs = new List<string>();

            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                conn.Open();

                sqlCmd = "SELECT TOP 1 1 FROM UFSystem..UA_Task WITH (NOLOCK) WHERE cUser_ID=@userID";
                SqlDataReader sdr;
                SqlCommand cmd = new SqlCommand(sqlCmd, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@userID", userID);
                sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    nReturn = 2;
                    sdr.Close();
                    return nReturn;
                }
                // Each reader is closed before the next ExecuteReader because a SqlConnection
                // allows only one open reader at a time unless MARS is enabled.
                sdr.Close();

                sqlCmd = "SELECT TOP 1 1 FROM UFSystem..UA_Log WITH (NOLOCK) WHERE cUser_ID=@userID";
                cmd = new SqlCommand(sqlCmd, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@userID", userID);
                sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    nReturn = 3;
                    sdr.Close();
                    return nReturn;
                }
                sdr.Close();

                sqlCmd = "SELECT TOP 1 1 FROM UFSystem..UA_Role WITH (NOLOCK) WHERE cUser_ID=@userID";
                cmd = new SqlCommand(sqlCmd, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@userID", userID);
                sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    nReturn = 4;
                    sdr.Close();
                    return nReturn;
                }
                sdr.Close();

                // Each distinct account and year in UA_Period names a per-year database; for
                // example cAcc_ID 001 and iYear 2015 give UFData_001_2015.
                sqlCmd = "SELECT DISTINCT cAcc_ID,iYear FROM UFSystem..UA_Period";
                cmd = new SqlCommand(sqlCmd, conn);
                cmd.CommandType = CommandType.Text;
                sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    subDBs.Add("UFData_" + sdr["cAcc_ID"].ToString() + "_" + sdr["iYear"].ToString());
                }
                sdr.Close();

                //如果表UserHrpersonContro存在则要检验用户是否被引用
                foreach (string DBName in subDBs)
                {
                    // Errors for one database, such as one that cannot be opened, are swallowed
                    // and the loop moves on to the next.
                    try
                    {
                        // Bracket-quoting with ] doubled keeps the name a single identifier, so
                        // UFData_001_2015 becomes [UFData_001_2015].
                        string quotedDBName = "[" + DBName.Replace("]", "]]") + "]";
                        // The table is looked up in that database's sysobjects first, so databases
                        // without it are skipped by continue and not queried for it.
                        sqlCmd = "SELECT TOP 1 1 FROM " + quotedDBName + "..sysobjects WHERE name=N'UserHrpersonContro'";
                        cmd = new SqlCommand(sqlCmd, conn);
                        cmd.CommandType = CommandType.Text;
                        // sdr may still be open if an earlier iteration threw after opening it,
                        // hence the IsClosed check before reuse.
                        if (sdr.IsClosed == false)
                        {
                            sdr.Close();
                        }
                        sdr = cmd.ExecuteReader();
                        if (sdr.Read() == false)
                        {
                            sdr.Close();
                            continue;
                        }

                        sqlCmd = "SELECT TOP 1 1 FROM " + quotedDBName + "..UserHrpersonContro WHERE cUser_ID=@userID";
                        cmd = new SqlCommand(sqlCmd, conn);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@userID", userID);
                        if (sdr.IsClosed == false)
                        {
                            sdr.Close();
                        }
                        sdr = cmd.ExecuteReader();
                        if (sdr.Read())
                        {
                            nReturn = 5;
                            sdr.Close();
                            return nReturn;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (sdr.IsClosed == false)
                {
                    sdr.Close();
                }
            }
            return nReturn;
        }


        private bool PasswordIsOK(string userID, string password, ref string strErr)
        {
            //判断密码是否满足最小长度，安全级别要求
            int nMinLen = 0;
            int nSecurityLevel = 0;
            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                conn.Open();
                SqlDataReader sdr;
                // Only the first UA_Password row is read. With no row at all, every password
                // passes.
                string sqlSelect = "SELECT ISNULL(iMinLen,0) AS iMinLen,ISNULL(iSecurityLevel,0) AS iSecurityLevel FROM UFSystem..UA_Password";
                SqlCommand cmd = new SqlCommand(sqlSelect, conn);
                cmd.CommandType = CommandType.Text;
                sdr = cmd.ExecuteReader();

                if (!sdr.Read())
                {
                    sdr.Close();
                    return true;
                }

                // For example, iMinLen 6 rejects "abc" (length 3) before the strength check. NULL
                // columns become 0, and a minimum length of 0 rejects nothing.
                nMinLen = int.Parse(sdr["iMinLen"].ToString());
                nSecurityLevel = int.Parse(sdr["iSecurityLevel"].ToString());
                sdr.Close();

                if (password.Length < nMinLen)
                {
                    strErr = userID + " 密码不满足最小长度要求";
                    return false;
                }

                clsLogin objClsLogin = new clsLogin();
                // GetPwdSecurityLevel rates the plain text, which must reach iSecurityLevel.
                // Messages are prefixed with the user id so WriteUsers replies show which user
                // failed.
                if (objClsLogin.GetPwdSecurityLevel(password) < nSecurityLevel)
                {
                    strErr = userID + " 密码不满足安全级别要求";
                    return false;
                }


            }
            return true;
        }

        /// <summary>
        /// An empty value means not yet built. Once set, it is reused for every later call on this
        /// instance.
        /// </summary>
        string _connString = "";
        private string GetConnString()
        {
            if (_connString != "")
            {
                return _connString;
            }

            string pcName = "";
            // The request string is the host name, a tab, then the GenerateKeyEx number. That
            // number mixes in the current thread id, but only the first call's value is used while
            // the cache is set.
            pcName = System.Net.Dns.GetHostName();

            clsLogin _clsLogin = new clsLogin();
            _connString = _clsLogin.GetDefaultConnstring(pcName + '\t' + GenerateKeyEx());

            //SqlConnection不支持PROVIDER=SQLOLEDB，需从连接串中去掉
            _connString = _connString.Replace("PROVIDER=SQLOLEDB;", "");

            return _connString;
        }

        internal static long GenerateKeyEx() {
            int heap = GetProcessHeap();
            int thread = GetCurrentThreadId();
            int process = GetCurrentProcessId();
            // The shifts and the OR are evaluated in 32-bit int before the result is stored in the
            // long. For example, process 8, heap 1 and thread 3 give 32 | 65536 = 65568, plus 3 =
            // 65571, plus 8>>2 = 2, for 65573.
            long key = (process << 2) | (heap << 16);
            key += thread;
            key += (process >> 2);
            return key;
        }

        /// <summary>
        /// 取得公钥
        /// </summary>
        /// <param name="id">密钥ID</param>
        /// <returns></returns>
        public string GetPublicKey(string id) {
            try
            {
                string publickey = string.Empty;

                // A non-empty id only looks up a stored key and returns empty when none matches,
                // and nothing is generated in that case.
                if (!string.IsNullOrEmpty(id))
                {
                    publickey = GetPubKeyFromDb(id);
                }
                else //如果传空，则生成新的密钥返回公钥并入库。
                {
                    RsaClass rsaTool = new RsaClass();

                    string privatekey = string.Empty;
                    string errDesc = string.Empty;
                    bool result = rsaTool.GenKeys(ref publickey, ref privatekey, ref errDesc);
                    if (result)
                    {
                        // A new GUID is written into the public key's RSAKeyID element, so the
                        // returned XML carries the id a client later passes to GetPrivatekey.
                        string keyID = Guid.NewGuid().ToString();

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(publickey);
                        xmldoc.SelectSingleNode("//RSAKeyID").InnerText = keyID;
                        publickey = xmldoc.DocumentElement.OuterXml;

                        // If saving fails, the public key is withheld, so the caller never
                        // receives a key whose private half was not stored.
                        bool isSave = SaveRsaKey(keyID, publickey, privatekey);
                        if (!isSave)
                        {
                            this.WriteLog("GetPublicKey", "ErrDesc", "密钥保存失败。");
                            publickey = string.Empty;
                        }
                    }
                    else
                    {
                        this.WriteLog("GetPublicKey", "ErrDesc", errDesc);
                        publickey = string.Empty;
                    }
                }

                return publickey;
            }
            catch (Exception ex)
            {
                // Exceptions go only to debug output and yield an empty string. These include key
                // XML without an RSAKeyID node and database errors from the lookup.
                this.WriteLog("GetPublicKey", "Exception", ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// 取得私钥
        /// 注意：私钥由客户端调用此方法来解密，web端不能调用此方法，以免私钥泄密
        /// </summary>
        /// <param name="id">密钥ID</param>
        /// <returns></returns>
        public string GetPrivatekey(string id)
        {
            // An empty id returns null here, while an unknown id or a database error returns an
            // empty string from GetPriKeyFromDb, so callers must treat both as no key.
            if (string.IsNullOrEmpty(id))
            {
                this.WriteLog("GetPrivatekey", "ErrDesc", "获取密钥的ID不能为空。");
                return null;
            }

            return GetPriKeyFromDb(id);
        }

        private string GetPubKeyFromDb(string id)
        {
            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                conn.Open();
                string sqlstr = "select cPubKey from UFSystem..UA_RsaKey where cRsaKeyId=@cRsaKeyId";
                SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@cRsaKeyId", id) };
                // There is no try here, so database errors surface in GetPublicKey's catch. A
                // missing row returns an empty string, and only the first matching row is read.
                SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, sqlstr, parms);

                if (!sdr.Read()) 
                {
                    sdr.Close();
                    return string.Empty;
                }

                string pubKey = sdr.GetString(0);
                sdr.Close();

                return pubKey;
            }

        }

        private string GetPriKeyFromDb(string id)
        {
            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                try
                {
                    conn.Open();
                    string sqlstr = "select cPriKey from UFSystem..UA_RsaKey where cRsaKeyId=@cRsaKeyId";
                    SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@cRsaKeyId", id) };

                    // The using block disposes the reader on both the found and the not-found
                    // path, and any error is logged and turned into an empty string.
                    using (SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, sqlstr, parms))
                    {
                        if (sdr.Read())
                        {
                            return sdr.GetString(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.WriteLog("GetPrivatekey", "Exception", ex.Message);
                }

                return string.Empty;
            }
        }

        private bool SaveRsaKey(string id, string pubKey, string priKey)
        {
            using (SqlConnection conn = new SqlConnection(GetConnString()))
            {
                conn.Open();
                // The private key is stored next to the public one under the same id, with the
                // local insert time in addTime. Success means at least one affected row was
                // reported.
                string sqlstr = "INSERT INTO UFSystem..UA_RsaKey(cRsaKeyId,cPubKey,cPriKey,addTime) VALUES(@cRsaKeyId,@cPubKey,@cPriKey,@addTime)";
                SqlParameter[] parms = new SqlParameter[] { 
                        new SqlParameter("@cRsaKeyId",id),
                        new SqlParameter("@cPubKey",pubKey),
                        new SqlParameter("@cPriKey",priKey),
                        new SqlParameter("@addTime",DateTime.Now) };
                int result = SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlstr, parms);

                return (result > 0);
            }
        }

        private void WriteLog(string format, params string[] args)
        {
            try {
                DateTime Tim = DateTime.Now;
                // Output goes to the debugger channel with a local timestamp, with milliseconds
                // appended separately. format passes through string.Format, so braces in format
                // act as placeholders, while braces inside args are copied literally.
                OutputDebugString("ExpressionEditor:[" + Tim.ToString() + ":" + Tim.Millisecond + "] - " + string.Format(format, args) + "\n");
            } catch { }
        }

        private void WriteLog(string methodName,string title,string errDesc) {
            string format = "[Class:{0}]#[Method:{1}]#[{2}:{3}]";
            // Three-string calls bind to this overload rather than the params one, because C#
            // prefers a normal-form match over an expanded params form. It then fills four
            // placeholders, producing text such as
            // [Class:...]#[Method:GetPublicKey]#[ErrDesc:text].
            WriteLog(format, "UFIDA.U8.Admin.User.U8AllinOne",methodName,title,errDesc);
        }

        /// <summary>
        /// 字符串编码
        /// </summary>
        /// <param name="sSrc">加密原文</param>
        /// <returns></returns>
        private string EncodeString(string sSrc)
        {
            // The native side writes into a buffer sized from the StringBuilder's capacity, 512
            // characters here, and the text it wrote is returned.
            StringBuilder tagSB = new StringBuilder(512);
            CommEncode(sSrc, tagSB);
            return tagSB.ToString();
        }
    }
}
