namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl
{
    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum MediaTypeEnum
    {
        /// <summary>
        /// 视频
        /// </summary>
        Vedio,

        /// <summary>
        /// 桌面分享
        /// </summary>
        Desktop
    }
}
