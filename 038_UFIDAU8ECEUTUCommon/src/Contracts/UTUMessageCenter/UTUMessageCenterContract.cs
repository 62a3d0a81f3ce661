/*
 * Defines the message center contracts: a message body for creating a message, one message with
 * its recipients, account, sender, send time and unread count, a list of such messages, and the
 * user, app and account arguments for updating a count. All derive from ContractBase and hold only
 * data, with no logic beyond constructors.
 */
using System;
using System.Collections.Generic;
using ESBasic;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// 创建消息入参
    /// </summary>
    public class CreateMaMessageContract : ContractBase
    {
        /// <summary>
        /// 消息正文
        /// </summary>
        public string Body { get; set; }
    }

    public class MaMessageContract : ContractBase
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string MessageID { get; set; }
        /// <summary>
        /// 接收人ID集合
        /// </summary>
        public List<string> ToUserIds { get; set; }
        /// <summary>
        /// AppId
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 账套Id
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 账套名称
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// 消息标题
        /// </summary>
        public string MsgTitle { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public int MsgType { get; set; }
        /// <summary>
        /// 消息业务ID
        /// </summary>
        public string MsgTaskId { get; set; }
        /// <summary>
        /// 发送者ID
        /// </summary>
        public string FromUserId { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime { get; set; }

        /// <summary>
        /// Text form of the send time, kept beside SendTime; nothing here keeps the two in step.
        /// </summary>
        public string SendTimeStr { get; set; }
        /// <summary>
        /// 未读数
        /// </summary>
        public int UnreadCount { get; set; }
      

    }

    public class MaMessageListContract : ContractBase
    {
        public MaMessageListContract()
        {
            // Starts the list empty, so messages can be added to a new instance without a null
            // check.
            MsgList = new List<MaMessageContract>();
        }
        public List<MaMessageContract> MsgList { get; set; }
    }

    public class MaMessageUpdateCountArgus : ContractBase
    {
        /// <summary>
        /// Leaves all three values null, for callers that set the properties one by one.
        /// </summary>
        public MaMessageUpdateCountArgus()
        { 

        }
        public MaMessageUpdateCountArgus(string userId, string appId, string account)
        {
            UserId = userId;
            AppId = appId;
            Account = account;
        }
        public string UserId { get; set; }
        public string AppId { get; set; }
        public string Account { get; set; }
    }

}
