using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUUpgrade
{
    /// <summary>
    /// Represents UpgradeState
    /// </summary>
    public enum UpgradeStateEnum
    {
        /// <summary>
        /// Updated is 0, so a default state reads as already updated.
        /// </summary>
        Updated = 0,
        Updating = 1,
        Ready = 2
    } // end of UpgradeState
}
