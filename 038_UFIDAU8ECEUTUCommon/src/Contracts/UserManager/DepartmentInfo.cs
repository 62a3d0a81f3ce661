namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 部门信息
    /// </summary>
    public class DepartmentInfo
    {
        /// <summary>
        /// 获取或设置部门编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 获取或设置部门名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置系统编码，通过该编码关联各系统来区分部门
        /// </summary>
        public string SystemCode { get; set; } 

        /// <summary>
        /// 获取或设置上级部门编码
        /// </summary>
        public string SupDeptCode { get; set; }

        /// <summary>
        /// 获取或设置上级部门名称
        /// </summary>
        public string SupDeptName { get; set; }

        /// <summary>
        /// 获取或设置部门的额外信息
        /// </summary>
        public string Additional { get; set; }
    }

    
}
