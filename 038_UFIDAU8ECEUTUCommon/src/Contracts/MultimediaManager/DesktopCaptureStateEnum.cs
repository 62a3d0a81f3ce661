using UFIDA.U8.ECE.UTU.Common.UTUWCF;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// Represents DesktopCaptureState
    /// </summary>
    public enum DesktopCaptureStateEnum
    {
        /// <summary>
        /// 允许抢占
        /// </summary>
        AllowCapture= 0,
        /// <summary>
        /// 停止抢占
        /// </summary>
        StopCapture = 1,
        /// <summary>
        /// 被请求抢占
        /// </summary>
        RequestCapture = 2,
    } // end of DesktopCaptureState
}
