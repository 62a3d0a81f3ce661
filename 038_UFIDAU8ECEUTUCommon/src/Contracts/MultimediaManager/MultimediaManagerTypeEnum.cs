namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// Represents MultimediaManagerType
    /// </summary>
    public enum MultimediaManagerTypeEnum
    {
        /// <summary>
        /// 网络状态请求消息类型
        /// </summary>
        GetMultimediaInfoFromServer=900,
        /// <summary>
        /// 请求桌面连接类型
        /// </summary>
        RequestConnect = 901,
        /// <summary>
        /// 响应连接类型
        /// </summary>
        ResponseConnect = 902,
        /// <summary>
        /// 请求操作消息 
        /// </summary>
        RequestAction= 903,
        /// <summary>
        /// //响应操作消息
        /// </summary>
        ResponseAction = 904,
    } // end of MultimediaManagerType
}
