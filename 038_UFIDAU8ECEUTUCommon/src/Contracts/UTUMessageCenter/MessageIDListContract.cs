using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// 消息ID列表
    /// </summary>
    public class MessageIDListContract : ContractBase
    {
        /// <summary>
        /// IDs starts empty. One MessageType and one MessageState are carried for the whole list.
        /// </summary>
        public MessageIDListContract()
        {
            this.IDs = new List<long>();
        }

        /// <summary>
        /// 消息ID列表
        /// </summary>
        public List<long> IDs { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 消息状态
        /// </summary>
        public int MessageState { get; set; }
    }
}
