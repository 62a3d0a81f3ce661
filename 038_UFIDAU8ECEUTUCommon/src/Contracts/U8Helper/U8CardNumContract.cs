/*
 * Pairs a user token string with a card number in one request contract.
 */
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class U8CardNumContract : ContractBase
    {
        public string Token { get; set; }
        public string CardNum { get; set; }
    }
}
