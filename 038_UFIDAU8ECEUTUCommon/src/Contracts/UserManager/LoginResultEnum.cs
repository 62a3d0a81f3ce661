using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{

    /// <summary>
    /// Represents LoginResult
    /// </summary>
    public enum LoginResultEnum
    {
        /// <summary>
        /// Succeed is 0; any nonzero value is a failure, with 2 marking a rejected ERP token.
        /// </summary>
        Succeed = 0,
        Failed = 1,
        FailedByU8Token = 2
    } // end of LoginResult
}
