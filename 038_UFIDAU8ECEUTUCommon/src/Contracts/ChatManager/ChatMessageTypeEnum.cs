namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    /// <summary>
    /// Represents ChatMessageType
    /// </summary>
    public enum ChatMessageTypeEnum
    {
        /// <summary>
        /// 一般聊天消息
        /// </summary>
        OrdinaryMessage =101,
        /// <summary>
        /// 系统广播消息
        /// </summary>
        SystemMessage = 102,
        /// <summary>
        /// 离线消息
        /// </summary>
        OffineMessage = 103,
        /// <summary>
        /// 请求文件聊天记录
        /// </summary>
        GetLeaveMessage = 104,

        /// <summary>
        /// 凭证群聊天
        /// </summary>
        DiscussMessage = 105,
        /// <summary>
        /// 保存留言图片
        /// </summary>
        SaveLeaveImg = 106,
        /// <summary>
        /// 取留言
        /// </summary>
        GetLivaeImg = 107,
        /// <summary>
        /// 讨论组记录图片-高清图
        /// </summary>
        DiscussImage = 108,
        /// <summary>
        /// 离线消息打包发送
        /// </summary>
        OfflineMessagePackage = 109,

        /// <summary>
        /// 取离线消息
        /// </summary>
        GetOfflineMessagePackage = 110,
        /// <summary>
        /// 普通聊天-图片
        /// </summary>
        NormalImage = 111,
        /// <summary>
        /// 发送获取图片请求
        /// </summary>
        QueryImage = 112,
        /// <summary>
        /// 专门为手机用的离线消息
        /// </summary>
        OfflineMessageForMobile = 113,
        /// <summary>
        /// 普通录音对讲
        /// </summary>
        NormalAudio = 114,
        /// <summary>
        /// 录音讨论组
        /// </summary>
        DiscussAudio = 115,

        /// <summary>
        /// 同步消息内容
        /// </summary>
        SynchroMessages = 116,
        /// <summary>
        /// 消息已读状态变化
        /// </summary>
        ChatMsgReadStateChanged = 117,

        /// <summary>
        /// 清除回话列表中的推送计数
        /// </summary>
        ClearPushCount = 118


    } // end of ChatMessageType

}
