/*
 * Groups per-chat offline message sets for a mobile client into one list.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class MobileOfflineMsgPackageContract : ContractBase
    {
        public List<MobileOfflineMsgsContract> OfflineMsgs { get; set; }
    }
}
