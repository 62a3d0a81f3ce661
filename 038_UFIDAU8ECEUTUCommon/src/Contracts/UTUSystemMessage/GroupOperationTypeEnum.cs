namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    /// <summary>
    /// Represents GroupOperationType
    /// </summary>
    public enum GroupOperationTypeEnum
    {
        /// <summary>
        /// 删除组成员
        /// </summary>
        RemoveUser = 0,
        /// <summary>
        /// 解散群
        /// </summary>
        DissolveGroup = 1,
        /// <summary>
        /// 更换管理员
        /// </summary>
        ChangeManager=2,
        /// <summary>
        /// 退出群
        /// </summary>
        ExitGroup =3
    } // end of GroupOperationType

}
