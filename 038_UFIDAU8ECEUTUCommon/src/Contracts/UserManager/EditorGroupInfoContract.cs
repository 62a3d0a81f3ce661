using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 编辑人员分组信息
    /// </summary>
    public class EditorGroupInfoContract : ContractBase
    {

        #region 自定义分组

        #region 分组

        /// <summary>
        /// 获取或设置新增加的组信息
        /// </summary>
        public List<ContactGroupInfo> NewGroups { get; set; }

        /// <summary>
        /// 获取或设置修改的组信息
        /// </summary>
        public List<ContactGroupInfo> ModifyGroups { get; set; }

        /// <summary>
        /// 获取或设置要删除的组信息
        /// </summary>
        public List<ContactGroupInfo> DelGroups { get; set; }

        #endregion

        #region 分组中人员

        /// <summary>
        /// 获取或设置增加的组与人员关系
        /// </summary>
        public List<PersonInfo> AddPersons { get; set; }

        /// <summary>
        /// 获取或设置修改组与人员关系信息
        /// </summary>
        public List<PersonInfo> ModifyPersons { get; set; }

        /// <summary>
        /// 获取或设置要删除的人组关系信息
        /// </summary>
        public List<PersonInfo> DelPersons { get; set; }  

        #endregion 

        #endregion

    }
}
