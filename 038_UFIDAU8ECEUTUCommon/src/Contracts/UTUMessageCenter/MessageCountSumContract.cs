/*
 * Groups MessageCountContract values by integer message-type key. The constructor creates an empty
 * dictionary, so MessageCounts is not null unless a caller assigns null.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    public class MessageCountSumContract : ContractBase
    {
        public MessageCountSumContract()
        {
            this.MessageCounts = new Dictionary<int, MessageCountContract>();
        }

        /// <summary>
        /// 获取或设置消息计数
        /// Key：UTUMessageType（0：全部消息或1-20：业务类消息）
        /// </summary>
        public Dictionary<int, MessageCountContract> MessageCounts { get; set; }
    }
}
