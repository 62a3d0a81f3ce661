/*
 * Server time as a DateTime plus a separate string form; each is set on its own.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    public class UTUServerTimeContract : ContractBase
    {
        public DateTime ServerTime { get; set; }
        public string ServerTimeStr { get; set; }
    }
}
