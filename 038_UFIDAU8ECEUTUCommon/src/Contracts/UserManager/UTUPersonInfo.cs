using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// UTUPersonInfo
    /// </summary>
    public class UTUPersonInfo : PersonInfo
    {

        /// <summary>
        /// Defaults SystemCode to "UTU", CreateOn to local now and UTURole to InternalUsers. These
        /// replace the PersonInfo defaults. UserId, OrgID, Password and MappingID stay null until
        /// set.
        /// </summary>
        public UTUPersonInfo()
        {
            this.SystemCode = "UTU";
            this.CreateOn = DateTime.Now;
            UTURole = PersonTypeEnum.InternalUsers;
        }
        /// <summary>
        /// 获取或设置创建人
        /// </summary>
        public string CreateBy { get; set; }

        /// <summary>
        /// 获取或设置创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }

        /// <summary>
        /// 获取或设置人员类型，内部和外部
        /// </summary>
        public PersonTypeEnum UTURole { get; set; }

        /// <summary>
        /// 获取或设置登录系统的ID（本系统为用户名）
        /// </summary>
        public string OrgID { get; set; }

        /// <summary>
        /// 获取或设置登录系统的密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 获取或设置映射ID
        /// </summary>
        public string MappingID { get; set; }

        /// <summary>
        /// 获取或设置公司电话
        /// </summary>
        public string WorkPhone { get; set; }

        /// <summary>
        /// 获取或设置全拼
        /// </summary>
        public string QuanPin { get; set; }

        /// <summary>
        /// 获取或设置简拼（拼音简写）
        /// </summary>
        public string JianPin { get; set; }
    }     
    
    /// <summary>
    /// UTU个人所属部门信息
    /// </summary>
    public class UTUUserGroupRelation : ContractBase
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 所属部门
        /// </summary>
        public string DeptID { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string JobRank { get; set; }
        /// <summary>
        /// 顺序
        /// </summary>
        public int Order { get; set; }        
    }
}
