/*
 * Request parameters for fetching a voucher's related data and HTML: card number, voucher ID,
 * template ID and user token.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class GetVoucherRelativesAndHtmlContract : ContractBase
    {
        public string CardNum { get; set; }
        public string VoucherId { get; set; }
        public string TemplateId { get; set; }
        public string UserToken { get; set; }
    }
}
