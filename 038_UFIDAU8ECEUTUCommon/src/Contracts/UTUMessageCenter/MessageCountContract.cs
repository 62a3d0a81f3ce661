/*
 * Pairs a count of new messages with a total count, and is the value type MessageCountSumContract
 * stores for each message type.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    public class MessageCountContract : ContractBase
    {
        /// <summary>
        /// 获取或设置新消息数(未读消息且消息未结束)
        /// </summary>
        public int NewCount { get; set; }

        /// <summary>
        /// 获取或设置总数
        /// </summary>
        public int AllCount { get; set; }
    }
}
