/*
 * Carries a list of ContactGroupInfo entries that describe several groups in one contract.
 */
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class GroupInfoListContract : ContractBase
    {
        public List<ContactGroupInfo>  GroupInfos { get; set; }
    }
}
