namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 用户沟通权限
    /// </summary>
    public class UserChatPermissionContract : ContractBase
    {
        /// <summary>
        /// 用户
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 关闭视频
        /// </summary>
        public bool DisableVideoChat { get; set; }

        /// <summary>
        /// 关闭语音
        /// </summary>
        public bool DisableVoiceChat { get; set; }

        /// <summary>
        /// 关闭远程
        /// </summary>
        public bool DisableRemoteChat { get; set; }

        /// <summary>
        /// 关闭图片
        /// </summary>
        public bool DisableImageChat { get; set; }

        /// <summary>
        /// 关闭文件
        /// </summary>
        public bool DisableFileChat { get; set; }

    }
}
