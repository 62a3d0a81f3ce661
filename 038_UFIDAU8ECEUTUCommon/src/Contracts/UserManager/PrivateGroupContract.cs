/*
 * Bundles people and contact groups in one contract. The constructor creates both lists empty, so
 * neither is null after construction.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 外部联系人契约
    /// </summary>
    public class PrivateGroupContract : ContractBase
    {
        public PrivateGroupContract()
        {
            PersonInfos = new List<PersonInfo>();
            GroupInfos = new List<ContactGroupInfo>();
        }

        public List<PersonInfo> PersonInfos { get; set; }

        public List<ContactGroupInfo> GroupInfos { get; set; }

    }
}
