namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUUpgrade
{
    /// <summary>
    /// Represents UTUUpgradeMessageType
    /// </summary>
    public enum UTUUpgradeMessageTypeEnum
    {
        /// <summary>
        /// 对比本机版本
        /// </summary>
        VersionCompare = 400,
        /// <summary>
        /// Follows VersionCompare in the upgrade range that starts at 400.
        /// </summary>
        ApkVersionCompare=401
    } // end of UTUUpgradeMessageType
}
