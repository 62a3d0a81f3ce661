namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    /// <summary>
    /// Represents UTUSystemMessageType
    /// </summary>
    public enum UTUSystemMessageTypeEnum
    {
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        GetServerTime = 1,
        /// <summary>
        /// 转发服务器的信息
        /// </summary>
        TransferByServerMessage = 2,
        /// <summary>
        /// 发送请求异步查询信息
        /// </summary>
        RequestAsyncQueryMessage = 3,
        /// <summary>
        /// 发送回复异步查询信息
        /// </summary>
        ResponseAsyncQueryMessage = 4,
        /// <summary>
        /// 服务器通知发送UTU的系统消息
        /// </summary>
        SystemMessage=5,
        /// <summary>
        /// 服务器和Client的系统通知信息列表
        /// </summary>
        SystemMessageList = 6,
        /// <summary>
        /// 移动登录日志记录
        /// </summary>
        MobileLog =7,
        /// <summary>
        /// 获取服务器时间String
        /// </summary>
        GetServerTimeString=8
    } // end of UTUSystemMessageType
}
