namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// InternalUsers is 0 and is the default.
    /// </summary>
    public enum PersonTypeEnum
    {
        /// <summary>
        /// 内部用户
        /// </summary>
        InternalUsers = 0,

        /// <summary>
        /// 外部用户
        /// </summary>
        ExternalUsers = 1
    }
}
