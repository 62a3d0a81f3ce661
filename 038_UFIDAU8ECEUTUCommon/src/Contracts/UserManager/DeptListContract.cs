/*
 * Carries a flat list of departments, which the constructor starts empty, not null.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class DeptListContract : ContractBase
    {
        public DeptListContract()
        {
            this.DeptList = new List<DepartmentInfo>();
        }
        public List<DepartmentInfo> DeptList { get; set; }

    }
}
