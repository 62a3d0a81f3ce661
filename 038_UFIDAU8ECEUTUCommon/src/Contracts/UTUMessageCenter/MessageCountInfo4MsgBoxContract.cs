/*
 * Reports, for one message type, a new-message count and when that count was last updated. All
 * three members are plain auto-properties, and LastUpdateTime stays DateTime.MinValue until it is
 * set.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    public class MessageCountInfo4MsgBoxContract : ContractBase
    {
        /// <summary>
        /// 获取或设置新的消息数
        /// </summary>
        public int Count
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置最后更新时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置消息的类型
        /// </summary>
        public int MessageType
        {
            get;
            set;
        }
    }
}
