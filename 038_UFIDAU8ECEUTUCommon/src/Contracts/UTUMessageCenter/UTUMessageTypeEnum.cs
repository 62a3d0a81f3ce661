namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// Represents UTUMessageType
    /// </summary>
    public enum UTUMessageTypeEnum
    {
        /// <summary>
        /// 创建消息
        /// </summary>
        CreateMessage = 700,
        /// <summary>
        /// 获取消息
        /// </summary>
        GetMessage = 701,
        /// <summary>
        /// 获取消息列表
        /// </summary>
        GetMessageList = 702,
        /// <summary>
        /// 获取附件
        /// </summary>
        GetAttachment = 703,
        /// <summary>
        /// 获取最新一段时间内各种类型消息的数量
        /// </summary>
        GetNewMessageCount = 704,
        /// <summary>
        /// 把消息设置为已读
        /// </summary>
        SetMessageToRead = 705,
        /// <summary>
        /// 删除消息
        /// </summary>
        DeleteMessage = 706,
        /// <summary>
        /// 获取消息数量内容
        /// </summary>
        GetMessageCountByMessageType = 707,
        /// <summary>
        /// 根据凭证信息，获取相关凭证的左矫关系
        /// </summary>
        GetSystemInfoByVoucherInfo = 708,
        /// <summary>
        /// 获取U8的token
        /// </summary>
        GetU8Token = 709,
        /// <summary>
        /// 获取U8审批服务
        /// </summary>
        GetPluginParam = 710,
        /// <summary>
        /// 根据UTU的消息获取U8审批任务
        /// </summary>
        GetU8ApproveTaskList = 711,
        /// <summary>
        /// 修改审批任务的状态为已查看
        /// </summary>
        UpdateU8ApproveTaskState = 712,
        /// <summary>
        /// 根据消息类型获取消息
        /// </summary>
        GetFirstMessageByMessageType = 713,
        /// <summary>
        /// 获取消息摘要列表
        /// </summary>
        GetMessageSumInfo4MsgBox = 714,
        /// <summary>
        /// 同意U8审批任务
        /// </summary>
        ApproveU8Task = 715,
        /// <summary>
        /// 把消息根据消息类型设置为已读
        /// </summary>
        SetMessageToReadByMessageType = 716,
        /// <summary>
        /// 从三个类型的消息，最后一层获取消息类型的相关信息
        /// </summary>
        GetPluginMessageTypeInfo = 717,
        /// <summary>
        /// 获取消息摘要列表，分页打开，设置每页25条消息
        /// </summary>
        GetAllMessageSumInfo4MsgBox = 718,
        /// <summary>
        /// 创建马和报表消息
        /// </summary>
        CreateMaMessage=719,
        /// <summary>
        /// 马和报表消息从马和发送到服务器
        /// </summary>
        MaMessageArrivedInServer = 720,
        /// <summary>
        /// 获取马和消息摘要
        /// </summary>
        GetMaMessageSumInfo=721,
        /// <summary>
        /// 马和消息查看后修改已读条数
        /// </summary>
        UpdateMaMessageReadCount=722,
        /// <summary>
        /// 根据附件类型、附件名称加载附件
        /// </summary>
        GetAttachmentInfo = 723,
        /// <summary>
        /// 根据fileGUID，附件名称加载原图。
        /// </summary>
        GetAttachmentBig = 724
    } // end of UTUMessageType
}
