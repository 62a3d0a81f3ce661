using System;
using System.Collections.Generic;


namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    /// <summary>
    /// 消息中心传输的消息
    /// </summary>
    public class BroadcastContract : ContractBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MessageID { get; set; }

        /// <summary>
        /// 来源用户Id
        /// </summary>
        public string SourceUserID { get; set; }

        /// <summary>
        /// 消息标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 消息体
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 消息类型
        /// 0-全部人员
        /// 1-群组成员
        /// 2-指定人员
        /// </summary>
        public int MsgType { get; set; }

        /// <summary>
        /// 接收者Id列表
        /// </summary>
        public List<BroadcastUserContract> TargetUserIDs { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime { get; set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        public BroadcastAdditionalContract Additional { get; set; }
    }
}
