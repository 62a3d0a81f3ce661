namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// Represents MsgActionType
    /// </summary>
    public enum MsgActionTypeEnum
    {
        /// <summary>
        /// 无动作
        /// </summary>
        None = 0,

        /// <summary>
        /// 窗口抖动
        /// </summary>
        ShakeWindow = 1,

        /// <summary>
        /// 位置信息
        /// </summary>
        Location = 2,

        /// <summary>
        /// @信息
        /// </summary>
        AtMessage = 3,
        /// <summary>
        /// 通知下线文件有更新
        /// </summary>
        FileNotification =4

    } // end of MsgActionType

}
