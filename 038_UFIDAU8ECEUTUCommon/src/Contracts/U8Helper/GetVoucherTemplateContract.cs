/*
 * Reply holding a list of voucher template entries and an error message string.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class GetVoucherTemplateContract : ContractBase
    {
        public string ErrorMessage { get; set; }
        public List<U8VoucherTemplateInfoContract> Templates { get; set; }
    }
}
