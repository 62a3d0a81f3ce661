/*
 * Reports a user's online state change as the user ID with the new and previous OnlineStateEnum
 * values.
 */
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class UserOnlineStateContract : ContractBase
    {
        public string UserID { get; set; }

        public OnlineStateEnum OnlineState { get; set; }

        public OnlineStateEnum OldOnlineState { get; set; } 
    }
}
