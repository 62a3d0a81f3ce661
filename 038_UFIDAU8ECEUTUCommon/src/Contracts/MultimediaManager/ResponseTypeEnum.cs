using UFIDA.U8.ECE.UTU.Common.UTUWCF;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// Represents ResponseType
    /// </summary>
    public enum ResponseTypeEnum
    {
        /// <summary>
        /// 无响应
        /// </summary>
        None = 0,
        /// <summary>
        /// 接受请求
        /// </summary>
        Accept = 1,
        /// <summary>
        /// 拒绝请求
        /// </summary>
        Refuse = 2,
        /// <summary>
        /// 取消请求
        /// </summary>
        Cancel = 3,
        /// <summary>
        /// 断开连接
        /// </summary>
        Disconnect = 4,
        /// <summary>
        /// 忙碌中
        /// </summary>
        Busy = 5,
    } // end of ResponseType
}
