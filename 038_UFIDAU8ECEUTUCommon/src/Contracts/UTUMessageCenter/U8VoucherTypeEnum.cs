/*
 * Voucher kinds; Normal is 0, so a field left at its default reads as Normal.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// Represents U8VoucherType
    /// </summary>
    public enum U8VoucherTypeEnum
    {
        Normal = 0,
        UAPVoucher = 1,
    }
}
