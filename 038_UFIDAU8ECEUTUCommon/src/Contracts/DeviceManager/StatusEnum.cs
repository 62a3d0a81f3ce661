namespace UFIDA.U8.ECE.UTU.Common.Contracts.DeviceManager
{
    /// <summary>
    /// Represents StatusEnum
    /// </summary>
    public enum StatusEnum
    {
        /// <summary>
        /// 可用
        /// </summary>
        Enabled=1,
        /// <summary>
        /// 不可用
        /// </summary>
        Disabled=2,
        /// <summary>
        /// 已删除
        /// </summary>
        Delete=3,
        /// <summary>
        /// 禁用
        /// </summary>
        Forbidden=4
    } // end of StatusEnum

}
