/*
 * Pairs a group ID with its member list of PersonInfo entries; VoucherGroupInfoContract extends
 * it.
 */
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;


namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class GroupInfoContract : ContractBase
    {
        public GroupIDContract GroupID { get; set; }

        public List<PersonInfo> MemberList { get; set; }
    }
}
