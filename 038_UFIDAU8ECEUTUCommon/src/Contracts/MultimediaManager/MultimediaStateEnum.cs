using UFIDA.U8.ECE.UTU.Common.UTUWCF;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// Represents MultimediaState
    /// </summary>
    public enum MultimediaStateEnum
    {
        /// <summary>
        /// 空状态
        /// </summary>
        None = 0,
        /// <summary>
        /// 等待连接
        /// </summary>
        BeforeConnect = 1,
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 2,
    } // end of MultimediaState
}
