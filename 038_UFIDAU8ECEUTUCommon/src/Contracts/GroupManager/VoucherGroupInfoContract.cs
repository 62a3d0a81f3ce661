/*
 * Group info extended with a VoucherInfoContract for the related voucher.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class VoucherGroupInfoContract : GroupInfoContract
    {
        public VoucherInfoContract VoucherInfo { get; set; }
    }
}
