using UFIDA.U8.ECE.UTU.Common.UTUWCF;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// Represents ActionType
    /// </summary>
    public enum ActionTypeEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,
        /// <summary>
        /// 请求抢占远程桌面
        /// </summary>
        RequestCapture = 1,
        /// <summary>
        /// 远程桌面发布者停止抢占
        /// </summary>
        StopCapture = 2,
        /// <summary>
        /// 接受抢占
        /// </summary>
        AcceptCapture = 3,
        /// <summary>
        /// //拒绝抢占
        /// </summary>
        RefuseCapture = 4,
        /// <summary>
        /// 获取桌面信息
        /// </summary>
        GetDesktopInfo = 5,

    } // end of ActionType
}
