namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    /// <summary>
    /// Represents U8HelperMessageType
    /// </summary>
    public enum U8HelperMessageTypeEnum
    {
        /// <summary>
        /// 获取U8 授权服务器ip以及端口
        /// </summary>
        GetU8RightServerHead = 500,
        /// <summary>
        /// 获取CRM服务信息
        /// </summary>
        GetCrmServer = 501,
        /// <summary>
        /// 向技术支持组发回系统错误信息
        /// </summary>
        UFNetServiceError = 502,
        /// <summary>
        /// 获取单据模板
        /// </summary>
        GetVoucherTemplate = 503,
        /// <summary>
        /// 获取全部u8账套
        /// </summary>
        GetU8AllAccountList = 504,
        /// <summary>
        /// 获取用户u8账套
        /// </summary>
        GetU8AccountList = 505,
        /// <summary>
        /// 获取所有用户的账套
        /// </summary>
        GetUTUU8AllAccount = 506,

        /// <summary>
        /// 获取马和-报式分析服务Url
        /// </summary>
        GetMaServer = 507,

        /// <summary>
        ///  获取凭证关联对象+凭证展示页面（模板）+凭证收藏权限
        /// </summary>
        GetVoucherRelativesAndHtml=508,

        /// <summary>
        /// 获取OA链接
        /// </summary>
        GetOAServer = 509
    } // end of U8HelperMessageType
}
