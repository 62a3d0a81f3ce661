/*
 * Extends DepartmentInfo with display, creator, creation-time and order fields. Each new instance
 * gets a GUID string as Code, is shown by default, records its local creation time and sets
 * SystemCode to "UTU". All of these can be overwritten afterwards.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class UTUDepartmentInfo : DepartmentInfo
    {
        public UTUDepartmentInfo()
        {
            this.Code = Guid.NewGuid().ToString();
            this.IsShow = true;
            this.CreateOn = DateTime.Now;
            this.SystemCode = "UTU";
        }

        /// <summary>
        /// 获取或设置是否显示部门
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 获取或设置创建人
        /// </summary>
        public string CreateBy { get; set; }

        /// <summary>
        /// 获取或设置创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }

        /// <summary>
        /// 获取或设置顺序标识
        /// </summary>
        public int Order { get; set; }
    }
}
