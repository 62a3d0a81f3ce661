/*
 * Names one U8 account by its code and display name.
 */
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class U8AccountInfoContract : ContractBase
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
