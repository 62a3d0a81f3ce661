using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// 离线消息的传输载体
    /// </summary>
    public class OfflineMessageContract:ContractBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public string OfflineMsgID { get; set; }

        /// <summary>
        /// 发送者Id
        /// </summary>
        public string SrcUserID { get; set; }

        /// <summary>
        /// 接受者Id
        /// </summary>
        public string TargetUserID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 消息的类型
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 消息体
        /// </summary>
        public byte[] Msg { get; set; }

    }
}
