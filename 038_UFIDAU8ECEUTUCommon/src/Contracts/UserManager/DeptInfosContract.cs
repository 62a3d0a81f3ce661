/*
 * Builds a department tree. Each DeptInfo holds one department, its people and its child DeptInfo
 * nodes, and DeptInfosContract carries the top-level list. Constructors create empty lists, so a
 * new node has no people or children instead of null lists. DeptInfosContract also returns true
 * from the IsCacheSerializeResult hook of ContractBase.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class DeptInfo
    {
        public DeptInfo()
        {
            this.Persons = new List<PersonInfo>();
            this.LowerDeptInfos = new List<DeptInfo>();
        }
        public DepartmentInfo Dept { get; set; }

        public List<PersonInfo> Persons { get; set; }

        public List<DeptInfo> LowerDeptInfos { get; set; }
    }



    public class DeptInfosContract : ContractBase
    {
        public DeptInfosContract()
        {
            this.DeptInfos = new List<DeptInfo>();
        }
        public List<DeptInfo> DeptInfos { get; set; }

        protected override bool IsCacheSerializeResult
        {
            get
            {
                return true;
            }
        }
    }
}
