namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// Base codes for each message family; every family enum starts at its base, e.g. chat at 101
    /// and user management at 201. Upgrade, helper, ERP, message center, broadcast, multimedia and
    /// file codes start exactly on the hundred (400, 500 … 1000), so keep each range disjoint when
    /// adding codes.
    /// </summary>
    public static class UTUMessageType
    {
        /// <summary>
        /// UTU系统消息起始地址
        /// </summary>
        public const int UTUSystemMessageType = 1;

        /// <summary>
        /// 聊天消息起始地址 
        /// </summary>
        public const int ChatMessageTypeEnum = 101;

        /// <summary>
        /// 人员管理消息起始地址
        /// </summary>
        public const int UserManagerMessageTypeEnum = 201;

        /// <summary>
        /// 凭证群消息
        /// </summary>
        public const int GroupManagerMessageTypeEnum = 301;

        /// <summary>
        /// UTU升级消息
        /// </summary>
        public const int UTUUpgradeMessageTypeEnum = 400;

        /// <summary>
        /// U8Helper消息
        /// </summary>
        public const int U8HelperMessageTypeEnum = 500;

        /// <summary>
        /// U8消息
        /// </summary>
        public const int U8MessageTypeEnum = 600;

        /// <summary>
        /// 消息中心
        /// </summary>
        public const int UTUMessageTypeEnum = 700;

        /// <summary>
        /// 消息推送
        /// </summary>
        public const int BroadcastMessageTypeEnum = 800;

        /// <summary>
        /// 多媒体管理
        /// </summary>
        public const int MultimediaManagerTypeEnum = 900;

        /// <summary>
        /// 文件管理
        /// </summary>
        public const int FileManagerTypeEnum = 1000;
    }
}
