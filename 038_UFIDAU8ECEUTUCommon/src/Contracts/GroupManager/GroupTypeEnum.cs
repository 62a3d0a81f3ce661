namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    /// <summary>
    /// Represents GroupType
    /// </summary>
    public enum GroupTypeEnum
    {
        /// <summary>
        /// 凭证群
        /// </summary>
        Voucher = 0,
        /// <summary>
        /// 普通群
        /// </summary>
        Normal=1,
    } // end of GroupType
}
