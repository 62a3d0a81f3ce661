/*
 * Groups one user's settings into common, desktop and mobile parts, each its own contract held by
 * UserConfigContract. Every setting is an int or bool whose meaning comes from the coded values in
 * its comment, and nothing here checks that a value is in range. The three parts in
 * UserConfigContract start null.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class UserConfigContract : ContractBase
    {
        public UserConfigCommonContract CommonConfig { get; set; }

        public UserConfigPcContract PcConfig { get; set; }

        public UserConfigMobileContract MobileConfig { get; set; }
    }

    /// <summary>
    /// A new instance has VoucherTreeOrderType at 0, which its comment lists as the default order.
    /// </summary>
    public class UserConfigCommonContract : ContractBase
    {
        /// <summary>
        /// 用那个帐套内的个人信息作为手机客户端主页面公告栏对应的u8帐套的siteaccount
        /// </summary>
        public string U8AccountForPublicShow { get; set; }

        /// <summary>
        /// 获取或设置是否允许其他人闪动窗体
        /// </summary>
        public bool IsAllowShakeWindow { get; set; }

        /// <summary>
        /// 获取或设置单据的排序方式，
        /// 0:单据编号(默认)，1：组织架构，2：业务流程 
        /// </summary>
        public int VoucherTreeOrderType { get; set; }
    }

    public class UserConfigPcContract : ContractBase
    {
        /// <summary>
        /// 获取或设置收到消息的提示方式，0：显示为新邮件，1：显示为弹出式提醒窗口
        /// </summary>
        public int MsgRemindType { get; set; }

        /// <summary>
        /// 获取或设置收到聊天消息的提示方式，0：显示为新邮件，1：显示为弹出式提醒窗口
        /// </summary>
        public int ChatMsgRemindType { get; set; }

        /// <summary>
        /// 获取或设置添加同事成为联系人，人员上线的范围，0：显示[我的常用联系人]上线，1：显示[组织架构人员]上线，2：显示[我的分组人员]上线
        /// </summary>
        public int OnLineNoticeRange { get; set; }

        /// <summary>
        /// 获取或设置关闭提示音
        /// </summary>
        public bool IsCloseSound { get; set; }
    }

    /// <summary>
    /// PublicGroupLevel starts at 0, the level its comment marks as the default. IsAllowPcAndMobile
    /// starts false.
    /// </summary>
    public class UserConfigMobileContract : ContractBase
    {
        /// <summary>
        /// 获取或设置谁能查看我的公共单据类型时的最低等级 0：从来没有（默认），1：高管等级，2：主管等级，3：业务员等级
        /// </summary>
        public int PublicGroupLevel { get; set; }

        /// <summary>
        /// 获取或设置是否允许U8 PC账户和UUMobile账户同时上线
        /// </summary>
        public bool IsAllowPcAndMobile { get; set; }
    }
}
