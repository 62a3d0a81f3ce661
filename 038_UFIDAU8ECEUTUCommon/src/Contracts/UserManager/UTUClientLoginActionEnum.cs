namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{

    /// <summary>
    /// Represents LoginActionType
    /// </summary>
    public enum UTUClientLoginActionEnum
    {
        /// <summary>
        /// None is 0, so a default action means no relogin.
        /// </summary>
        None = 0,
        Relogin = 1,
        ReloginAndReplaceOldUserID = 2,
        ReloginAndChangePassword=3
    } // end of LoginActionType
}
