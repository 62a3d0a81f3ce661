namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 组织信息
    /// </summary>
    public class OrganizationInfo : ContractBase
    {
        /// <summary>
        /// 获取或设置组织编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 获取或设置组织名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置系统编码，通过该编码关联各系统来区分
        /// </summary>
        public string SystemCode { get; set; }
    }
}
