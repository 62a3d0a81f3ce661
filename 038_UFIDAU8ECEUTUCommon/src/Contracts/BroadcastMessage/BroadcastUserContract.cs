using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    /// <summary>
    /// One recipient's delivery state and read state for a broadcast. ReadTime only has meaning
    /// once the message is read.
    /// </summary>
    public class BroadcastUserContract : ContractBase
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 接收状态
        /// </summary>
        public BroadcastSendStateEnum SendState { get; set; }

        /// <summary>
        /// 已读状态
        /// </summary>
        public BroadcastReadStateEnum ReadState { get; set; }

        /// <summary>
        /// 读取时间
        /// </summary>
        public DateTime ReadTime { get; set; }
    }
}
