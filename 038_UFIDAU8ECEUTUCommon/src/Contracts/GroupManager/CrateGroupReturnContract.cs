/*
 * Result of creating a group: the new group ID, a success flag and an error message.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class CrateGroupReturnContract : ContractBase
    {    
        public GroupIDContract GroupID { get; set; }

        public string ErrorMessage { get; set; }

        public bool IsSuccess { get; set; }
    }
}
