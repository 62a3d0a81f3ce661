/*
 * Carries the server's answer to a login attempt and tracks whether certain values have changed.
 * The setters of NewUserID, Password, ErrorMsg and ServerID set IsChanage only when the new value
 * differs from the stored one. AcceptChanage clears the flag, so a caller can assign values, test
 * the flag, then reset it. IsChanage is marked UTUSkipSerializer.
 */
using System;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 登录操作的结果验证信息
    /// </summary>
    public class LoginReturnInfoContract : ContractBase
    {
        /// <summary>
        /// Only the four tracked setters raise this flag. LoginResult, UTUClientLoginAction,
        /// ServerTime, U8AppServerAddress, IsDemo and UTUUserToken are plain auto-properties and
        /// leave it unchanged.
        /// </summary>
        [UTUSkipSerializer]
        public bool IsChanage { get; set; }

        private string _newUserID;
        /// <summary>
        /// 获取或设置新的登录用户名
        /// </summary>
        public string NewUserID
        {
            get
            {
                return _newUserID;
            }
            set
            {
                // String equality compares contents, so assigning an equal string, or null when
                // the field is already null, neither stores the value nor sets the flag.
                if (value != _newUserID)
                {
                    IsChanage = true;
                    _newUserID = value;
                }
            }
        }

        private string _password;
        /// <summary>
        /// 获取或设置新的登录密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                if (value != _password)
                {
                    IsChanage = true;
                    _password = value;
                }
            }
        }

        private string _errorMsg;
        /// <summary>
        /// 获取或设置错误信息
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return _errorMsg;
            }
            set
            {
                if (value != _errorMsg)
                {
                    IsChanage = true;
                    _errorMsg = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置登录客户端如何操作
        /// </summary>
        public UTUClientLoginActionEnum UTUClientLoginAction { get; set; }

        /// <summary>
        /// Clears only the flag and keeps every stored value.
        /// </summary>
        public void AcceptChanage()
        {
            IsChanage = false;
        }

        /// <summary>
        /// 获取或设置登录验证的结果
        /// </summary>
        public LoginResultEnum LoginResult { get; set; }

        private long _serverID;
        public long ServerID
        {
            get
            {
                return _serverID;
            }
            set
            {
                // The field starts at 0, so assigning 0 to a new instance does not set the flag.
                if (_serverID != value)
                {
                    IsChanage = true;
                    _serverID = value; 
                }                
            }
        }

        /// <summary>
        /// 当前服务器时间
        /// </summary>
        public DateTime ServerTime { get; set; }
        /// <summary>
        /// U8.Server地址ApplicationServer
        /// </summary>
        public string U8AppServerAddress { get; set; }

        /// <summary>
        /// 是否是demo
        /// </summary>
        public bool IsDemo { get; set; }

        /// <summary>
        /// 登录到UTU系统的Token,指定没有登录，只有在验证用户名密码登录时才填充值
        /// </summary>
        public string UTUUserToken { get; set; }
        
    }
}
