namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    /// <summary>
    /// Represents BroadcastMessageType
    /// </summary>
    public enum BroadcastMessageTypeEnum
    {
        /// <summary>
        /// 消息推送
        /// </summary>
        Broadcast=800,
        /// <summary>
        /// 请求获取消息内容
        /// </summary>
        GetBroadcast=801,
        /// <summary>
        /// 请求获取未加载的消息
        /// </summary>
        GetBroadcastUnsend=802,
        /// <summary>
        /// 请求变更消息阅读状态
        /// </summary>
        UpdateBroadcastUserReadState=803,
        /// <summary>
        /// 服务器消息集合
        /// </summary>
        BroadcastPackage=804,
        /// <summary>
        /// 获取推送消息
        /// </summary>
        GetBroadcastPackageUnsend=805,
        /// <summary>
        /// 修改广播阅读状态
        /// </summary>
        UpdateBroadcastPackageUserReadState=806,
    }
}
