namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 用户对照组织与部门信息
    /// </summary>
    public class OrgAndDepInfo: ContractBase
    {
        /// <summary>
        /// 获取或设置部门信息
        /// </summary>
        public string OrgCode { get; set; }

        /// <summary>
        /// 获取或设置部门信息
        /// </summary>
        public string DeptCode { get; set; }
    }
}
