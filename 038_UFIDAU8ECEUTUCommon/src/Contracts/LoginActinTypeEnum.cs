namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// Represents LoginActinType
    /// </summary>
    public enum LoginActinTypeEnum
    {
        /// <summary>
        /// Login is 0 and is the default action.
        /// </summary>
        Login = 0,
        GetServerInfo = 1

    } // end of LoginActinType

}
