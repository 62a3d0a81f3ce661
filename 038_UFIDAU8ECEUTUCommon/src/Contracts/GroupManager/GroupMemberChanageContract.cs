/*
 * Describes a membership change for one group as two user ID lists: the users added and the users
 * removed.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class GroupMemberChanageContract : ContractBase
    {
        public GroupIDContract GroupID { get; set; }

        public List<string> AddUsers { get; set; }

        public List<string> RemoveUsers { get; set; }
    }
}
