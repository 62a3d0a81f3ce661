/*
 * One voucher template entry: its VTID and its name.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class U8VoucherTemplateInfoContract : ContractBase
    {
        public string VTID { get; set; }

        public string Name { get; set; }
    }
}
