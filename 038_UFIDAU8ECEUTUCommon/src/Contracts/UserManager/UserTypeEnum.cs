namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{

    /// <summary>
    /// Represents UserType
    /// </summary>
    public enum UserTypeEnum
    {
        /// <summary>
        /// Operator is 0 and is the default user type.
        /// </summary>
        Operator = 0,
        Personal = 1
    } // end of UserType
}
