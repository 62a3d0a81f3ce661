using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    /// <summary>
    /// 服务器信息：服务器拒绝GetServerInfo登录时放在FailureCause中返回
    /// </summary>
    public class UTUServerInfoContract : ContractBase
    {
        public long ServerID { get; set; }

        public DateTime ServerTime { get; set; }
    }
}
