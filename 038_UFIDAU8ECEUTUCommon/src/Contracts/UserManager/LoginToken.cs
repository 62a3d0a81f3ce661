using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 登录时随登录请求发给服务器的信息（ESPlus的SystemToken）
    /// </summary>
    public class LoginToken : ContractBase
    {
        /// <summary>
        /// Login, or GetServerInfo for a probe that only asks for the server's information.
        /// </summary>
        public LoginActinTypeEnum ActionType { get; set; }

        public string MachineName { get; set; }

        /// <summary>
        /// 登录后的在线状态
        /// </summary>
        public OnlineStateEnum OnlineState { get; set; }

        /// <summary>
        /// The user ID that the client was first asked to log on with, kept when the server has it
        /// log on again under another.
        /// </summary>
        public string OriginalUserID { get; set; }
    }
}
